using System;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Handles events of the StorageVaultControl, derived from media types.
    /// </summary>
    /// <param name="sender">Object sending the notification.</param>
    /// <param name="args">Instance of MediaTypeEventArgs with the MediaType, the driver name and the id of the media.</param>
    public delegate void MediaTypeEventHandler(object sender, MediaTypeEventArgs args);
}
