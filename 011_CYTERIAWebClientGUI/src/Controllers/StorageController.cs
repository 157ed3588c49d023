/*
 * Serves the storage-vault pages of the web client: it lists vaults, toggles their activation,
 * browses and searches vault contents one page at a time, shows version history, copies selected
 * files into a download directory as jobs, reports job notifications, and streams copied folders
 * back as zip archives. Each action passes the session token to StorageManager or UserManager and
 * turns an error reported in the result, or a thrown exception, into the shared "Error" view built
 * from CError. Session state links the actions: "Token" is read when the controller is built,
 * "searchOption" is written by DataBrowser and Search, and the keys "hasError", "ErrorActionName"
 * and "ErrorText" are set by Download and DirectDownload when a file transfer fails and are later
 * read and cleared by CheckCopyJobStatus.
 */
using CYTERIAWebClientGUI.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using CYTERIAWeb.RESTGateway;
using System.Linq;
using Ionic.Zip;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Text;
using System.Security.AccessControl;
using System.Runtime.InteropServices;
using FileStructure = CYTERIAWebClientGUI.Models.FileStructure;
using NotificationInfo = CYTERIAWebClientGUI.Models.NotificationInfo;
using StorageVaults = CYTERIAWebClientGUI.Models.StorageVaults;

namespace CYTERIAWebClientGUI.Controllers
{
    /// <summary>
    /// Each instance captures the session token once in its constructor and passes it to every
    /// backend call. Paging size and copy timeout are fixed there too, not read per request.
    /// </summary>
    public class StorageController : Controller
    {
        /// <summary>
        /// Static, so one HttpClient instance is shared by all controller instances and requests.
        /// </summary>
        private static HttpClient Client { get; } = new HttpClient();
        internal StorageManager StorageManager { get; set; }
        internal UserManager UserManager { get; set; }
        internal string token { get; set; }
        internal int CopyJobTimeout { get; set; }

        internal ulong EntriesPerPage { get; set; }

        public StorageController()
        {
            StorageManager = new StorageManager();
            UserManager = new UserManager();
            // Reads the token from the current HTTP session when the controller is built, so this
            // depends on HttpContext.Current being available at construction. If the session has
            // no "Token" entry, token is null and that null is what every backend call receives.
            token = (string)(System.Web.HttpContext.Current.Session["Token"]);
            // Page size used by DataBrowser and both Search overloads, both for the backend
            // request and for the paging arithmetic done afterwards.
            EntriesPerPage = 100;
            // Passed unchanged to StorageManager.CopyFiles as its timeout argument; the unit is
            // whatever CopyFiles expects.
            CopyJobTimeout = 10;
        }

        [AuthorizeUser(Roles = "admin,web")]
        [HttpGet]
        public ActionResult Index()
        {
            try
            {
                StorageVaults model = new StorageVaults();
                model = StorageManager.GetStorageVaults(token);
                // A non-empty ErrorMessage on the returned model is how GetStorageVaults reports
                // failure. In that case the vault list is not shown.
                if (!string.IsNullOrEmpty(model.ErrorMessage))
                {
                    return View("Error", new CError(new Exception(model.ErrorMessage), "Storage", "Index"));
                }
                return View(model.stvList);
            }
            catch (Exception ex)
            {
                return View("Error", new CError(ex, "Storage", "Index"));
            }
            
        }

