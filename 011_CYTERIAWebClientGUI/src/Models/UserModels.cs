using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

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

    /// <summary>
    /// The server's answer about one user entry.
    /// </summary>
    public class ResultUserInformation
    {
        public bool HasError { get; set; }
        public string Message { get; set; }
        public UserInformation User { get; set; }
    }

    /// <summary>
    /// A user entry with its permission letters as ticks (a, w, l, u) and the vaults it may use;
    /// the User detail page's form.
    /// </summary>
    public class UserInformationDetail
    {
        public UserInformationDetail()
        {
            StorageVaults = new List<StorageVaultInfo>();
        }

        public bool HasError { get; set; }
        public string Message { get; set; }
        public string SID { get; set; }
        public string UserName { get; set; }
        public string UserType { get; set; }
        public bool IsAdmin { get; set; }
        public bool HasStvAccess { get; set; }
        public bool HasWebLinkAccess { get; set; }
        public bool HasClientPoliciesAccess { get; set; }
        public List<StorageVaultInfo> StorageVaults { get; set; }
    }

    /// <summary>
    /// Every user entry, each ticked where it may use the vault.
    /// </summary>
    public class SelectiveUserInformationModel
    {
        public SelectiveUserInformationModel()
        {
            UserList = new List<SelectiveUserInformation>();
        }

        public string VaultUID { get; set; }
        public bool HasError { get; set; }
        public string Message { get; set; }
        public List<SelectiveUserInformation> UserList { get; set; }
    }

    /// <summary>
    /// A user entry and whether it is ticked.
    /// </summary>
    public class SelectiveUserInformation
    {
        public SelectiveUserInformation()
        {
            User = new UserInformation();
        }

        public UserInformation User { get; set; }
        public bool Selected { get; set; }
    }

    /// <summary>
    /// A search of a domain for users and groups (PrincipalName, empty for all), with the account
    /// (UserName, Password) to search as when the web server's own may not.
    /// </summary>
    public class ADPrincipal
    {
        [Required]
        public string DomainName { get; set; }
        public string PrincipalName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// The users and groups a domain search found.
    /// </summary>
    public class ADPrincipalViewModel
    {
        public ADPrincipalViewModel()
        {
            ADPrincipalList = new List<SelectADPrincipalEditorViewModel>();
        }

        public List<SelectADPrincipalEditorViewModel> ADPrincipalList { get; set; }
    }

    /// <summary>
    /// A user or group of the directory: its SID, name and type ("User" or "Group").
    /// </summary>
    public class SelectADPrincipalEditorViewModel
    {
        public string PrincipalId { get; set; }
        public string PrincipalName { get; set; }
        public string PrincipalType { get; set; }
    }
}
