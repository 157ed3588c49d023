using System.Collections.Generic;

namespace CYTERIAWebClientGUI.Models
{
    /// <summary>
    /// The signed-in user as the server knows it, with the session token.
    /// </summary>
    public class UserInformationWithToken
    {
        public string SID { get; set; }
        public string UserPermission { get; set; }
        public UserType UserType { get; set; }
        public string Token { get; set; }
    }

    /// <summary>
    /// A user or group entry of the server.
    /// </summary>
    public class UserInformation
    {
        public string SID { get; set; }
        public string UserName { get; set; }
        public string UserPermission { get; set; }
        public string UserType { get; set; }
    }

    /// <summary>
    /// A list of user entries.
    /// </summary>
    public class ResultUserInformationList
    {
        public ResultUserInformationList()
        {
            UserList = new List<UserInformation>();
        }

        public bool HasError { get; set; }
        public string Message { get; set; }
        public List<UserInformation> UserList { get; set; }
    }

    /// <summary>
    /// Every vault, each ticked where the user may use it.
    /// </summary>
    public class SelectiveStorageVaultInformationModel
    {
        public SelectiveStorageVaultInformationModel()
        {
            VaultList = new List<SelectiveStorageVaultInformation>();
        }

        public string SID { get; set; }
        public bool HasError { get; set; }
        public string Message { get; set; }
        public List<SelectiveStorageVaultInformation> VaultList { get; set; }
    }

    /// <summary>
    /// A vault and whether it is ticked.
    /// </summary>
    public class SelectiveStorageVaultInformation
    {
        public SelectiveStorageVaultInformation()
        {
            Vault = new StorageVaultInfo();
        }

        public StorageVaultInfo Vault { get; set; }
        public bool Selected { get; set; }
    }

    /// <summary>
    /// A user's permission on a vault (an empty path: the whole vault).
    /// </summary>
    public class UserStorageVaultPermission
    {
        public string SID { get; set; }
        public string VaultUID { get; set; }
        public string Path { get; set; }
    }
}
