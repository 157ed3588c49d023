/*
 * Handler signature for message events: a sender plus a MessageEventArgs payload.
 */
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    public delegate void MessageEventHandler(object sender, MessageEventArgs args);
}
