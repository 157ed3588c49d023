using System;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Handles events of the StorageVaultControl, derived from policy.
    /// </summary>
    /// <param name="sender">Object sending the notification.</param>
    /// <param name="args">Instance of PolicyEventArgs with the PolicyType and PolicyName.</param>
    public delegate void PolicyEventHandler(object sender, PolicyEventArgs args);
}
