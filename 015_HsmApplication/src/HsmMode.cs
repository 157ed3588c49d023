namespace HsmApplication
{
    /// <summary>
    /// The operation chosen on the command line: /r retrieve, /p purge, /d remove links.
    /// </summary>
    public enum HsmMode
    {
        hmNone,
        hmRetrieve,
        hmPurge,
        hmRemoveLinks
    }

    /// <summary>
    /// The registry hive RegistryReader reads from.
    /// </summary>
    internal enum MainKey
    {
        HKEY_LOCAL_MACHINE,
        HKEY_CURRENT_USER
    }
}
