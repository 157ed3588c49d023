/*
 * Declares seven event delegate types with the usual (sender, args) shape. They differ only in the
 * event-args class each one carries, so a subscriber picks the delegate that matches the data it
 * expects.
 */
namespace ElvaRel.Statistics
{
    public delegate void CommonValueEventHandler(object sender, CommonValueEventArgs args);

    public delegate void StatActionTypesEventHandler(object sender, StatActionTypesEventArgs args);

    public delegate void StatFileDataEventHandler(object sender, StatFileDataEventArgs args);

    public delegate void StatFileEntryEventHandler(object sender, StatFileEntryEventArgs args);

    public delegate void StatFileGroupInfoEventHandler(object sender, StatFileGroupInfoEventArgs args);

    public delegate void StatIntervalDataEventHandler(object sender, StatIntervalDataEventArgs args);

    public delegate void StatStorageVaultEventHandler(object sender, StorageVaultEventArgs args);
}
