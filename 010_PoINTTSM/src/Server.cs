/*
 * Represents one connection to a named TSM server, opened in the constructor and kept as a native
 * handle. Every query passes this handle to the shared adapter from AdapterFactory and sends the
 * result code through ErrorHandling, which throws on failure. Devices and StorageVaults hand the
 * same handle to each wrapper they create. Disconnect and Dispose both close the handle and set it
 * to zero.
 */
using System;
using PoINT.TSM.Base;


namespace PoINT.TSM
{
 // Wrapper for TSM server.
 public class Server : IDisposable
 {
	 /// <summary>
	 /// Native connection handle; IntPtr.Zero means not connected.
	 /// </summary>
	 private IntPtr handle;
	 private string serverName;
	 /// <summary>
	 /// Lock object that lets only one caller of Dispose disconnect the handle.
	 /// </summary>
	 private Object padLock = new Object();
   
   
	 internal Server(string serverName)
	 {
	     this.serverName = serverName;
		 // A failed connect throws here, so no Server is returned without a handle.
		 Connect();
	 }
	 
	 public void Connect()
	 {
		 tsmErr outResult = tsmErr.TSME_NO_ERROR;
		 this.handle = AdapterFactory.GetInstance().TsmSrvConnect(IntPtr.Zero, ref outResult, serverName);
	     ErrorHandling.EvaluateErrorCode(outResult, "TsmSrvConnect");
	 }
	 
	 
	 internal IntPtr Handle { get{ return this.handle;}}
	 
	 
	 /// <summary>
	 /// Each read queries the server again; nothing is cached.
	 /// </summary>
	 public string Name { get{ return GetServerInfo().ServerSysName;}}
	 
	 
	 public tsmSrvType Type { get{ return GetServerInfo().ServerType;}}
	 
	 tsmSrvInfo GetServerInfo()
	 {
		 tsmErr outResult = tsmErr.TSME_NO_ERROR;
		 tsmSrvInfo pServerInfo = new tsmSrvInfo();
		 // StructLength is set to the marshalled size of tsmSrvInfo before the struct is passed by
		 // ref.
		 pServerInfo.StructLength = (uint) System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmSrvInfo));
		 AdapterFactory.GetInstance().TsmSrvGetInfo(IntPtr.Zero, ref outResult, this.handle, ref pServerInfo);
		 ErrorHandling.EvaluateErrorCode(outResult, "TsmSrvGetInfo");
		 return pServerInfo;
	 }
	 
	 public Device[] Devices { get {
		 tsmErr outResult=tsmErr.TSME_NO_ERROR;
		 uint pDeviceCount = 0;
		 // The first call passes null, and its return value is used as the count that sizes both
		 // arrays before the second call fills them.
		 pDeviceCount =AdapterFactory.GetInstance().TsmSrvGetDevices(IntPtr.Zero, ref outResult,this.handle, null);
		 ErrorHandling.EvaluateErrorCode(outResult, "TsmSrvGetDevices");
		 tsmDevice[] devices = new tsmDevice[pDeviceCount];
		 Device[] poinTsmDevices = new Device[pDeviceCount];
		 pDeviceCount=AdapterFactory.GetInstance().TsmSrvGetDevices(IntPtr.Zero, ref outResult, this.handle, devices);
		 ErrorHandling.EvaluateErrorCode(outResult, "TsmSrvGetDevices");

		 //fill in PoINT.TSM.Device
		 for(int i=0; i<devices.Length; i++)
		 {
		 	// Each Device keeps this server's handle, so it depends on this connection staying
		 	// open.
		 	poinTsmDevices[i] = new Device(devices[i], this.handle);
		 }	
		 return poinTsmDevices;
	 }}
	 
	 
	 public StorageVault[] StorageVaults { get{
		 tsmErr outResult = tsmErr.TSME_NO_ERROR;
		 tsmVault vault = new tsmVault();
		 vault.StructLength = (uint) System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmVault));
		 uint pStorageVaultCount=0;
		 // Same two-call pattern as Devices: a null array returns the count, then a sized array is
		 // filled.
		 pStorageVaultCount = AdapterFactory.GetInstance().TsmSrvGetStorageVaults(IntPtr.Zero, ref outResult, this.handle, null);
		 ErrorHandling.EvaluateErrorCode(outResult, "TsmSrvGetStorageVaults");
		 tsmVault[] vaults = new tsmVault[pStorageVaultCount];
		 StorageVault[] poinTsmVaults = new StorageVault[pStorageVaultCount];
		 pStorageVaultCount=AdapterFactory.GetInstance().TsmSrvGetStorageVaults(IntPtr.Zero, ref outResult, this.handle, vaults);
		 //fill in PoINT.TSM.Vault
		 for(int i=0; i<vaults.Length; i++)
		 {
		 	poinTsmVaults[i] = new StorageVault(vaults[i], this.Handle);
		 }	
		 ErrorHandling.EvaluateErrorCode(outResult, "TsmSrvGetStorageVaults");
		 return poinTsmVaults;
	 }}
	 

	 /// <summary>
	 /// The adapter writes the list for the media family to the file named by pOutFileName.
	 /// </summary>
	 public void GetArchiveMediaList(tsmMediaFamily mediaFamily, string pOutFileName)
	 {
		 tsmErr outResult = tsmErr.TSME_NO_ERROR;
		 AdapterFactory.GetInstance().TsmSrvListMedia(IntPtr.Zero, ref outResult, this.handle, mediaFamily, pOutFileName);
		 ErrorHandling.EvaluateErrorCode(outResult, "TsmSrvListMedia");
	 }

	 /// <summary>
	 /// Clears the handle, so a later Dispose does not disconnect it again.
	 /// </summary>
	 public void Disconnect()
	 {
		 tsmErr outResult = tsmErr.TSME_NO_ERROR;
		 AdapterFactory.GetInstance().TsmSrvDisconnect(IntPtr.Zero, ref outResult, this.handle);
		 ErrorHandling.EvaluateErrorCode(outResult, "TsmSrvDisconnect");
		 this.handle = IntPtr.Zero;
	 }

	 protected virtual void Dispose(bool disposing)
	 {
	 	tsmErr wrapperTsmResult = tsmErr.TSME_NO_ERROR;
	 	try{
	 		// The handle is checked again inside the lock, so two threads that both see a nonzero
	 		// handle disconnect it only once.
	 		if (this.handle != IntPtr.Zero)
	 		{
	 			lock(padLock){
	 				if (this.handle != IntPtr.Zero)
	 				{
	 					// The result code is not evaluated, so a failed disconnect during dispose
	 					// does not throw.
	 					AdapterFactory.GetInstance().TsmSrvDisconnect(IntPtr.Zero, ref wrapperTsmResult, this.handle);
	 					this.handle = IntPtr.Zero;
	 				}
	 			}
	 		}
	 	}finally{
	 		// Runs in finally, so it happens even if the disconnect throws.
	 		if (disposing) 
	 		{
	 			GC.SuppressFinalize(this);
			}
	 	}
	 }

	 /// <summary>
	 /// Explicit implementation, so Dispose is reachable only through an IDisposable reference or a
	 /// using block.
	 /// </summary>
	 void IDisposable.Dispose()
	 {
	 	Dispose(true);
	 }
 }
}
