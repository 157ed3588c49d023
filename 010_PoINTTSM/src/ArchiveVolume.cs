/*
 * Wraps a tsmArchVol and exposes its ID and its 64-bit file-time creation stamp as a local
 * DateTime.
 */
using System;
using PoINT.TSM.Base;

namespace PoINT.TSM
{
	public class ArchiveVolume
	{
		private tsmArchVol volume;
		
		public ArchiveVolume(tsmArchVol volume)
		{
			this.volume = volume;
		}
		
		public string ID { get {return volume.ArchVolID; }}
		
		public DateTime CreationTime { get{
			// FromFileTime reads the value as 100-nanosecond ticks since 1601 UTC and returns
			// local time.
			return DateTime.FromFileTime(volume.ArchVolCreationTime64);
		}}
	}
}
