/*
 * Event data for a message from the adapter: its text and a MessageType mapped from the native
 * message type.
 */
using System;


using PoINT.TSM.Base;

namespace PoINT.TSM
{
	[TsmInfo("tsmMsgStruct")]
	public class MessageEventArgs
	{
		public String Message;
		public MessageType MessageType;
		
		public MessageEventArgs(tsmMsgStruct msg)
		{
			Message = msg.Message;
			// The numeric type is matched to a tsmMsgType by name; a value with no name gives
			// GetName null, and Parse then throws.
			MessageType = TsmSDK.MaptsmMsgTypeToMessageType((tsmMsgType) Enum.Parse(typeof(tsmMsgType), Enum.GetName(typeof(tsmMsgType), msg.MsgType)));
		}
	}
}
