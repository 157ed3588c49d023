using CYTERIAWeb.RESTGateway;

namespace CYTERIAWebClientGUI
{
    using CYTERIAWebClientGUI.Models;

    /// <summary>
    /// object to perform the user requests of the rest api server; built like StorageManager.
    /// Holds the calls that the Storage controller and StorageManager make.
    /// </summary>
    internal class UserManager
    {
        private CYTERIAWebClientRESTInterface Gateway;

        public UserManager()
        {
            Gateway = CYTERIAWebClientRESTFactory.GetInstance(StorageManager.GetRestServerAccessUrl());
        }

        /// <summary>
        /// The vaults the user (SID) may use.
        /// </summary>
        public StorageVaults AssociatedStorageVaultBySID(string SID, string token)
        {
            StorageVaults result = new StorageVaults();
            CYTERIAWeb.RESTGateway.StorageVaults gatewayInfo = Gateway.GetAssociatedStorageVaultsBySID(SID, token);
            result.HasError = gatewayInfo.HasError;
            result.ErrorMessage = gatewayInfo.ErrorMsg;
            foreach (StvInfo info in gatewayInfo.StorageVaultList)
            {
                result.stvList.Add(new StorageVaultInfo { Id = info.Id, Name = info.Name, DataSource = info.DataSource, Status = info.Status });
            }
            return result;
        }

        /// <summary>
        /// Lets the user use the vault (or a path of it).
        /// </summary>
        public ResultStatus AddUserPermission(UserStorageVaultPermission permission, string token)
        {
            ResStatus gatewayResult = Gateway.AddUserPermission(new UserPermission { SID = permission.SID, VaultUID = permission.VaultUID, Path = permission.Path }, token);
            return new ResultStatus { HasError = gatewayResult.HasError, Message = gatewayResult.Msg };
        }

        /// <summary>
        /// Takes the vault from the user.
        /// </summary>
        public ResultStatus RemoveUserPermission(string SID, string VaultUID, string token)
        {
            ResStatus gatewayResult = Gateway.RemoveUserPermission(SID, VaultUID, token);
            return new ResultStatus { HasError = gatewayResult.HasError, Message = gatewayResult.Msg };
        }
    }
}
