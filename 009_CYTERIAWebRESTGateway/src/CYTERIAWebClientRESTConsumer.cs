/*
 * Gives the web front end blocking access to a REST service. Most public methods put the caller's
 * token into the Authorization header (scheme "token") of a shared HttpClient, build an absolute
 * URL from the base address, a path and a query string, wait on a small async helper for the body,
 * and parse the JSON. The service reports failure with an "error" key, either on an object or on
 * the first element of an array; that text goes into the result's message and error flag, and
 * otherwise the body is deserialized into the result type. The token is written to the client's
 * default headers, so it stays there and is sent by later calls, including ones that set none,
 * until another call replaces it. Two methods stream content from the service into the current
 * ASP.NET response in pieces of up to 262144 bytes, sending the download headers once before the
 * first piece.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Net.Http.Headers;
using System.Collections.Specialized;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// Every public operation blocks its caller, through GetAwaiter().GetResult() or .Result on an
    /// async helper. An instance holds two HttpClients whose default headers carry state from one
    /// call to the next. One client serves every service call except the export request, which uses
    /// the second client with its longer timeout and its own token header.
    /// </summary>
    class CYTERIAWebClientRESTConsumer : CYTERIAWebClientRESTInterface
    {
        /// <summary>
        /// Used only to set client.BaseAddress in the constructor. Request URLs are formed from
        /// client.BaseAddress, so assigning this field later would not change where requests go.
        /// </summary>
        private string BaseAddress;
        /// <summary>
        /// Shared by every request except the export. Its Accept header is fixed in the
        /// constructor, and its Authorization header is overwritten by each method that takes a
        /// token.
        /// </summary>
        private readonly HttpClient client = new HttpClient();
        /// <summary>
        /// The export can take long, so it has a client of its own with a 15-minute timeout:
        /// HttpClient allows Timeout to be changed only before its first request.
        /// </summary>
        private readonly HttpClient exportClient = new HttpClient { Timeout = new TimeSpan(0, 15, 0) };
        /// <summary>
        /// The address must be an absolute URI, because new Uri throws UriFormatException for a
        /// relative or malformed string. Accept is cleared before JSON is added, so the shared
        /// client carries exactly one Accept value. The export client is freshly created, so it
        /// only needs the add.
        /// </summary>
        public CYTERIAWebClientRESTConsumer(string address)
        {
            BaseAddress = address;
            client.BaseAddress = new Uri(BaseAddress);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            exportClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        /// <summary>
        /// Asks the service for the sign-on state of the user with this SID. The method sets no
        /// token, so the request carries whatever Authorization header an earlier call left on the
        /// shared client, or none on a fresh instance. The body must be a JSON object, because an
        /// array makes JObject.Parse throw.
        /// </summary>
        public ResUserInfoWithToken GetUserAuthenticationStatus(string sid)
        {
            ResUserInfoWithToken response = new ResUserInfoWithToken();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/logon/getuserstatus");
            // The builder's query is empty, so this yields an empty collection whose ToString
            // URL-encodes each value. For SID S-1-5-21 the query becomes SID=S-1-5-21.
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["SID"] = sid;
            bldr.Query = vars.ToString();
            // The helper awaits with ConfigureAwait(false), so its continuation does not need the
            // synchronization context that this blocking wait occupies. GetStringAsync throws
            // HttpRequestException on a non-success status, so an error body sent with such a
            // status never reaches the parse below.
            string res = GetUserStatusAsync(bldr).GetAwaiter().GetResult();
            var jObject = JObject.Parse(res);
            // A missing key casts to a null string and an empty string counts as no error, so both
            // fall through to deserialization. A non-string value such as a number is converted to
            // its text and treated as an error.
            if (!string.IsNullOrEmpty((string)jObject["error"]))
            {
                response.Msg = (string)jObject["error"];
                response.hasError = true;
            }
            else
            {
                UserInfoWithToken userinfo = new UserInfoWithToken();
                // The body is parsed a second time, from the raw string, into the typed object.
                // The instance created on the line before is discarded.
                userinfo = JsonConvert.DeserializeObject<UserInfoWithToken>(res);
                response.User = userinfo;
            }

            return response;
        }
        /// <summary>
        /// Probes the base address with a separate HttpWebRequest, so the shared client's Accept
        /// and token headers are not sent. GetResponse throws WebException for error statuses as
        /// well as for network failures, and every exception maps to NotFound. The result is
        /// therefore either a status GetResponse accepted or NotFound.
        /// </summary>
        public HttpStatusCode ConnectionStatus()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(client.BaseAddress);
                var httpResponse = (HttpWebResponse)request.GetResponse();
                return httpResponse.StatusCode;
            }
            catch (Exception)
            {
                return HttpStatusCode.NotFound;
            }
        }

        /// <summary>
        /// Reads the web GUI license state without setting a token. On success the whole result
        /// object is replaced by the deserialized body, so HasError and ErrorMessage keep whatever
        /// the body gives them. On error only those two fields are set on a fresh instance.
        /// </summary>
        public LicenseInfo GetWebGUILicenseInfo()
        {
            LicenseInfo response = new LicenseInfo();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/logon/getlicensestatus");
            string res = GetWebGUILicenseAsync(bldr).GetAwaiter().GetResult();
            var jObject = JObject.Parse(res);
            if (!string.IsNullOrEmpty((string)jObject["error"]))
            {
                response.ErrorMessage = (string)jObject["error"];
                response.HasError = true;
            }
            else
            {
                response = JsonConvert.DeserializeObject<LicenseInfo>(res);
            }

            return response;
        }

        /// <summary>
        /// Awaits the body with ConfigureAwait(false) and hands back the text unchanged. Every
        /// string-returning GET helper below follows this pattern and leaves error detection to its
        /// caller.
        /// </summary>
        private async System.Threading.Tasks.Task<string> GetWebGUILicenseAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Calls the same endpoint as the single-argument overload, with the group list added to
        /// the query. For an array body only the first element's error is checked: an array without
        /// an error there returns the untouched result, and an empty array makes jToken[0] throw
        /// ArgumentOutOfRangeException. Any JSON value that is neither an array nor an object, such
        /// as a string, also returns the untouched result.
        /// </summary>
        public ResUserInfoWithToken GetUserAuthenticationStatus(string sid, string groups)
        {
            ResUserInfoWithToken response = new ResUserInfoWithToken();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/logon/getuserstatus");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["SID"] = sid;
            vars["Groups"] = groups;
            bldr.Query = vars.ToString();
            string res = GetUserStatusAsync(bldr).GetAwaiter().GetResult();
            var jToken = JToken.Parse(res);
            if (jToken is JArray)
            {
                if (!string.IsNullOrEmpty((string)jToken[0]["error"]))
                {
                    response.Msg = (string)jToken[0]["error"];
                    response.hasError = true;
                    // On an error an empty user object is attached, so response.User is not null
                    // on either error path.
                    response.User = new UserInfoWithToken();
                }
            }
            else if (jToken is JObject)
            {
                if (!string.IsNullOrEmpty((string)jToken["error"]))
                {
                    response.Msg = (string)jToken["error"];
                    response.hasError = true;
                    response.User = new UserInfoWithToken();
                }
                else
                {
                    UserInfoWithToken userinfo = new UserInfoWithToken();
                    userinfo = JsonConvert.DeserializeObject<UserInfoWithToken>(res);
                    response.User = userinfo;
                }
            }                       
            return response;
        }

        /// <summary>
        /// Shared by both overloads of GetUserAuthenticationStatus.
        /// </summary>
        private async System.Threading.Tasks.Task<string> GetUserStatusAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }


        /// <summary>
        /// Lists the storage vaults visible to the token. The body must be a JSON array, because
        /// JArray.Parse throws on an object. An empty array returns the fresh result with no list
        /// and no error. An error on the first element fails the whole call; otherwise the full
        /// array is deserialized into StvInfo items in server order.
        /// </summary>
        public StorageVaults GetStorageVaults(string Token) 
        {
            // Writing to DefaultRequestHeaders changes the client for every later request, not
            // only this one. The same holds for each method that sets the token this way.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            StorageVaults response = new StorageVaults();

            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/getstoragevaultlist");
            string res = GetStorageVaultAsync(bldr).GetAwaiter().GetResult();
            JArray array = JArray.Parse(res);
            if (array.Count > 0)
            {
                if (!string.IsNullOrEmpty((string)array[0]["error"]))
                {
                    response.HasError = true;
                    response.ErrorMsg = (string)array[0]["error"];
                }
                else
                {
                    List<StvInfo> stvInfo = new List<StvInfo>();
                    stvInfo = JsonConvert.DeserializeObject<List<StvInfo>>(res);
                    response.StorageVaultList = stvInfo;
                }
            }
            return response; 
        }

        private async System.Threading.Tasks.Task<string> GetStorageVaultAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Fetches one page of a folder's entries. StartIndex and EntriesPerPage are sent as
        /// decimal text; for example, 100 and 50 add StartIndex=100&amp;EntriesPerPage=50 after the
        /// vault and parent IDs. An array body is read only for an error, and an object body is
        /// either an error or the page.
        /// </summary>
        public FileStructure GetDirectoryContent(string StorageVaultID, string ParentId, string Token,ulong StartIndex,ulong EntriesPerPage)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            FileStructure response = new FileStructure();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/getfilestructure");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["VaultID"] = StorageVaultID;
            vars["ParentID"] = ParentId;
            vars["StartIndex"] = StartIndex.ToString();
            vars["EntriesPerPage"] = EntriesPerPage.ToString();
            bldr.Query = vars.ToString();
            string res = GetFileStructureAsync(bldr).GetAwaiter().GetResult();
            JToken token = JToken.Parse(res);
            // An array whose first element has no error leaves both FileStrInfo and ErrorMsg
            // unset. An empty array makes token[0] throw.
            if (token is JArray)
            {
                if (!string.IsNullOrEmpty((string)token[0]["error"]))
                {
                    response.ErrorMsg = (string)token[0]["error"];
                }
            }
            else if (token is JObject)
            {             
                if (!string.IsNullOrEmpty((string)token["error"]))
                {
                    response.ErrorMsg = (string)token["error"];
                }
                else
                {
                    FileStructureInfo vFileStructure = new FileStructureInfo();
                    // ToObject converts the token that is already parsed, so the body is not
                    // parsed twice here, unlike the methods that call DeserializeObject on the
                    // string.
                    vFileStructure = token.ToObject<FileStructureInfo>();
                    response.FileStrInfo = vFileStructure;
                }
            }
            return response;
        }

        private async System.Threading.Tasks.Task<string> GetFileStructureAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }
        /// <summary>
        /// Searches below ParentID. It uses the same paging parameters and the same array-or-object
        /// handling as GetDirectoryContent.
        /// </summary>
        public FileStructure SearchEntries(string VaultId, string ParentID, string SearchTerm, string SearchType, ulong startIndex, ulong entriesPerPage, string token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", token);
            FileStructure response = new FileStructure();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/searchentries");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["VaultID"] = VaultId;
            vars["ParentID"] = ParentID;
            vars["SearchType"] = SearchType;
            vars["StartIndex"] = startIndex.ToString();
            vars["EntriesPerPage"] = entriesPerPage.ToString();
            string s = vars.ToString();
            // The term is appended after the collection is encoded, using Uri.EscapeDataString. A
            // space therefore becomes %20 instead of the + the collection would produce, and & or
            // = in the term cannot split the query; for the term a b&c this adds
            // &SearchTerm=a%20b%26c. A null term makes EscapeDataString throw
            // ArgumentNullException.
            s += "&SearchTerm=" + Uri.EscapeDataString(SearchTerm);
            bldr.Query = s;
            string res = SearchEntriesAsync(bldr.Uri).GetAwaiter().GetResult();
            JToken resultToken = JToken.Parse(res);
            if (resultToken is JArray)
            {
                if (!string.IsNullOrEmpty((string)resultToken[0]["error"]))
                {
                    response.ErrorMsg = (string)resultToken[0]["error"];
                }
            }
            else if (resultToken is JObject)
            {
                if (!string.IsNullOrEmpty((string)resultToken["error"]))
                {
                    response.ErrorMsg = (string)resultToken["error"];
                }
                else
                {
                    FileStructureInfo vFileStructure = new FileStructureInfo();
                    vFileStructure = resultToken.ToObject<FileStructureInfo>();
                    response.FileStrInfo = vFileStructure;
                }
            }
            return response;
        }
        private async System.Threading.Tasks.Task<string> SearchEntriesAsync(Uri uri)
        {
            string responseBody = await client.GetStringAsync(uri).ConfigureAwait(false);
            return responseBody;
        }
        /// <summary>
        /// Gets the version history of one file, addressed by vault, parent folder and file ID. It
        /// uses the same array-or-object error handling as the directory calls, and an object
        /// without an error is converted to FileVersions.
        /// </summary>
        public FileVersionStruct GetVersionInfo(string StvId, string ParentId, string FileID, string Token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            FileVersionStruct response = new FileVersionStruct();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/getversionhistory");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["VaultID"] = StvId;
            vars["ParentID"] = ParentId;
            vars["FileID"] = FileID;
            bldr.Query = vars.ToString();
            string res = GetVersionInfoAsync(bldr).GetAwaiter().GetResult();
            JToken token = JToken.Parse(res);
            if (token is JArray)
            {
                if (!string.IsNullOrEmpty((string)token[0]["error"]))
                {
                    response.ErrorMsg = (string)token[0]["error"];
                }
            }
            else if (token is JObject)
            {
                if (!string.IsNullOrEmpty((string)token["error"]))
                {
                    response.ErrorMsg = (string)token["error"];
                }
                else
                {
                    FileVersions vFileVersions = new FileVersions();
                    vFileVersions = token.ToObject<FileVersions>();
                    response.FileVersions = vFileVersions;
                }
            }
            return response;
        }
        private async System.Threading.Tasks.Task<string> GetVersionInfoAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Asks the service to copy files. FileList must already be JSON text, because it is sent
        /// unchanged as the POST body. VaultID, IsVersionRequest (True or False from bool.ToString)
        /// and Timeout go through the collection, and CopyPath is escaped separately so spaces
        /// become %20. The reply is an array whose elements are merged into one result.
        /// </summary>
        public ResCopyOperation StartCopyingFile(string FileList, string VaultId,
                                               bool isVersionRequest, string copyPath,
                                               int timeout, string Token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            ResCopyOperation response = new ResCopyOperation();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/copyfiles");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["VaultID"] = VaultId;
            vars["IsVersionRequest"] = isVersionRequest.ToString();
            vars["Timeout"] = timeout.ToString();
            string s = vars.ToString();
            s += "&CopyPath=" + Uri.EscapeDataString(copyPath);
            bldr.Query = s;

            var requestMessage = new HttpRequestMessage(HttpMethod.Post, bldr.Uri);
            requestMessage.Content = new StringContent(FileList, System.Text.Encoding.UTF8, "application/json");
            string res = GetCopyFileAsync(requestMessage).GetAwaiter().GetResult();
            JArray values = JArray.Parse(res);
            response.hasError = false;
            // Elements are read in order, and later ones overwrite fields set by earlier ones.
            // hasError turns true if any element has an error key, and Msg keeps the last such
            // message. An empty array returns hasError false with all other fields at their
            // defaults. Keys are matched exactly as the service spells them, istimeoutoccured
            // included.
            foreach (JToken result in values)
            {
                // SelectToken returns a token even for a key whose value is JSON null, so the
                // presence of the key alone sets hasError.
                if (result.SelectToken("error") != null)
                {
                    response.hasError = true;
                    response.Msg = (string)result["error"];
                }
                
                if (result.SelectToken("istimeoutoccured") != null)
                {
                    // The cast throws if the value cannot be read as a boolean, for example a
                    // string other than true or false.
                    response.isTimeoutOccurred = (bool)result["istimeoutoccured"];  
                }
                if (result.SelectToken("jobid") != null)
                {
                    response.jobID = (string)result["jobid"];
                }
                // isTimeoutOccurred carries over from earlier elements. Once an element has set
                // it, a downloadpath in any later element is ignored unless a later element sets
                // the flag back to false. Example:
                // [{"istimeoutoccured":true,"jobid":"7"},{"downloadpath":"p"}] gives jobID 7,
                // timeout true and no srcPath.
                if (!response.isTimeoutOccurred)
                {
                    if (result.SelectToken("downloadpath") != null)
                    {
                        response.srcPath = (string)result["downloadpath"];
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Waits on SendAsync with .Result, so a transport failure surfaces as AggregateException
        /// rather than HttpRequestException. EnsureSuccessStatusCode throws for any non-2xx status,
        /// so the caller parses only bodies of successful responses. An HttpRequestMessage can be
        /// sent only once, so each caller builds a new one.
        /// </summary>
        public async System.Threading.Tasks.Task<string> GetCopyFileAsync(HttpRequestMessage request)
        {            
            HttpResponseMessage result = client.SendAsync(request).Result;
            result.EnsureSuccessStatusCode();
            string responseBody = await result.Content.ReadAsStringAsync().ConfigureAwait(false);
            return responseBody;
        }
        /// <summary>
        /// Returns every copy job notification, newest LastUpdateTime first. The sort is stable, so
        /// entries with equal times keep the server's order. There is no error check: an object
        /// body makes DeserializeObject throw, and a JSON null yields a null list on which
        /// OrderByDescending throws ArgumentNullException.
        /// </summary>
        public List<NotificationInfo> CheckCopyJobStatus(string token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", token);
            List<NotificationInfo> response = new List<NotificationInfo>();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/copyjobstatus");            
            string res = GetCopyJobStatusAsync(bldr).GetAwaiter().GetResult();
            List<NotificationInfo> notifications = new List<NotificationInfo>();
            notifications = JsonConvert.DeserializeObject<List<NotificationInfo>>(res);
            notifications = notifications.OrderByDescending(x => x.LastUpdateTime).ToList<NotificationInfo>();
            response = notifications;
            return response;
        }
        private async System.Threading.Tasks.Task<string> GetCopyJobStatusAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Adds a user. The UserInfo is serialized with Json.NET defaults and posted, and the reply
        /// object is read as either an error or a UserInfo.
        /// </summary>
        public ResUserInfo SetUserInfo(UserInfo info, string Token)
        {
            ResUserInfo response = new ResUserInfo();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/adduser");
            string userJson = JsonConvert.SerializeObject(info);
            var requestMessage = new HttpRequestMessage(HttpMethod.Post, bldr.Uri);
            requestMessage.Content = new StringContent(userJson, System.Text.Encoding.UTF8, "application/json");
            string res = SetUserAsync(requestMessage).GetAwaiter().GetResult();
            var jObject = JObject.Parse(res);
            if (!string.IsNullOrEmpty((string)jObject["error"]))
            {
                response.Msg = (string)jObject["error"];
                response.hasError = true;
            }
            else
            {
                UserInfo userinfo = new UserInfo();
                userinfo = JsonConvert.DeserializeObject<UserInfo>(res);
                response.User = userinfo;
            }

            return response;
        }

        /// <summary>
        /// Follows the same send, status check and read steps as GetCopyFileAsync, with the same
        /// exception behaviour.
        /// </summary>
        public async System.Threading.Tasks.Task<string> SetUserAsync(HttpRequestMessage request)
        {
            HttpResponseMessage result = client.SendAsync(request).Result;
            result.EnsureSuccessStatusCode();
            string responseBody = await result.Content.ReadAsStringAsync().ConfigureAwait(false);
            return responseBody;
        }
        /// <summary>
        /// Lists users, and the reply must be an array. An error on the first element fails the
        /// call. Otherwise the users are sorted by UserName with the default string comparer, which
        /// is culture-sensitive and puts null names first.
        /// </summary>
        public ResUserInfoList EnumUserInfo(string Token)
        {
            ResUserInfoList response = new ResUserInfoList();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);

            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/getuserlist");
            string res = GetUserListAsync(bldr).GetAwaiter().GetResult();
            JArray array = JArray.Parse(res);
            if (array.Count > 0)
            {

                if (!string.IsNullOrEmpty((string)array[0]["error"]))
                {

                    response.Msg = (string)array[0]["error"];
                    response.HasError = true;
                }
                else
                {
                    List<UserInfo> userList = new List<UserInfo>();
                    userList = JsonConvert.DeserializeObject<List<UserInfo>>(res);
                    userList = userList.OrderBy(x => x.UserName).ToList<UserInfo>();
                    response.UserList = userList;
                }
            }
            return response;
        }

        private async System.Threading.Tasks.Task<string> GetUserListAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Looks up one user by SID and returns the body as a UserInfo unless the body carries an
        /// error.
        /// </summary>
        public ResUserInfo GetUserInfo(string SID, string Token) 
        {
            ResUserInfo response = new ResUserInfo();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);

            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/getuserdetail");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["SID"] = SID;
            bldr.Query = vars.ToString();
            string res = GetUserInfoAsync(bldr).GetAwaiter().GetResult();
            var jObject = JObject.Parse(res);
            if (!string.IsNullOrEmpty((string)jObject["error"]))
            {
                response.Msg = (string)jObject["error"];
                response.hasError = true;
            }
            else
            {
                UserInfo userinfo = new UserInfo();
                userinfo = JsonConvert.DeserializeObject<UserInfo>(res);
                response.User = userinfo;
            }

            return response;
        }

        private async System.Threading.Tasks.Task<string> GetUserInfoAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Deletes a user by SID with a plain GET. Only a failure is reported: a first array
        /// element with an error sets HasError and Msg. Any other array, including an empty one,
        /// returns the fresh status.
        /// </summary>
        public ResStatus DeleteUserInfo(string SID, string Token) 
        {
            ResStatus response = new ResStatus();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);

            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/deleteuser");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["SID"] = SID;
            bldr.Query = vars.ToString();
            // GetUserInfoAsync only fetches the given URI as a string, so it serves this delete
            // request as well.
            string res = GetUserInfoAsync(bldr).GetAwaiter().GetResult();
            JArray array = JArray.Parse(res);
            if (array.Count > 0)
            {
                if (!string.IsNullOrEmpty((string)array[0]["error"]))
                {
                    response.Msg = (string)array[0]["error"];
                    response.HasError = true;
                }
            }
            return response;
        }
        private async System.Threading.Tasks.Task<string> DeleteUserAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Sends the whole UserInfo to the update endpoint and handles the reply the same way as
        /// SetUserInfo.
        /// </summary>
        public ResUserInfo UpdateUserInfo(UserInfo Info, string Token)
        {
            ResUserInfo response = new ResUserInfo();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/updateuser");
            string userJson = JsonConvert.SerializeObject(Info); 
            var requestMessage = new HttpRequestMessage(HttpMethod.Post, bldr.Uri);
            requestMessage.Content = new StringContent(userJson, System.Text.Encoding.UTF8, "application/json");
            string res = UpdateUserAsync(requestMessage).GetAwaiter().GetResult();
            var jObject = JObject.Parse(res);
            if (!string.IsNullOrEmpty((string)jObject["error"]))
            {
                response.Msg = (string)jObject["error"];
                response.hasError = true;
            }
            else
            {
                UserInfo userinfo = new UserInfo();
                userinfo = JsonConvert.DeserializeObject<UserInfo>(res);
                response.User = userinfo;
            }
            return response;
        }

        /// <summary>
        /// Follows the same send, status check and read steps as GetCopyFileAsync.
        /// </summary>
        public async System.Threading.Tasks.Task<string> UpdateUserAsync(HttpRequestMessage request)
        {
            HttpResponseMessage result = client.SendAsync(request).Result;
            result.EnsureSuccessStatusCode();
            string responseBody = await result.Content.ReadAsStringAsync().ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Lists the vaults associated with one user SID. The handling matches GetStorageVaults,
        /// except that the list is sorted by Name with the default string comparer.
        /// </summary>
        public StorageVaults GetAssociatedStorageVaultsBySID(string SID, string Token) 
        {
            StorageVaults response = new StorageVaults();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);

            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/getassociatedstv");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["SID"] = SID;
            bldr.Query = vars.ToString();
            string res = GetAssociatedStorageVaultAsync(bldr).GetAwaiter().GetResult();
            JArray array = JArray.Parse(res);
            if (array.Count > 0)
            {
                if (!string.IsNullOrEmpty((string)array[0]["error"]))
                {
                    response.HasError = true;
                    response.ErrorMsg = (string)array[0]["error"];
                }
                else
                {
                    List<StvInfo> stvInfo = new List<StvInfo>();
                    stvInfo = JsonConvert.DeserializeObject<List<StvInfo>>(res);
                    stvInfo = stvInfo.OrderBy(x => x.Name).ToList<StvInfo>();
                    response.StorageVaultList = stvInfo;
                }
            }
            return response;
        }
        private async System.Threading.Tasks.Task<string> GetAssociatedStorageVaultAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Reads the detail of one vault. The reply must be an object, or JObject.Parse throws.
        /// </summary>
        public ResStorageVaultDetail GetStorageVaultDetail(string VaultUID, string Token) 
        {
            ResStorageVaultDetail response = new ResStorageVaultDetail();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);

            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/getstoragevaultdetail");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["VaultID"] = VaultUID;
            bldr.Query = vars.ToString();
            string res = GetStorageVaultDetailAsync(bldr).GetAwaiter().GetResult();
            var jObject = JObject.Parse(res);
            if (!string.IsNullOrEmpty((string)jObject["error"]))
            {
                response.Msg = (string)jObject["error"];
                response.HasError = true;
            }
            else
            {
                StorageVaultDetail stvinfo = new StorageVaultDetail();
                stvinfo = JsonConvert.DeserializeObject<StorageVaultDetail>(res);
                response.StorageVault = stvinfo;
            }

            return response;
        }

        private async System.Threading.Tasks.Task<string> GetStorageVaultDetailAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Lists the users associated with one vault, sorted by UserName as in EnumUserInfo.
        /// </summary>
        public ResUserInfoList GetAssociatedUsers(string VaultUID, string Token)
        {
            ResUserInfoList response = new ResUserInfoList();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);

            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/getassociatedusers");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["VaultID"] = VaultUID;
            bldr.Query = vars.ToString();
            string res = GetAssociatedUsersAsync(bldr).GetAwaiter().GetResult();
            JArray array = JArray.Parse(res);
            if (array.Count > 0)
            {

                if (!string.IsNullOrEmpty((string)array[0]["error"]))
                {

                    response.HasError = true;
                    response.Msg = (string)array[0]["error"];
                }
                else
                {
                    List<UserInfo> userList = new List<UserInfo>();
                    userList = JsonConvert.DeserializeObject<List<UserInfo>>(res);
                    userList = userList.OrderBy(x => x.UserName).ToList<UserInfo>();
                    response.UserList = userList;
                }
            }
            return response;
        }

        private async System.Threading.Tasks.Task<string> GetAssociatedUsersAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }
        
        /// <summary>
        /// Removes one user's permission on one vault through a GET whose query carries both IDs.
        /// As with DeleteUserInfo, only an error on the first array element is reported.
        /// </summary>
        public ResStatus RemoveUserPermission(string SID, string VaultUID, string Token) 
        {
            ResStatus response = new ResStatus();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/removeuserpermission");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["SID"] = SID;
            vars["VaultID"] = VaultUID;
            bldr.Query = vars.ToString();
            string res = RemoveUserPermissionAsync(bldr).GetAwaiter().GetResult();
            JArray array = JArray.Parse(res);
            if (array.Count > 0)
            {
                if (!string.IsNullOrEmpty((string)array[0]["error"]))
                {
                    response.Msg = (string)array[0]["error"];
                    response.HasError = true;
                }
            }
            return response;
        }
        private async System.Threading.Tasks.Task<string> RemoveUserPermissionAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Posts the serialized permission. The reply array is checked only for an error on its
        /// first element.
        /// </summary>
        public ResStatus AddUserPermission(UserPermission permission, string Token)
        {
            ResStatus response = new ResStatus();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/adduserpermission");
            string PermissionInfo = JsonConvert.SerializeObject(permission);
            var requestMessage = new HttpRequestMessage(HttpMethod.Post, bldr.Uri);
            requestMessage.Content = new StringContent(PermissionInfo, System.Text.Encoding.UTF8, "application/json");
            string res = AddUserPermissionAsync(requestMessage).GetAwaiter().GetResult();
            JArray array = JArray.Parse(res);
            if (array.Count > 0)
            {
                if (!string.IsNullOrEmpty((string)array[0]["error"]))
                {
                    response.Msg = (string)array[0]["error"];
                    response.HasError = true;
                }
            }
            return response;
        }

        /// <summary>
        /// Follows the same send, status check and read steps as GetCopyFileAsync.
        /// </summary>
        public async System.Threading.Tasks.Task<string> AddUserPermissionAsync(HttpRequestMessage request)
        {
            HttpResponseMessage result = client.SendAsync(request).Result;
            result.EnsureSuccessStatusCode();
            string responseBody = await result.Content.ReadAsStringAsync().ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Relays one file from the service to the browser through the current ASP.NET response,
        /// fetching it in pieces with Offset and Length. It reads HttpContext.Current, so it needs
        /// a request thread. It returns the service's reason phrase if the first piece fails before
        /// any header is sent, and an empty string otherwise. Once headers are out, a failure
        /// closes the response and surfaces as DownloadException, and a complete transfer ends in
        /// Response.End.
        /// </summary>
        public string StartDirectFileDownload(string VaultUID, ulong FileID, string FileName, long FileSize, string Token) 
        {
            string error = string.Empty;
            long ReceivedByteCount = 0;
            bool httpHeaderSent = false;

            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/getfilecontent");
            try
            {
                // The first pass runs whenever the client is connected, even for a FileSize of
                // zero, because headers have not been sent yet. After that the loop continues
                // while bytes are missing. If the browser is already gone before the first pass,
                // nothing is sent and the method returns an empty string. Example: FileSize 600000
                // takes offsets 0, 262144 and 524288; the last piece brings 75712 bytes, and the
                // loop stops.
                while (HttpContext.Current.Response.IsClientConnected && (!httpHeaderSent || (ReceivedByteCount < FileSize)))
                {
                    // The builder keeps its query between passes. Parsing that query back and
                    // overwriting the keys replaces Offset each time instead of appending a second
                    // one.
                    NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
                    vars["VaultID"] = VaultUID;
                    vars["FileID"] = FileID.ToString();
                    vars["Offset"] = ReceivedByteCount.ToString();
                    // Each request asks for at most 262144 bytes, which is 256 KiB.
                    vars["Length"] = 262144L.ToString();
                    bldr.Query = vars.ToString();
                    // GetAsync does not throw for an error status, so the status is checked below.
                    // A transport failure still throws and reaches the handlers at the end.
                    HttpResponseMessage httpResponse = GetDirectFileDownloadAsync(bldr).GetAwaiter().GetResult();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Headers go out once, on the first successful piece. A failure on the
                        // very first request can therefore still be returned as text instead of a
                        // broken download.
                        if (!httpHeaderSent)
                        {
                            // The plain filename parameter carries the name URL-encoded as UTF-8,
                            // where a space becomes +. FileNameStar gets the raw name for the
                            // header class to encode. Size and the Content-Length below both take
                            // the caller's FileSize.
                            var contentDispositionHeaderValue = new ContentDispositionHeaderValue("attachment")
                            {
                                FileName = HttpUtility.UrlEncode(FileName, System.Text.Encoding.UTF8),
                                FileNameStar = FileName,
                                Size = FileSize
                            };
                            // Buffering is switched off so that each Flush sends its piece to the
                            // browser at once, instead of the response collecting the whole file
                            // in server memory.
                            HttpContext.Current.Response.Buffer = false;
                            HttpContext.Current.Response.BufferOutput = false;
                            // The content type is looked up from the extension of the file name.
                            HttpContext.Current.Response.ContentType = MimeMapping.GetMimeMapping(FileName);
                            HttpContext.Current.Response.AppendHeader("Content-Disposition", contentDispositionHeaderValue.ToString());
                            HttpContext.Current.Response.AppendHeader("Content-Length", FileSize.ToString());
                            // This flush commits the status and headers. From here on an error can
                            // no longer produce an error page, so the later paths close the
                            // response or throw DownloadException instead.
                            HttpContext.Current.Response.Flush();
                            httpHeaderSent = true;
                        }
                        // Each piece is held in memory in full before it is written, so memory per
                        // pass is bounded by what the service returns for one Length.
                        Byte[] readBuffer = httpResponse.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                        HttpContext.Current.Response.OutputStream.Write(readBuffer, 0, readBuffer.Count());
                        HttpContext.Current.Response.Flush();

                        // An empty piece ends the loop before the count grows. If that happens
                        // short of FileSize, the check after the loop reports an incomplete
                        // transfer.
                        if (readBuffer.Length == 0) { break; } // download finished
                        ReceivedByteCount += readBuffer.Length;
                    }
                    else
                    {
                        // Before headers are sent, this reason phrase is what the method returns.
                        // After that, the count check below turns the stop into a
                        // DownloadException.
                        error = httpResponse.ReasonPhrase;
                        break;
                    }
                }
                if (httpHeaderSent)
                {
                    // The DownloadException thrown here is caught by the general handler below.
                    // That handler closes the response again and throws a new DownloadException
                    // carrying this message.
                    if (ReceivedByteCount < FileSize)
                    {
                        HttpContext.Current.Response.Close();
                        throw new DownloadException(FileName, "File has been not completely transferred");
                    }
                    else
                    {
                        // Response.End raises ThreadAbortException, which is passed on as it
                        // is, so a completed download is not reported as failed. In practice the
                        // return statement is never reached after End.
                        HttpContext.Current.Response.End();
                        error = string.Empty;
                    }
                }                
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // After headers are out the browser holds a partial file, so the response is
                // closed and the failure is rewrapped as DownloadException with the original
                // message. Before that point the original exception is rethrown unchanged for the
                // caller to report.
                if (httpHeaderSent)
                {
                    HttpContext.Current.Response.Close();
                    throw new DownloadException(FileName, ex.Message);
                }
                else
                {
                    throw;
                }
            }
            return error;
        }

        /// <summary>
        /// Returns the response whatever its status, and the caller decides by IsSuccessStatusCode.
        /// </summary>
        private async System.Threading.Tasks.Task<HttpResponseMessage> GetDirectFileDownloadAsync(UriBuilder uri)
        {
            HttpResponseMessage responseMessage = await client.GetAsync(uri.Uri).ConfigureAwait(false);
            return responseMessage;
        }

        /// <summary>
        /// Reads the removal result. IsSuccessfullyRemoved is true only when the server's value
        /// reads "true" (in any case, so a JSON boolean counts too); any other value, or a missing
        /// key, yields false. An empty JSON object leaves every field at its default.
        /// </summary>
        public ResRemoveJob RemoveJob(string JobID, string Token) 
        {
            ResRemoveJob response = new ResRemoveJob();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/removejob");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["JobID"] = JobID;
            bldr.Query = vars.ToString();
            string res = RemoveJobAsync(bldr).GetAwaiter().GetResult();
            // The body must be a JSON object, because an array makes JObject.Parse throw.
            JObject result = JObject.Parse(res);
            if (result.Count > 0)
            {
                if (!string.IsNullOrEmpty((string)result["error"]))
                {
                    response.HasError = true;
                    response.Message = (string)result["error"];
                }
                else
                {
                    response.IsSuccessfullyRemoved = false;
                    if (string.Compare((string)result["IsSuccessfullyRemoved"], "true", true) == 0)
                    {
                        response.IsSuccessfullyRemoved = true;
                    }
                }
            }
            return response;
        }
        private async System.Threading.Tasks.Task<string> RemoveJobAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }
        /// <summary>
        /// Restarts a job and merges the reply array as StartCopyingFile does, with one difference.
        /// Here jobid is read only while the timeout flag is set, and downloadpath only while it is
        /// clear. Example: [{"istimeoutoccured":false,"downloadpath":"p","jobid":"9"}] gives
        /// srcPath p and leaves jobID unset.
        /// </summary>
        public ResCopyOperation RestartJob(string JobID, string Token)
        {
            ResCopyOperation response = new ResCopyOperation();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/restartjob");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["JobID"] = JobID;
            bldr.Query = vars.ToString();
            string res = RestartJobAsync(bldr).GetAwaiter().GetResult();
            JArray values = JArray.Parse(res);
            response.hasError = false;
            foreach (JToken result in values)
            {
                if (result.SelectToken("error") != null)
                {
                    response.hasError = true;
                    response.Msg = (string)result["error"];
                }
                
                if (result.SelectToken("istimeoutoccured") != null)
                {
                    response.isTimeoutOccurred = (bool)result["istimeoutoccured"];
                }
                
                if (response.isTimeoutOccurred)
                {
                    if (result.SelectToken("jobid") != null)
                    {
                        response.jobID = (string)result["jobid"];
                    }
                }
                else
                {
                    if (result.SelectToken("downloadpath") != null)
                    {
                        response.srcPath = (string)result["downloadpath"];
                    }
                    
                }
            }
            return response;
        }
        private async System.Threading.Tasks.Task<string> RestartJobAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Sends the cache-clearing GET without waiting for it. GetAwaiter only obtains an awaiter
        /// and nothing waits on it, so the method returns once the request has started. Its
        /// outcome, including a failure, is not observed here.
        /// </summary>
        public void ClearDatabaseCache(string Token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/clearcache");
            var responseMessage = client.GetAsync(bldr.Uri).GetAwaiter();
        }

        /// <summary>
        /// Looks up file information by tag. On success the deserialized body replaces the result,
        /// so every field, HasError included, comes from the body.
        /// </summary>
        public ResFileInfo GetFileInformationByFileTag(string FileTag, string Token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            ResFileInfo result = new ResFileInfo();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/getfileinfo");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["FileTag"] = FileTag;
            string s = vars.ToString();
            bldr.Query = s;
            string res = GetFileInfoByFileTagAsync(bldr).GetAwaiter().GetResult();
            var jObject = JObject.Parse(res);
            if (!string.IsNullOrEmpty((string)jObject["error"]))
            {
                result.ErrorMessage = (string)jObject["error"];
                result.HasError = true;
            }
            else
            {
                result = JsonConvert.DeserializeObject<ResFileInfo>(res);
            }

            return result;
        }

        /// <summary>
        /// Uses the same endpoint and handling as the lookup by tag, but addresses the file by
        /// vault and file ID. The file ID goes into the query as decimal text.
        /// </summary>
        public ResFileInfo GetFileInformationByFileID(string vaultID, ulong fileID, string Token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            ResFileInfo result = new ResFileInfo();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/getfileinfo");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["VaultID"] = vaultID;
            vars["FileID"] = fileID.ToString();
            string s = vars.ToString();
            bldr.Query = s;
            // The helper only fetches the URI, so the helper named for the tag lookup serves this
            // lookup too.
            string res = GetFileInfoByFileTagAsync(bldr).GetAwaiter().GetResult();
            var jObject = JObject.Parse(res);
            if (!string.IsNullOrEmpty((string)jObject["error"]))
            {
                result.ErrorMessage = (string)jObject["error"];
                result.HasError = true;
            }
            else
            {
                result = JsonConvert.DeserializeObject<ResFileInfo>(res);
            }

            return result;
        }

        private async System.Threading.Tasks.Task<string> GetFileInfoByFileTagAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Reads the about information with the same error-or-deserialize steps. On success the
        /// whole result comes from the body.
        /// </summary>
        public ResAboutInfo GetAboutInformation(string Token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            ResAboutInfo result = new ResAboutInfo();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/getaboutinfo");
            string res = GetAboutInfoAsync(bldr).GetAwaiter().GetResult();
            var jObject = JObject.Parse(res);
            if (!string.IsNullOrEmpty((string)jObject["error"]))
            {
                result.ErrorMessage = (string)jObject["error"];
                result.HasError = true;
            }
            else
            {
                result = JsonConvert.DeserializeObject<ResAboutInfo>(res);              
            }

            return result;
        }

        private async System.Threading.Tasks.Task<string> GetAboutInfoAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Reads the download directory information. An error object sets only ErrorMessage and
        /// HasError, and any other body replaces the result.
        /// </summary>
        public DownloadDirectoryInfo GetDownloadDirectoryInfo(string Token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            DownloadDirectoryInfo result = new DownloadDirectoryInfo();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/getdownloaddirinfo");
            string res = GetDownloadDirInfoAsync(bldr).GetAwaiter().GetResult();
            var jObject = JObject.Parse(res);
            if (!string.IsNullOrEmpty((string)jObject["error"]))
            {
                result.ErrorMessage = (string)jObject["error"];
                result.HasError = true;
            }
            else
            {
                result = JsonConvert.DeserializeObject<DownloadDirectoryInfo>(res);
            }

            return result;
        }

        private async System.Threading.Tasks.Task<string> GetDownloadDirInfoAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Changes the download directory through a GET. The collection is empty, so s starts empty
        /// and the query is only the escaped path with a leading &amp;. For C:\data it becomes
        /// &amp;DownloadDirectoryPath=C%3A%5Cdata. The reply is read as a DownloadDirectoryInfo
        /// through the same fetch helper as the getter.
        /// </summary>
        public DownloadDirectoryInfo SetDownloadDirectoryPath(string DirectoryPath, string Token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            DownloadDirectoryInfo result = new DownloadDirectoryInfo();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/changedownloaddirpath");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            string s = vars.ToString();
            s += "&DownloadDirectoryPath=" + Uri.EscapeDataString(DirectoryPath);
            bldr.Query = s;
            string res = GetDownloadDirInfoAsync(bldr).GetAwaiter().GetResult();
            var jObject = JObject.Parse(res);
            if (!string.IsNullOrEmpty((string)jObject["error"]))
            {
                result.ErrorMessage = (string)jObject["error"];
                result.HasError = true;
            }
            else
            {
                result = JsonConvert.DeserializeObject<DownloadDirectoryInfo>(res);
            }

            return result;
        }

        /// <summary>
        /// Requests sharing for the directory of the job with this JobID. It reads back either an
        /// error or the DirectorySharingInfo.
        /// </summary>
        public DirectorySharingInfo ShareDirectory(string JobID, string Token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            DirectorySharingInfo result = new DirectorySharingInfo();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/sharedirectory");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["JobID"] = JobID;
            string s = vars.ToString();
            bldr.Query = s;
            string res = GetSharedDirectoryAsync(bldr).GetAwaiter().GetResult();
            var jObject = JObject.Parse(res);
            if (!string.IsNullOrEmpty((string)jObject["error"]))
            {
                result.ErrorMessage = (string)jObject["error"];
                result.HasError = true;
            }
            else
            {
                result = JsonConvert.DeserializeObject<DirectorySharingInfo>(res);
            }

            return result;
        }

        private async System.Threading.Tasks.Task<string> GetSharedDirectoryAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Activates a vault. As with the other status calls, only an error on the first array
        /// element is reported, and a success returns the fresh status.
        /// </summary>
        public ResStatus ActivateStorageVault(string VaultUID, string Token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            ResStatus response = new ResStatus();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/activate");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["VaultID"] = VaultUID;
            string s = vars.ToString();
            bldr.Query = s;
            string res = GetActivateStorageVaultAsync(bldr).GetAwaiter().GetResult();
            JArray array = JArray.Parse(res);
            if (array.Count > 0)
            {
                if (!string.IsNullOrEmpty((string)array[0]["error"]))
                {
                    response.Msg = (string)array[0]["error"];
                    response.HasError = true;
                }
            }
            return response;
        }

        private async System.Threading.Tasks.Task<string> GetActivateStorageVaultAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Deactivates a vault, with the same reply handling as ActivateStorageVault.
        /// </summary>
        public ResStatus DeactivateStorageVault(string VaultUID, string Token)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            ResStatus response = new ResStatus();
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/deactivate");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["VaultID"] = VaultUID;
            string s = vars.ToString();
            bldr.Query = s;
            string res = GetDeactivateStorageVaultAsync(bldr).GetAwaiter().GetResult();
            JArray array = JArray.Parse(res);
            if (array.Count > 0)
            {
                if (!string.IsNullOrEmpty((string)array[0]["error"]))
                {
                    response.Msg = (string)array[0]["error"];
                    response.HasError = true;
                }
            }
            return response;
        }

        private async System.Threading.Tasks.Task<string> GetDeactivateStorageVaultAsync(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }
        /// <summary>
        /// The export is requested on exportClient, whose timeout is 15 minutes.
        /// </summary>
        public ResFileInfo ExportFileList(string VaultUID, string FileUID, int FileFilter, string VaultRelPath, string Token)
        {
            // The token is set on exportClient, whose headers are separate from client's. This
            // call therefore does not change the token the shared client sends, and the shared
            // client's token does not reach this request.
            exportClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            ResFileInfo result = new ResFileInfo();
            // The URL is built from client.BaseAddress because exportClient has no base address of
            // its own, and it is given this absolute URI.
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/exportfilelist");
            NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);
            vars["VaultID"] = VaultUID;
            vars["FileID"] = FileUID;
            vars["FileFilter"] = FileFilter.ToString();
            vars["VaultRelPath"] = VaultRelPath;
            string s = vars.ToString();
            bldr.Query = s;
            string res = GetExportFileListAsync(bldr).GetAwaiter().GetResult();
            var jObject = JObject.Parse(res);
            if (!string.IsNullOrEmpty((string)jObject["error"]))
            {
                result.ErrorMessage = (string)jObject["error"];
                result.HasError = true;
            }
            else
            {
                result = JsonConvert.DeserializeObject<ResFileInfo>(res);
            }

            return result;
        }

        /// <summary>
        /// Because exportClient has the longer timeout, the blocking wait in ExportFileList can
        /// hold the calling thread for that long.
        /// </summary>
        private async System.Threading.Tasks.Task<string> GetExportFileListAsync(UriBuilder uri)
        {
            string responseBody = await exportClient.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }

        /// <summary>
        /// Streams the exported file list to the browser as Export_FileList.csv, in pieces of up to
        /// 262144 bytes. Unlike StartDirectFileDownload it sends no Content-Length or Size, and the
        /// loop stops on the service's status rather than on a byte count. A 206 PartialContent
        /// reply means more pieces follow, and a 200 OK marks the last piece. Any other status,
        /// other 2xx codes included, ends the transfer.
        /// </summary>
        public string StartExportFileListDownload(string FileUID, long FileSize, string Token)
        {
            string error = string.Empty;
            long ReceivedByteCount = 0;
            bool httpHeaderSent = false;
            string fileName = "Export_FileList.csv";

            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
            UriBuilder bldr = new UriBuilder(client.BaseAddress + "/exportfilelistcontent");
            try
            {
                // Holds the status of the latest reply, which decides after the loop whether the
                // export finished. It starts as a value that never counts as finished.
                HttpStatusCode statusCode = HttpStatusCode.InternalServerError;
                // There is no size condition here, so only a disconnect, a 200 or another status
                // stops the loop.
                while (HttpContext.Current.Response.IsClientConnected)
                {
                    NameValueCollection vars = HttpUtility.ParseQueryString(bldr.Query);                    
                    vars["FileID"] = FileUID;
                    vars["Offset"] = ReceivedByteCount.ToString();
                    vars["Length"] = 262144L.ToString();
                    bldr.Query = vars.ToString();
                    HttpResponseMessage httpResponse = GetStartExportFileListDownloadAsync(bldr).GetAwaiter().GetResult();
                    statusCode = httpResponse.StatusCode;
                    if ((httpResponse.StatusCode == HttpStatusCode.OK)
                        || (httpResponse.StatusCode == HttpStatusCode.PartialContent))
                    {
                        if (!httpHeaderSent)
                        {
                            var contentDispositionHeaderValue = new ContentDispositionHeaderValue("attachment")
                            {
                                FileName = HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8),
                                FileNameStar = fileName
                            };
                            HttpContext.Current.Response.Buffer = false;
                            HttpContext.Current.Response.BufferOutput = false;
                            HttpContext.Current.Response.ContentType = MimeMapping.GetMimeMapping(fileName);
                            HttpContext.Current.Response.AppendHeader("Content-Disposition", contentDispositionHeaderValue.ToString());
                            // Headers are not flushed on their own here; they go out with the
                            // first piece at the Flush below.
                            httpHeaderSent = true;
                        }
                        Byte[] readBuffer = httpResponse.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                        HttpContext.Current.Response.OutputStream.Write(readBuffer, 0, readBuffer.Count());
                        HttpContext.Current.Response.Flush();
                        // Example: replies of 206 with 262144 bytes, 206 with 262144 bytes, then
                        // 200 with the rest. Offset goes 0, 262144, 524288, and the loop breaks on
                        // the 200 before counting its bytes.
                        if (httpResponse.StatusCode == HttpStatusCode.OK)
                        {
                            //// download finished
                            break;
                        }
                        ReceivedByteCount += readBuffer.Length;
                    }
                    else
                    {
                        // If this happens before the first piece, the reason phrase is returned.
                        // Once headers are out, it is cleared below.
                        error = httpResponse.ReasonPhrase;
                        break;
                    }
                }
                if (httpHeaderSent)
                {
                    // Only a final 200 counts as complete. A stop on another status or on a
                    // browser disconnect leaves a partial file, so the response is closed instead
                    // of ended.
                    if (statusCode == HttpStatusCode.OK)
                    {
                        HttpContext.Current.Response.End();
                    }
                    else
                    {
                        HttpContext.Current.Response.Close();

                        // When the browser has gone, the service is told to cancel the export of
                        // this FileID. A new builder is used, so the download query is not carried
                        // over. The cancel GET throws HttpRequestException on an error status.
                        if (!HttpContext.Current.Response.IsClientConnected)
                        {
                            //NotifyCYTERIA Aboult client cancel
                            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
                            bldr = new UriBuilder(client.BaseAddress + "/cancelexportfilelist");
                            NameValueCollection cancelVars = HttpUtility.ParseQueryString(bldr.Query);
                            cancelVars["FileID"] = FileUID;
                            bldr.Query = cancelVars.ToString(); 
                            GetCancelExportFileListRequest(bldr).GetAwaiter().GetResult();
                        }
                    }
                    // Once headers have been sent the method returns an empty string, even if the
                    // loop stopped on an error status.
                    error = string.Empty;
                }                
            }
            catch (Exception)
            {
                // After headers are out the exception is not rethrown. The response is closed, the
                // cancel is sent if the browser is gone, and the method returns error as it stood.
                // Before headers, the exception goes to the caller unchanged.
                if (httpHeaderSent)
                {
                    HttpContext.Current.Response.Close();

                    if (!HttpContext.Current.Response.IsClientConnected)
                    {
                        //NotifyCYTERIA Aboult client cancel
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", Token);
                        bldr = new UriBuilder(client.BaseAddress + "/cancelexportfilelist");
                        NameValueCollection cancelVars = HttpUtility.ParseQueryString(bldr.Query);
                        cancelVars["FileID"] = FileUID;
                        bldr.Query = cancelVars.ToString();
                        GetCancelExportFileListRequest(bldr).GetAwaiter().GetResult();
                    }
                }
                else
                {
                    throw;
                }
            }
            return error;
        }

        /// <summary>
        /// Returns the reply whatever its status; the loop decides by the status code.
        /// </summary>
        private async System.Threading.Tasks.Task<HttpResponseMessage> GetStartExportFileListDownloadAsync(UriBuilder uri)
        {
            HttpResponseMessage responseMessage = await client.GetAsync(uri.Uri).ConfigureAwait(false);
            return responseMessage;
        }

        /// <summary>
        /// Only the outcome matters to its callers. GetStringAsync throws on a failing status, and
        /// the returned body is not used.
        /// </summary>
        private async System.Threading.Tasks.Task<string> GetCancelExportFileListRequest(UriBuilder uri)
        {
            string responseBody = await client.GetStringAsync(uri.Uri).ConfigureAwait(false);
            return responseBody;
        }
    }
}
