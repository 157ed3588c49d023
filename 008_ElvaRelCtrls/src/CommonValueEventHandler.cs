using System;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Handles events in the StorageVaultControl, derived from common values.
    /// </summary>
    /// <param name="sender">Object sending the notification.</param>
    /// <param name="args">Instance of CommonValueEventArgs containing the CommonValueType and Value.</param>
    public delegate void CommonValueEventHandler(object sender, CommonValueEventArgs args);
}
