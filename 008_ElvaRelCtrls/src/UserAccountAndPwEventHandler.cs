using System;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Handles events of the ShareCredentialsControl.
    /// </summary>
    /// <param name="sender">Object sending the notification.</param>
    /// <param name="args">Instance of UserAccountAndPwEventArgs with the User Account and Password.</param>
    public delegate void UserAccountAndPwEventHandler(object sender, UserAccountAndPwEventArgs args);
}
