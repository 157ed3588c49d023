/*
 * Event data naming one storage vault, held as a string that starts null and is stored unchanged.
 */
using System;

namespace ElvaRel.Statistics
{
    public class StorageVaultEventArgs : EventArgs
    {
        string _storageVault;
        
        public string StorageVaultName
        {
            set
            {
                _storageVault = value;
            }
            get
            {
                return _storageVault;
            }

        }
    }
}
