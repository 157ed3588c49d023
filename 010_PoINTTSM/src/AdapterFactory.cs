namespace PoINT.TSM
{
    /// <summary>
    /// Holds the adapter every wrapper calls through: the one handed to TsmSDK, else the program's
    /// own TsmAdapter, created on first use.
    /// </summary>
    internal static class AdapterFactory
    {
        private static ITsmAdapter instance;

        internal static void SetAdapter(ITsmAdapter adapter)
        {
            instance = adapter;
        }

        internal static ITsmAdapter GetInstance()
        {
            if (instance == null) instance = new TsmAdapter();
            return instance;
        }
    }
}
