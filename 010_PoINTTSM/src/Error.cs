/*
 * Holds the code, name, message and version numbers that the adapter's TsmGetError reports for a
 * given error code.
 */
using System;

using PoINT.TSM.Base;

namespace PoINT.TSM{
	[TsmInfo("tsmErr")]
	public class Error
	{
		public tsmErr Code;
		public string Message;
		public string Name;
		public int Major;
		public int Minor;
		
		internal Error(tsmErr code)
		{
		  // The adapter fills every public field through ref and out, so the object is complete
		  // once construction returns.
		  AdapterFactory.GetInstance().TsmGetError(IntPtr.Zero, ref this.Code, code, out this.Name, out this.Message, out this.Major, out this.Minor);
		}
	}
}