        /// <summary>
        /// Admin-only. After a successful activation it redirects to Detail so the page shows the
        /// vault's refreshed state; a failure reported in ResultStatus becomes the Error view.
        /// </summary>
        [AuthorizeUser(Roles = "admin")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Activate(string vaultUID)
        {
            try
            {
                ResultStatus result = StorageManager.ActivateStorageVault(vaultUID, token);
                if (!result.HasError)
                {
                    return RedirectToAction("Detail", new { vaultUID = vaultUID });
                }
                return View("Error", new CError(new Exception(result.Message), "Storage", "Index"));
            }
            catch (Exception ex)
            {
                return View("Error", new CError(ex, "Storage", "Index"));
            }
        }

        /// <summary>
        /// Mirrors Activate but calls DeactivateStorageVault; both share the same success redirect
        /// and the same error handling.
        /// </summary>
        [AuthorizeUser(Roles = "admin")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Deactivate(string vaultUID)
        {
            try
            {
                ResultStatus result = StorageManager.DeactivateStorageVault(vaultUID, token);
                if (!result.HasError)
                {
                    return RedirectToAction("Detail", new { vaultUID = vaultUID });
                }
                return View("Error", new CError(new Exception(result.Message), "Storage", "Index"));
            }
            catch (Exception ex)
            {
                return View("Error", new CError(ex, "Storage", "Index"));
            }
        }

        [AuthorizeUser(Roles = "admin,web")]
        [HttpGet]
        public ActionResult Detail(string vaultUID)
        {
            try
            {
                StorageVaultDetailModel model = new StorageVaultDetailModel();
                // The vault detail is fetched first. The associated users are requested only if
                // that call succeeds, and they are attached to the same model before it is
                // rendered.
                model = StorageManager.GetStorageVaultDetail(vaultUID, token);
                if (model.HasError)
                {
                    return View("Error", new CError(new Exception(model.Message), "Storage", "Index"));
                }

                ResultUserInformationList result = StorageManager.GetAssociatedUsers(vaultUID, token);
                if (result.HasError)
                {
                    return View("Error", new CError(new Exception(result.Message), "Storage", "Index"));
                }
                model.Users = result.UserList;
                return View(model);
            }
            catch (Exception ex)
            {
                return View("Error", new CError(ex, "Storage", "Index"));
            }
        }

        [AuthorizeUser(Roles = "admin,web")]
        public ActionResult DataBrowser(string vaultId, string currentId, string startIndex)
        {

            try
            {
                // Defaults the remembered search option to "2" only when nothing is stored yet. A
                // value set earlier by Search is left as it is, so the search box keeps the user's
                // last choice.
                if (System.Web.HttpContext.Current.Session["searchOption"] == null)
                    System.Web.HttpContext.Current.Session["searchOption"] = "2";


                // Convert.ToUInt64 returns 0 for a null startIndex, so the first request can leave
                // it out. A non-numeric value throws FormatException, which the catch below turns
                // into the Error view.
                FileStructure result = StorageManager.GetFileStructure(vaultId, currentId, token, Convert.ToUInt64(startIndex), EntriesPerPage);
                if (string.IsNullOrEmpty(result.ErrorMessage))
                {
                    // Paging fields are filled in only when the folder has entries; an empty
                    // folder keeps the model's defaults for those flags and indexes.
                    if (result.FileStrList.Count > 0)
                    {
                        // Worked example with 100 entries per page and TotalEntries 250: for
                        // NextIndex 100, next is on (100 < 250), previous is off (100 is not >
                        // 100), FirstIndex is 1 and LastIndex is 100. For NextIndex 200, both are
                        // on and the range is 101 to 200.
                        if (result.NextIndex < result.TotalEntries)
                            result.HasNextEntries = true;
                        if (result.NextIndex > EntriesPerPage)
                            result.HasPreviousEntries = true;

                        result.NoOfEntriesPerPage = EntriesPerPage;
                        result.FirstIndex = result.NextIndex - EntriesPerPage + 1;
                        // When NextIndex runs past the total, the last index is counted from the
                        // entries actually returned. For example, NextIndex 300, TotalEntries 250
                        // and 50 entries give FirstIndex 201 and LastIndex 201 + 50 - 1 = 250.
                        result.LastIndex = result.NextIndex > result.TotalEntries ? result.FirstIndex + Convert.ToUInt64(result.FileStrList.Count) - 1 : result.NextIndex;
                        if (result.HasPreviousEntries)
                            result.IsFirstBtnEnable = true;

                        if (result.HasNextEntries)
                            result.IsLastBtnEnable = true;
                    }
                    
                    return View(result);
                }
                return View("Error", new CError(new Exception(result.ErrorMessage), "Storage", "Index"));

            }
            catch (Exception ex)
            {
                return View("Error", new CError(ex, "Storage", "Index"));
            }
        }

        /// <summary>
        /// The GET and POST Search overloads run the same steps. The GET one also takes
        /// isGetRequest, which does not change the steps it runs.
        /// </summary>
        [AuthorizeUser(Roles = "admin,web")]
        [HttpGet]
        public ActionResult Search(string searchKey, string vault_ID, string vault_Name, string parent_ID, string selectedSearchOption, string startIndex, string requestUrl, bool isGetRequest = true)
        {
            try
            {
                // Option "1" replaces whatever parent_ID was posted with "0" before the backend
                // search is called.
                if (string.Equals(selectedSearchOption, "1"))
                    parent_ID = "0";

                // Stored so DataBrowser offers the same option the next time it is shown.
                System.Web.HttpContext.Current.Session["searchOption"] = selectedSearchOption;

                FileStructure model = StorageManager.SearchEntries(vault_ID, parent_ID, searchKey, selectedSearchOption, Convert.ToUInt64(startIndex), EntriesPerPage, token);
                if (!string.IsNullOrEmpty(model.ErrorMessage))
                {
                    return View("Error", new CError(new Exception(model.ErrorMessage), "Storage", "Index"));
                }

                // The ViewBag values let the SearchResult view rebuild the search form and the
                // paging links, and link back through requestUrl.
                ViewBag.StorageVaultName = vault_Name;
                ViewBag.StorageVaultID = vault_ID;
                ViewBag.SearchTerm = searchKey;
                ViewBag.ParentID = parent_ID;
                ViewBag.SearchType = selectedSearchOption;
                ViewBag.ReturnUrl = requestUrl;

                // Same paging arithmetic as DataBrowser, but it runs even when no entries are
                // found, so an empty result still gets FirstIndex and LastIndex computed from
                // NextIndex.
                if (model.NextIndex < model.TotalEntries)
                    model.HasNextEntries = true;
                if (model.NextIndex > EntriesPerPage)
                    model.HasPreviousEntries = true;

                model.NoOfEntriesPerPage = EntriesPerPage;
                model.FirstIndex = model.NextIndex - EntriesPerPage + 1;
                model.LastIndex = model.NextIndex > model.TotalEntries ? model.FirstIndex + Convert.ToUInt64(model.FileStrList.Count) - 1 : model.NextIndex;
                if (model.HasPreviousEntries)
                    model.IsFirstBtnEnable = true;

                if (model.HasNextEntries)
                    model.IsLastBtnEnable = true;




                return View("SearchResult", model);
            }
            catch (Exception ex)
            {
                return View("Error", new CError(ex, "Storage", "Index"));
            }
        }

        [AuthorizeUser(Roles = "admin,web")]
        [HttpPost]
        public ActionResult Search(string searchKey, string vault_ID, string vault_Name, string parent_ID, string selectedSearchOption, string startIndex, string requestUrl)
        {
            try
            {
                // Same option handling as the GET overload: option "1" resets the parent to "0"
                // and the choice is saved in session.
                if (string.Equals(selectedSearchOption, "1"))
                    parent_ID = "0";

                System.Web.HttpContext.Current.Session["searchOption"] = selectedSearchOption;

                FileStructure model = StorageManager.SearchEntries(vault_ID, parent_ID, searchKey, selectedSearchOption, Convert.ToUInt64(startIndex), EntriesPerPage, token);
                if (!string.IsNullOrEmpty(model.ErrorMessage))
                {
                    return View("Error", new CError(new Exception(model.ErrorMessage), "Storage", "Index"));
                }

                ViewBag.StorageVaultName = vault_Name;
                ViewBag.StorageVaultID = vault_ID;
                ViewBag.SearchTerm = searchKey;
                ViewBag.ParentID = parent_ID;
                ViewBag.SearchType = selectedSearchOption;
                ViewBag.ReturnUrl = requestUrl;


                // Paging is computed exactly as in the GET overload; a change to one should be
                // copied to the other.
                if (model.NextIndex < model.TotalEntries)
                    model.HasNextEntries = true;
                if (model.NextIndex > EntriesPerPage)
                    model.HasPreviousEntries = true;

                model.NoOfEntriesPerPage = EntriesPerPage;
                model.FirstIndex = model.NextIndex - EntriesPerPage + 1;
                model.LastIndex = model.NextIndex > model.TotalEntries ? model.FirstIndex + Convert.ToUInt64(model.FileStrList.Count) - 1 : model.NextIndex;
                if (model.HasPreviousEntries)
                    model.IsFirstBtnEnable = true;

                if (model.HasNextEntries)
                    model.IsLastBtnEnable = true;

                return View("SearchResult", model);
            }
            catch (Exception ex)
            {
                return View("Error", new CError(ex, "Storage", "Index"));
            }
        }

        [AuthorizeUser(Roles = "admin,web")]
        public ActionResult VersionHistory(string vaultId, string parentId, string fileID)
        {
            try
            {
                // The backend result is passed to the view as it is. The only check is a non-empty
                // ErrorMessage, which sends the user to the Error view.
                FileVersionHistory model = StorageManager.GetVersionHistory(vaultId, parentId, fileID, token);
                if (!string.IsNullOrEmpty(model.ErrorMessage))
                {
                    return View("Error", new CError(new Exception(model.ErrorMessage), "Storage", "Index"));
                }
                return View(model);
            }
            catch (Exception ex)
            {
                return View("Error", new CError(ex, "Storage", "Index"));
            }
        }
        [AuthorizeUser(Roles = "admin,web")]
        [HttpPost]
        public ActionResult CopySelectedFiles(string selectedFileList, string vaultID, string currentURL)
        {
            try
            {
                // The Referer path tells the action which page sent the request: a referrer
                // containing "versionhistory" means the selection holds file versions, so
                // CopyFiles is told to copy versions. If there is no Referer header, UrlReferrer
                // is null and the resulting exception ends in the catch below.
                string requestURL = HttpContext.Request.UrlReferrer.AbsolutePath;
                bool copyFileVersion = requestURL.ToLower().Contains("versionhistory");
                DownloadDirectoryInformation resDownloadDirInfo = StorageManager.GetDownloadDirectoryInformation(token);
                // Copying goes ahead only when the download directory is known and neither the
                // call itself nor the disk check reported an error.
                if (!string.IsNullOrEmpty(resDownloadDirInfo.DirectoryPath) && !resDownloadDirInfo.HasError && string.IsNullOrEmpty(resDownloadDirInfo.DiskInfoError))
                {
                    // Each copy job gets its own GUID-named subfolder under the download
                    // directory, so several jobs can copy into it without their files mixing.
                    Guid jobGUID = Guid.NewGuid();
                    string jobDestinationPath = Path.Combine(resDownloadDirInfo.DirectoryPath, jobGUID.ToString());
                    ResultCopyOperation result = StorageManager.CopyFiles(selectedFileList, vaultID, copyFileVersion, jobDestinationPath, CopyJobTimeout, token);
                    // A null Message means CopyFiles reported no error. If its timeout was
                    // reached, only a JSON object with an empty hasError is returned and no status
                    // partial; otherwise a success message is filled in for the partial.
                    if (result.Message == null)
                    {
                        if (result.IsTimeoutOccured)
                        {
                            ViewBag.URL = currentURL;
                            return Json( new { hasError = "" }, JsonRequestBehavior.AllowGet);
                        }
                        else
                            result.Message = "Copy job completed successfully.";
                    }
                    ViewBag.URL = currentURL;
                    // Both the error message and the success message are shown through the same
                    // _CopyOperationStatus partial.
                    return PartialView("_CopyOperationStatus", result);
                }
                return PartialView("Error", new CError(new Exception("Download path is not accessible. Please check directory settings."), "Storage", "Index"));
            }
            catch (Exception ex)
            {
                return PartialView("Error", new CError(ex, "Storage", "Index"));
            }
        }


        [AuthorizeUser(Roles = "admin,web")]
        [HttpGet]
        public ActionResult CheckCopyJobStatus()
        {
            try
            {
                NotificationsInformation model = new NotificationsInformation();
                List<NotificationInfo> resList = StorageManager.CheckCopyJobStatus(token);
                // A job counts as new if it was updated within the last five seconds by the
                // server's local clock. For example, a job updated at 12:00:03 is new when checked
                // at 12:00:07 but not at 12:00:09.
                bool hasNewNotification = resList.Any(x => x.LastUpdatedTime > DateTime.Now.AddSeconds(-5));
                model.Notifications = resList;
                model.HasNewNotification = hasNewNotification;
                // The notification list is rendered to an HTML string on the server, so a script
                // can insert the markup returned in the JSON.
                string notificationHtml = RenderPartialToString(this, "_Notifications", model, ViewData, TempData);
                bool hasError = false;
                string errorResult = string.Empty;
                // These session keys are set by Download or DirectDownload when a transfer fails
                // after it has started and no error page can be shown anymore. Here the error is
                // rendered once and the keys are removed, so the same failure is not reported
                // again on the next call.
                if (System.Web.HttpContext.Current.Session["hasError"] != null)
                {
                    if ((bool)System.Web.HttpContext.Current.Session["hasError"])
                    {
                        hasError = true;
                        string errorActionName = (string)System.Web.HttpContext.Current.Session["ErrorActionName"];
                        string errorText = (string)System.Web.HttpContext.Current.Session["ErrorText"];
                        CError error = new CError(new Exception(errorText), "Storage", "Index");
                        // The heading names the file or archive whose download failed, which was
                        // stored under ErrorActionName.
                        error.ErrorHeadingText = "Error occured while downloading " + errorActionName;
                        errorResult = RenderPartialToString(this, "Error", error, ViewData, TempData);
                        System.Web.HttpContext.Current.Session.Remove("hasError");
                        System.Web.HttpContext.Current.Session.Remove("ErrorActionName");
                        System.Web.HttpContext.Current.Session.Remove("ErrorText");
                    }
                }
                return Json(new { Notification = notificationHtml, hasError = hasError, errorResult = errorResult }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return View("Error", new CError(ex, "Storage", "Index"));
            }
        }


        [AuthorizeUser(Roles = "admin,web")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult RemoveJob(string JobID)
        {
            try
            {
                ResultRemoveJob result = StorageManager.RemoveJob(JobID, token);
                // A non-empty Message means the backend reported a failure. Otherwise the JSON
                // carries only whether the job was removed.
                if (!string.IsNullOrEmpty(result.Message))
                {
                    return View("Error", new CError(new Exception(result.Message), "Storage", "Index"));
                }
                return Json(new { result = result.IsSuccessfullyRemoved }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return View("Error", new CError(ex, "Storage", "Index"));
            }
        }

        [AuthorizeUser(Roles = "admin,web")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult RestartJob(string JobID, bool isAjaxRequest = false)
        {
            // No try/catch here, so an exception from RestartCopyJob leaves the action unhandled.
            // The isAjaxRequest flag picks a JSON reply over a redirect to Index.
            ResultCopyOperation result = StorageManager.RestartCopyJob(JobID, token);
            if (isAjaxRequest)
            {
                return Json(new EmptyResult(), JsonRequestBehavior.AllowGet);
            }
            return RedirectToAction("Index");
        }

        [AuthorizeUser(Roles = "admin,web")]
        [HttpPost]
        public ActionResult ClearCache()
        {
            // This always answers with an empty hasError, and an exception from ClearCache is not
            // caught here.
            StorageManager.ClearCache(token);
            return Json(new { hasError = "" }, JsonRequestBehavior.AllowGet);
        }


        [AuthorizeUser(Roles = "admin")]
        [HttpGet]
        public ActionResult AssignStvVault(string SID)
        {
            try
            {
                // Loads every vault together with whether the user identified by SID is assigned
                // to it, and renders the assignment partial that lives under the User views.
                SelectiveStorageVaultInformationModel result = StorageManager.GetSelectiveStorageVaults(SID, token);
                if (result.HasError)
                {
                    return PartialView("Error", new CError(new Exception(result.Message), "User", "Index"));
                }
                return PartialView("../User/_AssignStorageVault", result);
            }
            catch (Exception ex)
            {
                return PartialView("Error", new CError(ex, "User", "Index"));
            }
        }

        /// <summary>
        /// Compares the posted selection with the current assignments from the backend and sends
        /// only the differences. For example, if A is assigned and B is not, and the form posts A
        /// cleared and B checked, B's permission is added and A's is removed.
        /// </summary>
        [AuthorizeUser(Roles = "admin")]
        public ActionResult AssignStvVault(SelectiveStorageVaultInformationModel newInfo)
        {
            try
            {
                SelectiveStorageVaultInformationModel result = StorageManager.GetSelectiveStorageVaults(newInfo.SID, token);
                // Newly checked vaults that are not yet assigned get a permission added with an
                // empty path. Vaults that are already assigned are skipped, so posting the same
                // form twice adds nothing.
                List<SelectiveStorageVaultInformation> newVaultList = newInfo.VaultList.Where(m => m.Selected).ToList();
                foreach (SelectiveStorageVaultInformation item in newVaultList)
                {
                    SelectiveStorageVaultInformation currentVault = result.VaultList.FirstOrDefault(stv => stv.Vault.Id == item.Vault.Id);

                    if (currentVault != null)
                    {
                        if (!currentVault.Selected)
                        {
                            UserStorageVaultPermission perm = new UserStorageVaultPermission();
                            perm.SID = newInfo.SID;
                            perm.VaultUID = item.Vault.Id;
                            perm.Path = "";
                            ResultStatus result1 = UserManager.AddUserPermission(perm, token);
                            // The loop stops at the first failure. Changes already sent to the
                            // backend in this request are not rolled back.
                            if (result1.HasError)
                            {
                                return View("Error", new CError(new Exception(result1.Message), "User", "Index"));
                            }
                        }
                    }
                    else
                    {
                        // A posted vault ID that the backend's current list does not contain ends
                        // the request with an error instead of being ignored.
                        return View("Error", new CError(new Exception("Something goes wrong."), "User", "Index"));
                    }
                }

                // Second pass: cleared checkboxes remove the permission only if the backend still
                // shows the vault as assigned.
                List<SelectiveStorageVaultInformation> oldVaultList = newInfo.VaultList.Where(m => !m.Selected).ToList();
                foreach (SelectiveStorageVaultInformation item in oldVaultList)
                {
                    SelectiveStorageVaultInformation currentVault = result.VaultList.FirstOrDefault(stv => stv.Vault.Id == item.Vault.Id);

                    if (currentVault != null)
                    {
                        if (currentVault.Selected)
                        {
                            ResultStatus result1 = UserManager.RemoveUserPermission(newInfo.SID, item.Vault.Id, token);
                            if (result1.HasError)
                            {
                                return View("Error", new CError(new Exception(result1.Message), "User", "Index"));
                            }
                        }
                    }
                    else
                    {
                        return View("Error", new CError(new Exception("Something goes wrong."), "User", "Index"));
                    }
                }

                // On success, control goes to the user's detail page in UserController, not back
                // to a storage page.
                return RedirectToAction("Detail", "User", new { SID = newInfo.SID });
            }
            catch (Exception ex)
            {
                return PartialView("Error", new CError(ex, "User", "Index"));
            }
        }

        [AuthorizeUser(Roles = "admin,web")]
        public ActionResult Download(string SourcePath, string JobID)
        {

            System.Web.HttpContext context = System.Web.HttpContext.Current;
            // Clears anything already buffered, so only the zip bytes reach the client.
            context.Response.Clear();
            bool downloadStarted = false;
            // The archive is named after the last segment of the source folder; for a source of
            // "D:\dl\abc" the client receives "abc.zip".
            string dirName = new DirectoryInfo(SourcePath).Name;
            string Zipfilename = dirName + ".zip";
            try
            {
                DownloadDirectoryInformation resDownloadDirInfo = StorageManager.GetDownloadDirectoryInformation(token);
                // Before any file is read, the requested folder must lie inside the configured
                // download directory and must exist; anything else gets the RestartJob error page
                // for this job.
                if (IsInsideDirectory(SourcePath, resDownloadDirInfo.DirectoryPath) && System.IO.Directory.Exists(SourcePath))
                {
                    
                    var directoryFiles = System.IO.Directory.EnumerateFiles(SourcePath, "*", System.IO.SearchOption.AllDirectories);

                    using (Ionic.Zip.ZipFile zipfile = new Ionic.Zip.ZipFile())
                    {
                        // UTF-8 entry names are written only when a name cannot be stored in the
                        // default encoding, and Zip64 extensions only when the archive grows past
                        // the classic zip limits.
                        zipfile.AlternateEncoding = System.Text.Encoding.UTF8;
                        zipfile.AlternateEncodingUsage = ZipOption.AsNecessary;

                        zipfile.UseZip64WhenSaving = Zip64Option.AsNecessary;
                         
                        foreach (string filename in directoryFiles)
                        {
                            // Each file's path relative to SourcePath decides its folder inside
                            // the archive. For example, "D:\dl\abc\sub\a.txt" becomes "sub\a.txt"
                            // and is stored under "sub", while "D:\dl\abc\a.txt" has an empty
                            // directory name and goes to the archive root.
                            var indexOfBasePath = filename.IndexOf(SourcePath);

                            if (indexOfBasePath != -1)
                            {
                                string pathTarget = filename.Substring(indexOfBasePath + SourcePath.Length).TrimStart('\\');
                                var fileDirectory = Path.GetDirectoryName(pathTarget);
                                zipfile.AddFile(filename, fileDirectory);
                            }
                        }
                        context.Response.ContentType = "application/zip";
                        context.Response.AddHeader("content-disposition", "filename=" + Zipfilename);
                        // Turning buffering off sends the zip to the client as it is written,
                        // instead of holding the whole archive in server memory first.
                        context.Response.Buffer = false;
                        context.Response.BufferOutput = false;
                        // Set just before streaming begins. From here on the headers may already
                        // be sent, so the catch below cannot show an error page and records the
                        // failure in session instead.
                        downloadStarted = true;
                        // send the entire	ZIP to the client
                        zipfile.Save(context.Response.OutputStream);
                    }
                    // In ASP.NET, Response.End ends the request by raising ThreadAbortException;
                    // the catch below rethrows it so it is not turned into an error.
                    context.Response.End();
                    return Redirect(Request.UrlReferrer.PathAndQuery);
                }
                return View("Error", new CError(new Exception("Download directory is not accessible to the web service."), "Storage", "RestartJob", "Restart Job", new { JobID = JobID }));
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // After streaming has begun, the error goes to the session for CheckCopyJobStatus
                // to report, and the connection is closed so the client does not treat a cut-off
                // archive as finished.
                if (downloadStarted)
                {
                    System.Web.HttpContext.Current.Session["hasError"] = true;
                    System.Web.HttpContext.Current.Session["ErrorActionName"] = Zipfilename;
                    System.Web.HttpContext.Current.Session["ErrorText"] = ex.Message;

                    context.Response.Close();
                }
                return View("Error", new CError(ex, "Storage", "Index"));
            }
        }

        /// <summary>
        /// Normalizes both paths with GetFullPath and compares them case-insensitively. The base
        /// always ends with exactly one separator, so for base "D:\dl" the path "D:\dl\job" passes,
        /// "D:\dl2\job" fails, and "D:\dl\..\etc" fails because it resolves to "D:\etc".
        /// </summary>
        private static bool IsInsideDirectory(string path, string baseDirectory)
        {
            // A null or empty path or base always fails the check.
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(baseDirectory))
                return false;
            string fullBase = Path.GetFullPath(baseDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        [AuthorizeUser(Roles = "admin,web")]
        public ActionResult Explore(string JobID, bool isModalRequest = false)
        {
            // The folder is shared on the backend before the response format is chosen, so both
            // branches use the same result.
            SharedFolderInfo resSharedInfo = StorageManager.ShareDirectory(JobID, token);
            if (isModalRequest)
            {
                if (!resSharedInfo.HasError)
                {
                    // For the modal, the success and failure texts are added here. On failure the
                    // shared path is blanked and, when available, the backend error text is
                    // appended.
                    resSharedInfo.IsShared = true;
                    resSharedInfo.SharedPath = resSharedInfo.SharedPath;
                    resSharedInfo.Message = "Copy and paste the below link into your File Explorer.";
                }
                else
                {
                    resSharedInfo.IsShared = false;
                    resSharedInfo.SharedPath = "";
                    if (!string.IsNullOrEmpty(resSharedInfo.ErrorMessage))
                    {
                        resSharedInfo.Message = "Failed to share copied folder (" + resSharedInfo.ErrorMessage + ")";
                    }
                    else
                    {
                        resSharedInfo.Message = "Failed to share copied folder";
                    }
                }
                return PartialView("_SharedFolderPathExplorer", resSharedInfo);

            }
            else
            {
                // The object is serialized with Json.NET and then passed to Json, which encodes
                // that string again. The client therefore receives a JSON string whose content is
                // the serialized SharedFolderInfo.
                string jSonObject = JsonConvert.SerializeObject(resSharedInfo);
                if (!resSharedInfo.HasError)
                {
                    return Json(jSonObject, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json(jSonObject, JsonRequestBehavior.AllowGet);
                }
            }
        }

        [AuthorizeUser(Roles = "admin,web")]
        public ActionResult DirectDownload(string vaultId, string currentId)
        {
            try
            {
                // Convert-free parsing: a null or non-numeric currentId throws and ends in the
                // general catch. An empty string from GetDirectFile means success, so no view is
                // returned; any other text is the error message to show.
                string result = StorageManager.GetDirectFile(vaultId, ulong.Parse(currentId), token);
                if (string.IsNullOrEmpty(result))
                {
                    return new EmptyResult();
                }
                return View("Error", new CError(new Exception(result), "Storage", "Index"));

            }
            catch (DownloadException fe)
            {
                System.Web.HttpContext.Current.Session["hasError"] = true;
                System.Web.HttpContext.Current.Session["ErrorActionName"] = fe.FileName;
                System.Web.HttpContext.Current.Session["ErrorText"] = fe.Message;
                return new EmptyResult();
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                return View("Error", new CError(ex, "Storage", "Index"));
            }

        }

        [AuthorizeUser(Roles = "admin,web")]
        [HttpGet]
        public ActionResult ViewDownloadList(string storageVaultID, string storageVaultName)
        {
            return View("DownloadList");
        }

        /// <summary>
        /// Finds a partial view for the controller's context and renders it to a string. It returns
        /// an empty string when no view matches.
        /// </summary>
        internal static string RenderPartialToString(Controller controller, string partialViewName, object model, ViewDataDictionary viewData, TempDataDictionary tempData)
        {
            ViewEngineResult result = ViewEngines.Engines.FindPartialView(controller.ControllerContext, partialViewName);
            if (result.View != null)
            {
                // The model is set on the controller's own ViewData, while rendering uses the
                // viewData argument. The model therefore reaches the view only when the caller
                // passes the controller's ViewData, as CheckCopyJobStatus does. Each call replaces
                // the model left by the previous one.
                controller.ViewData.Model = model;
                StringBuilder sb = new StringBuilder();
                using (StringWriter sw = new StringWriter(sb))
                {
                    using (HtmlTextWriter output = new HtmlTextWriter(sw))
                    {
                        ViewContext viewContext = new ViewContext(controller.ControllerContext, result.View, viewData, tempData, output);
                        result.View.Render(viewContext, output);
                    }
                }
                return sb.ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// Renders with its own ViewDataDictionary built from the model and a fresh TempData, so
        /// the controller's ViewData is left untouched. An empty viewName falls back to the current
        /// route's action name.
        /// </summary>
        internal static string RenderViewToString(Controller controller, string viewName, object model)
        {
            ControllerContext context = controller.ControllerContext;
            if (string.IsNullOrEmpty(viewName))
                viewName = context.RouteData.GetRequiredString("action");
            var viewData = new ViewDataDictionary(model);
            using (StringWriter writer = new StringWriter())
            {
                // There is no not-found branch here, so callers must pass a view name that
                // resolves to a partial.
                ViewEngineResult viewResult = ViewEngines.Engines.FindPartialView(context, viewName);
                ViewContext viewContext = new ViewContext(context, viewResult.View, viewData, new TempDataDictionary(), writer);
                viewResult.View.Render(viewContext, writer);
                return writer.GetStringBuilder().ToString();
            }
        }

        [HttpGet]
        [AuthorizeUser(Roles = "admin")]
        public ActionResult ExportFileList(string vaultUID, FileExportFilter fileFilter = FileExportFilter.FLF_Unknown)
        {
            try
            {

                Guid g = Guid.NewGuid();          
                // A new GUID names this export request for the backend, and the filter enum is
                // sent as its integer value; with no filter given, FLF_Unknown is sent.
                ResFileInfo result = StorageManager.ExportFileList(vaultUID, g.ToString(), (int)fileFilter, "", token);
                if (!result.HasError)
                {
                    // The file produced by the export is fetched by the name and size the export
                    // returned. An empty error string means the download succeeded, so no view is
                    // rendered.
                    string error = StorageManager.DownloadExportFileList(result.FileName, result.FileSize, token);
                    if (string.IsNullOrEmpty(error))
                    {
                        return new EmptyResult();
                    }
                    return View("Error", new CError(new Exception(error), "Storage", "Index"));
                }
                return View("Error", new CError(new Exception(result.ErrorMessage), "Storage", "Index"));

            }

            catch (Exception ex)
            {
                return View("Error", new CError(ex, "Storage", "Index"));
            }
        }

    }
}
