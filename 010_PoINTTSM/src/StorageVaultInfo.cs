using System;
using PoINT.TSM.Base;

namespace PoINT.TSM
{
	public class StorageVaultInfo
	{
		tsmVaultInfo vaultInfo;
		
		internal StorageVaultInfo(tsmVaultInfo vaultInfo)
		{
			this.vaultInfo = vaultInfo;
		}
		
		/// <summary>
		/// A snapshot of the values copied into this object; it is not refreshed.
		/// </summary>
		public bool IsOnline { get { return vaultInfo.IsOnLine;}}
		
		public UInt64 TotalCapacityInBytes{ get { return vaultInfo.TotalCapacity; }}
		
		public UInt64 UsedCapacityInBytes { get { return vaultInfo.UsedCapacity; }}

		public bool HasCapacityTier { get{ return vaultInfo.HasCapacityTier; } }
		
		public bool HasArchiveTier { get{ return vaultInfo.HasArchiveTier; } }
	}
}
