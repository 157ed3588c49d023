/*
 * Serves an admin-only settings page that shows or changes the download directory through
 * StorageManager, using the session token read when the controller is built. Both actions get a
 * DownloadDirectoryInformation object, either fetched or returned after setting a new path. They
 * pass it to UpdateDownloadDirInfo, which probes the directory, and then render the info view or
 * an Error view built from the object's error message.
 */
using CYTERIAWebClientGUI.Models;
using System;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using System.IO;

namespace CYTERIAWebClientGUI.Controllers
{
    public class SettingController : Controller
    {
        internal StorageManager storageManager { get; set; }
        internal string token { get; set; }

        public SettingController()
        {
            storageManager = new StorageManager();
            // The token is read once per controller instance. A missing session entry leaves it
            // null, and it is passed as-is to every StorageManager call.
            token = (string)System.Web.HttpContext.Current.Session["Token"];
        }

        /// <summary>
        /// Changes the object in place. It probes only when there is no error, a path is set and no
        /// disk error is already recorded. Any exception from listing the path's top-level files
        /// becomes a DiskInfoError message, so an unreachable folder is reported instead of failing
        /// the request.
        /// </summary>
        internal void UpdateDownloadDirInfo(DownloadDirectoryInformation dirInfo)
        {
            if (!dirInfo.HasError)
            {
                if (!string.IsNullOrEmpty(dirInfo.DirectoryPath) && string.IsNullOrEmpty(dirInfo.DiskInfoError))
                {
                    try
                    {
                        var files = Directory.EnumerateFiles(dirInfo.DirectoryPath, "*", SearchOption.TopDirectoryOnly);
                    }
                    catch (Exception ex)
                    {
                        dirInfo.DiskInfoError = string.Format("Directory is not accessible to web service: {0}", ex.Message);
                    }
                }
            }
        }

        [AuthorizeUser(Roles = "admin")]
        [HttpGet]
        public ActionResult Index()
        {
            var downInfo = storageManager.GetDownloadDirectoryInformation(token);

            // The directory is checked from the web service's side after storage returns the path,
            // so the page can flag a folder this process cannot open.
            UpdateDownloadDirInfo(downInfo);

            if (!downInfo.HasError)
                return View(downInfo);
            else
                return View("Error", new CError(new Exception(downInfo.ErrorMessage), "Storage", "Index"));
        }

        [AuthorizeUser(Roles = "admin")]
        [HttpPost]
        public ActionResult Index(DownloadDirectoryInformation modelInfo)
        {
            // A null or empty path is rejected before any storage call, so
            // SetDownloadDirectoryPath never receives a blank value.
            if (!string.IsNullOrEmpty(modelInfo.DirectoryPath))
            {
                var downInfo = storageManager.SetDownloadDirectoryPath(modelInfo.DirectoryPath, token);

                UpdateDownloadDirInfo(downInfo);

                if (!downInfo.HasError)
                {
                    return View(downInfo);
                }
                else
                    return View("Error", new CError(new Exception(downInfo.ErrorMessage), "Storage", "Index"));
            }
            else
                return View("Error", new CError(new Exception("Directory cannot be empty."), "Storage", "Index"));
        }
    }
}
