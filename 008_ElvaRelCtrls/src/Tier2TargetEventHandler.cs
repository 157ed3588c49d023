using System;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Handles events of the Tier2 datasource in the StorageVaultControl.
    /// </summary>
    /// <param name="sender">Object sending the notification.</param>
    /// <param name="args">Instance of Tier2TargetEventArgs containing the event type and Tier2Target/Datasource.</param>
    public delegate void Tier2TargetEventHandler(object sender, Tier2TargetEventArgs args);
}
