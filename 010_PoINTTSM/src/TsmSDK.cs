/*
 * Entry point of the wrapper: configures the shared adapter, relays native messages as .NET events
 * and opens Server connections. The native message callback is registered when the first handler
 * subscribes and removed when the last one leaves. Incoming native messages become
 * MessageEventArgs, their type mapped by MaptsmMsgTypeToMessageType.
 */
using System;

using PoINT.TSM.Base;


namespace PoINT.TSM
{
	public class TsmSDK
	{
		/// <summary>
		/// Static field that keeps the delegate passed to native code reachable; it is shared by
		/// every TsmSDK instance, so a later registration replaces it.
		/// </summary>
		private static Base.TsmCommon.tsmMsgCbFunc messageCallback;
		
		public TsmSDK()
		{
		}

		internal TsmSDK(ITsmAdapter adapter)
		{
			// Replaces the adapter that AdapterFactory.GetInstance returns for every wrapper
			// class, not just this instance.
			AdapterFactory.SetAdapter(adapter);
		}
		
		#region Event Handling
		
		private event MessageEventHandler _messageReceived;
		public event MessageEventHandler MessageReceived
		{
			add
			{
				_messageReceived += value;
				// An invocation list of length 1 means this is the first handler, so the native
				// callback is registered exactly then.
				if (_messageReceived.GetInvocationList().Length == 1) RegisterMessageCallback();
			}
			remove
			{
				_messageReceived -= value;
				// Removing the last handler leaves the delegate null, which triggers
				// unregistration.
				if (_messageReceived == null || _messageReceived.GetInvocationList().Length == 0) UnregisterMessageCallback();
			}
		}
		
		protected void RegisterMessageCallback()
		{
			tsmErr wrapperTsmResult = tsmErr.TSME_NO_ERROR;
			TsmSDK.messageCallback = new Base.TsmCommon.tsmMsgCbFunc(MessageReceivedCb);
			// The result code is only evaluated when the call returns false.
			if (!AdapterFactory.GetInstance().TsmRegisterMsgCbFunc(IntPtr.Zero, ref wrapperTsmResult, TsmSDK.messageCallback))
				ErrorHandling.EvaluateErrorCode(wrapperTsmResult, "TsmRegisterMsgCbFunc");
		}
		
		protected void UnregisterMessageCallback()
		{
			tsmErr wrapperTsmResult = tsmErr.TSME_NO_ERROR;
			// Passing null clears the native callback; the result is ignored.
			AdapterFactory.GetInstance().TsmRegisterMsgCbFunc(IntPtr.Zero, ref wrapperTsmResult, null);
		}
		
		private void MessageReceivedCb(IntPtr hWnd, ref tsmMsgStruct pMS)
		{
			if (_messageReceived != null) _messageReceived(this, new MessageEventArgs(pMS));
		}
		
		internal static MessageType MaptsmMsgTypeToMessageType(tsmMsgType tsmMsgType)
		{
			MessageType messageType = MessageType.Info;
			
			// Panic is reported as Error; any type not listed keeps the Info default.
			switch(tsmMsgType)
			{
				case tsmMsgType.tsmMT_Info:
					messageType = MessageType.Info;
					break;
				case tsmMsgType.tsmMT_Warning:
					messageType = MessageType.Warning;
					break;
				case tsmMsgType.tsmMT_Error:
				case tsmMsgType.tsmMT_Panic:
					messageType = MessageType.Error;
					break;
			}
			
			return messageType;
		}
		
		#endregion
		
		public void SetTmpWorkingDir(string tmpWorkingDir)
		{
			tsmErr wrapperTsmResult = tsmErr.TSME_NO_ERROR;
			AdapterFactory.GetInstance().TsmSetTempWorkingDir(IntPtr.Zero, ref wrapperTsmResult, tmpWorkingDir);
			ErrorHandling.EvaluateErrorCode(wrapperTsmResult, "TsmSetTempWorkingDir");
		}
		
		public void SetUIDPath(string uidPath)
		{
			tsmErr wrapperTsmResult = tsmErr.TSME_NO_ERROR;
			AdapterFactory.GetInstance().TsmSetUidPath(IntPtr.Zero, ref wrapperTsmResult, uidPath);
			ErrorHandling.EvaluateErrorCode(wrapperTsmResult, "TsmSetUidPath");
		}
		
		public ModuleInfo GetModuleInfo()
		{
			tsmErr wrapperTsmResult = tsmErr.TSME_NO_ERROR;
			tsmModuleInfo module = new tsmModuleInfo();

			AdapterFactory.GetInstance().TsmGetModuleInfo(IntPtr.Zero, ref wrapperTsmResult, ref module);
			// The failure text names "ModuleInfo" rather than the adapter call.
			ErrorHandling.EvaluateErrorCode(wrapperTsmResult, "ModuleInfo");
			return new ModuleInfo(module);
		}		
		
		public Server GetServer(string serverName)
		{
			// The Server constructor connects at once and throws if the connection fails.
			return new Server(serverName);
		}
	}
}
