using System;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Delegate for an event notifying a listener that a selection sent from this object.  
    /// </summary>
    /// <param name="sender">
    /// The object which posted the call.
    /// </param>
    /// <param name="args">
    /// The status of the selection event.
    /// </param>
    internal delegate void SelectionEventHandler(object sender, SelectionEventArgs args);
}
