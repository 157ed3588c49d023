namespace CYTERIAWeb.RESTGateway
{
    using System.Collections.Generic;
    using System.Net;

    /// <summary>
    /// This interface contains all the methods signature (API) for the application.
    /// </summary>
    public interface CYTERIAWebClientRESTInterface
    {
        /// <summary>
        /// Gets the connectivity status between client and server.
        /// </summary>
        /// <returns>status connectivity</returns>
        HttpStatusCode ConnectionStatus();

        /// <summary>
        /// Gets the web GUI license status from the CYTERIA server.
        /// </summary>
        /// <returns>License information object</returns>
        LicenseInfo GetWebGUILicenseInfo();
        
        /// <summary>
        /// User authentication methods
        /// </summary>
        /// <param name="sid">SID of the authenticated user</param>
        /// <returns>user status check against the server</returns>
        ResUserInfoWithToken GetUserAuthenticationStatus(string sid);

        /// <summary>
        /// User authentication methods with group permission status
        /// </summary>
        /// <param name="sid">SID of the authenticated user</param>
        /// <param name="groups">SID of the groups</param>
        /// <returns>user status check against the server</returns>
        ResUserInfoWithToken GetUserAuthenticationStatus(string sid, string groups);

        /// <summary>
        /// Gets the available storage vaults
        /// </summary>
        /// <param name="Token">Sessionn token for authentication</param>
        /// <returns>List of storage vaults</returns>
        StorageVaults GetStorageVaults(string Token);

        /// <summary>
        /// Gets the contents of the folders
        /// </summary>
        /// <param name="StvId">Id of the storage system</param>
        /// <param name="ParentId">Parent Folder ID(root "1")</param>
        /// <param name="Token">authnetication token</param>
        /// <param name="StartIndex">starting index for file list collection</param>
        /// <param name="EntriesPerPage">entries per page count</param>
        /// <returns>content of the folder</returns>
        FileStructure GetDirectoryContent(string StvId, string ParentId, string Token, ulong StartIndex, ulong EntriesPerPage);

        /// <summary>
        /// Search entire data source for the specified string pattern
        /// </summary>
        /// <param name="VaultId">Storage System ID</param>
        /// <param name="ParentID">ParentID used as the search anchor</param>
        /// <param name="SearchTerm">Search string</param>
        /// <param name="SearchType">Search type can be 1 or 2</param>
        /// <param name="startIndex">Starting Index</param>
        /// <param name="entriesPerPage">Number of entries per page</param>
        /// <param name="token">Session ID token</param>
        /// <returns>Search result in a folder content structure</returns>
        FileStructure SearchEntries(string VaultId, string ParentID, string SearchTerm, string SearchType, ulong startIndex, ulong entriesPerPage, string token);

        /// <summary>
        /// Gets the file version information (for specified file)
        /// </summary>
        /// <param name="StvId">Id of the storage system</param>
        /// <param name="ParentId">Id of the parent folder</param>
        /// <param name="FileID">ID of the specified file</param>
        /// <param name="Token">Authentication token</param>
        /// <returns>file properties object</returns>
        FileVersionStruct GetVersionInfo(string StvId, string ParentId, string FileID, string Token);

        /// <summary>
        /// Initate copy process
        /// </summary>
        /// <param name="FileList">List of files</param>
        /// <param name="VaultId">Unique ID of the vault</param>
        /// <param name="isVersionRequest">indicates what to copy, whether current version or previous versions</param>
        /// <param name="copyPath">local copying path, where files to be copied</param>
        /// <param name="timeout">process timeout value</param>
        /// <param name="Token">Client ID</param>
        /// <returns>ResCopyOperation object which contains status of copy</returns>
        ResCopyOperation StartCopyingFile(string FileList, string VaultId, bool isVersionRequest, string copyPath, int timeout, string Token);

        /// <summary>
        /// CheckCopyJobStatus
        /// </summary>
        /// <param name="token">Unique ID of the user who initiated the request</param>
        /// <returns>List of notification from recently executed jobs</returns>
        List<NotificationInfo> CheckCopyJobStatus(string token);

        /// <summary>
        /// RemoveJob
        /// </summary>
        /// <param name="JobID">ID of the job to remove</param>
        /// <param name="Token">Session Token</param>
        /// <returns>response after job removal process</returns>
        ResRemoveJob RemoveJob(string JobID, string Token);

        /// <summary>
        /// The copy operation could be stopped in the case of network issue or even when the user want to cancel the operation
        /// The exact reason shared with the server using the notification service, based on the reason the job will be restarted
        /// all the copy job will be stopped when CYTERIA service will be restarted/stopped
        /// Restart Job
        /// </summary>
        /// <param name="JobID">Unique ID of the job which need to be resumed</param>
        /// <param name="Token">CYTERIA Token associated with the user sending this request</param>
        /// <returns>ResCopyOperation object which contains status of the operation</returns>
        ResCopyOperation RestartJob(string JobID, string Token);

        /// <summary>
        /// SetUserInfo
        /// </summary>
        /// <param name="Info">User Object</param>
        /// <param name="Token">Unique User Identifier</param>
        /// <returns>Response from web service</returns>
        ResUserInfo SetUserInfo(UserInfo Info, string Token);

        /// <summary>
        /// UpdateUserInfo
        /// </summary>
        /// <param name="Info">User Object</param>
        /// <param name="Token">Unique User Identifier</param>
        /// <returns>Response from web service</returns>
        ResUserInfo UpdateUserInfo(UserInfo Info, string Token);

        /// <summary>
        /// EnumUserInfo
        /// </summary>
        /// <param name="Token">Unique User Identifier</param>
        /// <returns>Response from web service</returns>
        ResUserInfoList EnumUserInfo(string Token);

        /// <summary>
        /// GetUserInfo
        /// </summary>
        /// <param name="SID">SID of the user</param>
        /// <param name="Token">Unique User Identifier</param>
        /// <returns>User object</returns>
        ResUserInfo GetUserInfo(string SID, string Token);

        /// <summary>
        /// DeleteUserInfo
        /// </summary>
        /// <param name="SID">SID of the user</param>
        /// <param name="Token">Unique User Identifier</param>
        /// <returns>response status</returns>
        ResStatus DeleteUserInfo(string SID, string Token);

        /// <summary>
        /// GetAssociatedStorageVaultsBySID
        /// </summary>
        /// <param name="SID">SID of the user</param>
        /// <param name="Token">Unique User Identifier</param>
        /// <returns>details of the storagevault</returns>
        StorageVaults GetAssociatedStorageVaultsBySID(string SID, string Token);

        /// <summary>
        /// Gets the storage vault statistics
        /// </summary>
        /// <param name="VaultUID">Storage vault file system ID</param>
        /// <param name="Token">Unique User Identifier</param>
        /// <returns>details of the storage vault</returns>
        ResStorageVaultDetail GetStorageVaultDetail(string VaultUID, string Token);

        /// <summary>
        /// GetListOfAssociatedUsers
        /// </summary>
        /// <param name="VaultUID">Id of the storage vault</param>
        /// <param name="Token">authentication token</param>
        /// <returns>List of users associated with the vault</returns>
        ResUserInfoList GetAssociatedUsers(string VaultUID, string Token);

        /// <summary>
        /// RemoveUserPermission
        /// </summary>
        /// <param name="SID">SID of the user</param>
        /// <param name="VaultUID">Id of the vault</param>
        /// <param name="Token">Authentication Token</param>
        /// <returns>Response from web service</returns>
        ResStatus RemoveUserPermission(string SID, string VaultUID, string Token);

        /// <summary>
        /// Edit user permission
        /// </summary>
        /// <param name="permission">UserPermission object</param>
        /// <param name="Token">Token</param>
        /// <returns>Status of the web service response</returns>
        ResStatus AddUserPermission(UserPermission permission, string Token);

        /// <summary>
        /// Start Direct File Download
        /// </summary>
        /// <param name="VaultUID">Unique Vault ID</param>
        /// <param name="FileID">Unique File ID</param>
        /// <param name="FileName">Name of the file</param>
        /// <param name="FileSize">Length of the file</param>
        /// <param name="Token">Cient Token</param>
        /// <returns>Response from the web service</returns>
        string StartDirectFileDownload(string VaultUID, ulong FileID, string FileName, long FileSize, string Token);

        /// <summary>
        /// Clear Database Cache
        /// </summary>
        /// <param name="Token">CYTERIA Authentication token associated with this operation</param>
        void ClearDatabaseCache(string Token);

        /// <summary>
        /// Getting file information by tag name
        /// </summary>
        /// <param name="FileTag">File Tag name</param>
        /// <param name="Token">CYTERIA Auth Token</param>
        /// <returns>Object that contains the information about the file</returns>
        ResFileInfo GetFileInformationByFileTag(string FileTag, string Token);

        /// <summary>
        /// Get File Information By File ID
        /// This method returns the file information based on the specified VAULT ID and FILE ID
        /// </summary>
        /// <param name="VaultUID">ID of the VAULT</param>
        /// <param name="FileID">ID of the file</param>
        /// <param name="Token">CYTERIA Authentication token associated with this operation</param>
        /// <returns>Object that contains the information about the file</returns>
        ResFileInfo GetFileInformationByFileID(string VaultUID, ulong FileID, string Token);

        /// <summary>
        /// Product information
        /// </summary>
        /// <param name="Token">session token</param>
        /// <returns>response holds product information</returns>
        ResAboutInfo GetAboutInformation(string Token);

        /// <summary>
        /// Get Download Directory Information
        /// This method returns the file download information from the server
        /// </summary>
        /// <param name="Token">CYTERIA Authentication token associated with this operation</param>
        /// <returns>Object that contains the information about the download directory</returns>
        DownloadDirectoryInfo GetDownloadDirectoryInfo(string Token);

        /// <summary>
        /// Set Download Directory Path
        /// This method set the Current Download Directory Path in the server
        /// </summary>
        /// <param name="DirectoryPath">Current Download Directory Path</param>
        /// <param name="Token">CYTERIA Authentication token associated with this operation</param>
        /// <returns>Object that contains the information about the file Download file path</returns>
        DownloadDirectoryInfo SetDownloadDirectoryPath(string DirectoryPath, string Token);

        /// <summary>
        /// ShareDirectory
        /// </summary>
        /// <param name="JobID">Job accociated with the download</param>
        /// <param name="Token">CYTERIA Authentication token</param>
        /// <returns>returns an object that holds the directory sharing information</returns>
        DirectorySharingInfo ShareDirectory(string JobID, string Token);

        /// <summary>
        /// Activate Storage Vault
        /// </summary>
        /// <param name="VaultUID">StorageVault ID</param>
        /// <param name="Token">CYTERIA Auth Token</param>
        /// <returns>ResStatus object result from activation</returns>
        ResStatus ActivateStorageVault(string VaultUID, string Token);

        /// <summary>
        /// Deactivate StorageVault
        /// </summary>
        /// <param name="VaultUID">StorageVault ID</param>
        /// <param name="Token">CYTERIA Token</param>
        /// <returns>ResStatus object result from deactivation</returns>
        ResStatus DeactivateStorageVault(string VaultUID, string Token);

        /// <summary>
        /// Export File List
        /// </summary>
        /// <param name="VaultUID">ID of the vault</param>
        /// <param name="FileUID">File Unique Identifier</param>
        /// <param name="FileFilter">File Filter can be 1 or 2</param>
        /// <param name="VaultRelPath">Vault Relative path</param>
        /// <param name="Token">CYTERIA Authentication token associated with this operation</param>
        /// <returns>ResFileInfo object result from file information</returns>
        ResFileInfo ExportFileList(
                                    string VaultUID,
                                    string FileUID,
                                    int FileFilter,
                                    string VaultRelPath,
                                    string Token);

        /// <summary>
        /// StartExportFileListDownload
        /// </summary>
        /// <param name="FileUID">File Unique Identifier</param>
        /// <param name="FileSize">size of the file</param>
        /// <param name="Token">client token associated with the current session</param>
        /// <returns>Return the unique ID of the file download job</returns>
        string StartExportFileListDownload(string FileUID, long FileSize, string Token);
    }
}
