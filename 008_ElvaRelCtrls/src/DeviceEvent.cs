using System;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Handles events of one device in the StorageDeviceControl.
    /// </summary>
    /// <param name="sender">Object sending the notification.</param>
    /// <param name="args">Instance of DeviceEventArgs with the event type and device.</param>
    public delegate void DeviceEventHandler(object sender, DeviceEventArgs args);

    /// <summary>
    /// The list of storage devices has changed in the StorageDeviceControl.
    /// </summary>
    /// <param name="sender">Object sending the notification.</param>
    /// <param name="args">Instance of DeviceListEventArgs with the event type and new device list.</param>
    public delegate void DeviceListEventHandler(object sender, DeviceListEventArgs args);
}
