using CYTERIAWeb.RESTGateway;
using System.Linq;

namespace CYTERIAWebClientGUI
{
    using CYTERIAWebClientGUI.Models;

    /// <summary>
    /// object to perform the user requests of the rest api server; built like StorageManager.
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

        /// <summary>
        /// Every user entry of the server.
        /// </summary>
        public ResultUserInformationList EnumerateUserInformation(string token)
        {
            ResultUserInformationList result = new ResultUserInformationList();
            StorageManager.CopyGatewayUserInfoToModelInfo(Gateway.EnumUserInfo(token), ref result);
            return result;
        }

        /// <summary>
        /// The user entry of the SID.
        /// </summary>
        public ResultUserInformation GetUserInformation(string SID, string token)
        {
            return ToModel(Gateway.GetUserInfo(SID, token));
        }

        /// <summary>
        /// Changes a user entry (its name, permission letters and type).
        /// </summary>
        public ResultUserInformation UpdateUserInformation(UserInformation info, string token)
        {
            return ToModel(Gateway.UpdateUserInfo(ToGateway(info), token));
        }

        /// <summary>
        /// Adds a user entry.
        /// </summary>
        public ResultUserInformation SetUserInformation(UserInformation info, string token)
        {
            return ToModel(Gateway.SetUserInfo(ToGateway(info), token));
        }

        /// <summary>
        /// Deletes the user entry of the SID.
        /// </summary>
        public ResultStatus DeleteUserInformation(string SID, string token)
        {
            ResStatus gatewayResult = Gateway.DeleteUserInfo(SID, token);
            return new ResultStatus { HasError = gatewayResult.HasError, Message = gatewayResult.Msg };
        }

        /// <summary>
        /// Every user entry, each ticked where it may use the vault.
        /// </summary>
        public SelectiveUserInformationModel GetSelectiveUsers(string vaultUID, string token)
        {
            SelectiveUserInformationModel result = new SelectiveUserInformationModel { VaultUID = vaultUID };
            ResultUserInformationList allUsers = EnumerateUserInformation(token);
            ResultUserInformationList vaultUsers = new ResultUserInformationList();
            StorageManager.CopyGatewayUserInfoToModelInfo(Gateway.GetAssociatedUsers(vaultUID, token), ref vaultUsers);
            result.HasError = allUsers.HasError || vaultUsers.HasError;
            result.Message = allUsers.HasError ? allUsers.Message : vaultUsers.Message;
            foreach (UserInformation user in allUsers.UserList)
            {
                result.UserList.Add(new SelectiveUserInformation { User = user, Selected = vaultUsers.UserList.Any(u => u.SID == user.SID) });
            }
            return result;
        }

        private static ResultUserInformation ToModel(ResUserInfo gatewayResult)
        {
            ResultUserInformation result = new ResultUserInformation { HasError = gatewayResult.hasError, Message = gatewayResult.Msg };
            if (gatewayResult.User != null)
            {
                result.User = new UserInformation
                {
                    SID = gatewayResult.User.SID,
                    UserName = gatewayResult.User.UserName,
                    UserPermission = gatewayResult.User.UserPermission,
                    UserType = StorageManager.MapGatewayUserTypeToModelUserTypeString(gatewayResult.User.UserType),
                };
            }
            return result;
        }

        /// <summary>
        /// The model names the user type as StorageManager does ("User", "Group"); the server numbers it.
        /// </summary>
        private static UserInfo ToGateway(UserInformation info)
        {
            CYTERIAWeb.RESTGateway.UserType type = info.UserType == "User" ? CYTERIAWeb.RESTGateway.UserType.UT_ADUser
                : info.UserType == "Group" ? CYTERIAWeb.RESTGateway.UserType.UT_ADGroup : CYTERIAWeb.RESTGateway.UserType.UT_Unknown;
            return new UserInfo { SID = info.SID, UserName = info.UserName, UserPermission = info.UserPermission, UserType = (int)type };
        }
    }
}
