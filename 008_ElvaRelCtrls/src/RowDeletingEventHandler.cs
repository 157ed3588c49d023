using System;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Delegate for an event notifying a listener that a row is going to be deleted and setting the veto.
    /// </summary>
    /// <param name="sender">
    /// The object which posted the call.
    /// </param>
    /// <param name="args">
    /// The status of the row deleting event.
    /// </param>
    internal delegate void RowDeletingEventHandler(object sender, RowDeletingEventArgs args);
}
