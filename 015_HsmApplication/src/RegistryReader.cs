/*
 * Reads an integer registry value from the current-user or local-machine hive. GetIntValue opens
 * the subkey, parses the text form of the value as an int, and closes the subkey even when parsing
 * fails.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace HsmApplication
{
    internal class RegistryReader
    {
        private RegistryReader()
        {
        }

        /// <summary>
        /// Null or empty arguments throw before the registry is touched; a missing subkey or value
        /// ends in an exception rather than a default.
        /// </summary>
        public static int GetIntValue(MainKey mainKey, string path, string key)
        {
            if (string.IsNullOrEmpty(path))
                throw new ArgumentNullException("path");
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException("key");

            RegistryKey baseKey = null;
            switch (mainKey)
            {
                case MainKey.HKEY_LOCAL_MACHINE:
                    baseKey = Registry.LocalMachine;
                    break;
                case MainKey.HKEY_CURRENT_USER:
                    baseKey = Registry.CurrentUser;
                    break;
                default:
                    Debug.Assert(false, "Unknown MainKey value.");
                    break;
            }

            int val = 0;
            RegistryKey subkey = baseKey.OpenSubKey(path);
            try
            {
                val = int.Parse(subkey.GetValue(key).ToString());
            }
            finally
            {
                subkey.Close();
            }
            return val;
        }
    }
}
