namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// This class contains all the URL Parameters that will be appended to the server base URL for REST operations.
    /// </summary>
    public class UrlIdentifier
    {
        /// <summary>
        /// User manager root method options
        /// </summary>
        public const string REST_GET_FILE_STRUCTURE = "/getfilestructure";
        /// <summary>
        /// Every path here starts with a slash and is appended directly to the server base URL, so
        /// that base should not end with a slash or the request gets a doubled separator.
        /// </summary>
        public const string REST_GET_VERSION_HISTORY = "/getversionhistory";
        public const string REST_GET_FILE_CONTENT = "/getfilecontent";
        /// <summary>
        /// The sign-in and licence paths carry a /logon prefix while the others are single
        /// segments; keep the prefix when moving or renaming them.
        /// </summary>
        public const string REST_GET_USER_STATUS = "/logon/getuserstatus";
        public const string REST_GET_WEB_GUI_LICENSE_STATUS = "/logon/getlicensestatus";
       
        /// <summary>
        /// User controller root method option
        /// </summary>
        public const string REST_GET_USER_DETAIL = "/getuserdetail";
        /// <summary>
        /// Despite the GET prefix in the name, this path deletes a user; the prefix only marks the
        /// HTTP method.
        /// </summary>
        public const string REST_GET_DELETE_USER = "/deleteuser";
        public const string REST_GET_ASSOCIATED_STORAGE_VAULT = "/getassociatedstv";
        /// <summary>
        /// Pairs with REST_POST_ADD_USER_PERMISSION; removal goes through a GET path and adding
        /// goes through a POST path.
        /// </summary>
        public const string REST_GET_REMOVE_USER_PERMISSION = "/removeuserpermission";
        
        /// <summary>
        /// Storage Vault controller method options
        /// </summary>
        public const string REST_GET_STORAGE_VAULT_DETAIL = "/getstoragevaultdetail";
        public const string REST_GET_ASSOCIATED_USER = "/getassociatedusers";

        /// <summary>
        /// URL identifier to get the user list
        /// </summary>
        public const string REST_GET_USER_LIST = "/getuserlist";

        /// <summary>
        /// URL identifier to get the storage vault list
        /// </summary>
        public const string REST_GET_STORAGE_VAULT_LIST = "/getstoragevaultlist";

        /// <summary>
        /// URL identifier to get the search result
        /// </summary>
        public const string REST_GET_SEARCH_RESULT = "/searchentries";

        /// <summary>
        /// User controller POST method options
        /// </summary>
        public const string REST_POST_ADD_USER = "/adduser";
        public const string REST_POST_UPDATE_USER = "/updateuser";
        public const string REST_POST_ADD_USER_PERMISSION = "/adduserpermission";

        /// <summary>
        /// Copy Manager root method option
        /// </summary>
        public const string REST_POST_COPY_FILES = "/copyfiles";
        /// <summary>
        /// Job status, removal and restart all take the job ID returned by the copy call, so these
        /// paths are only useful after REST_POST_COPY_FILES has succeeded.
        /// </summary>
        public const string REST_GET_COPY_JOB_STATUS = "/copyjobstatus";
        public const string REST_GET_REMOVE_JOB = "/removejob";
        public const string REST_GET_RESTART_JOB = "/restartjob";

        /// <summary>
        /// Database controller method options
        /// </summary>
        public const string REST_GET_CLEAR_CACHE = "/clearcache";

        /// <summary>
        /// File Controller method option
        /// </summary>
        public const string REST_GET_FILE_INFO = "/getfileinfo";

        /// <summary>
        /// About controller method option
        /// </summary>
        public const string REST_GET_ABOUT_INFO = "/getaboutinfo";

        /// <summary>
        /// Download Directory Controller method options
        /// </summary>
        public const string REST_GET_DOWNLOAD_DIR_INFO = "/getdownloaddirinfo";
        /// <summary>
        /// Despite the GET_SET name, this path changes the download directory on the server rather
        /// than reading it.
        /// </summary>
        public const string REST_GET_SET_DOWNLOAD_DIR_PATH = "/changedownloaddirpath";
        
        /// <summary>
        /// Network Controller method option
        /// </summary>
        public const string REST_GET_SHARED_DIRECTORY_PATH = "/sharedirectory";

        /// <summary>
        /// Storage Vault controller method options
        /// </summary>
        public const string REST_GET_ACTIVATE_STORAGE_VAULT = "/activate";
        /// <summary>
        /// Activation and deactivation use the bare paths /activate and /deactivate, which say
        /// nothing about vaults; reusing them for another resource would collide.
        /// </summary>
        public const string REST_GET_DEACTIVATE_STORAGE_VAULT = "/deactivate";

        /// <summary>
        /// List Generator method option
        /// </summary>
        public const string REST_GET_EXPORT_FILE_LIST = "/exportfilelist";
        /// <summary>
        /// The export file list flow is three steps: start the export, fetch its content, and
        /// optionally cancel it.
        /// </summary>
        public const string REST_GET_DOWNLOAD_EXPORT_FILE_LIST_CONTENT = "/exportfilelistcontent";
        public const string REST_GET_CANCEL_EXPORT_FILE_REQUEST = "/cancelexportfilelist";
    }
}
