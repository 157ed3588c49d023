/*
 * Supplies shared UI pieces: the navigation bar, logout and about partial views, and a check of a
 * session flag. About caches the about information in the session, so only the first request in a
 * session calls StorageManager. The token is taken from the session at construction, as in the
 * other controllers.
 */
using System;
using System.Web;
using System.Web.Mvc;
using CYTERIAWebClientGUI.Models;

namespace CYTERIAWebClientGUI.Controllers
{ 
    public class SharedController : Controller
    {
        internal StorageManager storageManager { get; set; }
        internal string token { get; set; }

        public SharedController()
        {
            storageManager = new StorageManager();
            token = (string)System.Web.HttpContext.Current.Session["Token"];
        }

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult GetNavigationBar()
        {
            return PartialView("_NavigationBar");
        }

        /// <summary>
        /// The action returns a bool rather than an ActionResult, so MVC writes the value to the
        /// response as plain text content.
        /// </summary>
        [HttpGet]
        public bool IsCurrentUserAuthorized()
        {
            // Returns false if the session has no IsUserAllow entry.
            return (HttpContext.Session["IsUserAllow"] as Boolean?) ?? false;
        }

        [HttpGet]
        public ActionResult About()
        {
            AboutInfo aboutInfo = new AboutInfo();
            // The first lookup is stored whether or not it has an error, so a failed result is
            // served from the session on later calls in the same session.
            if (HttpContext.Session["AboutInfo"] != null)
            {
                aboutInfo = (AboutInfo)HttpContext.Session["AboutInfo"];
            }
            else {
                aboutInfo = storageManager.GetAboutInformation(token);
                HttpContext.Session["AboutInfo"] = aboutInfo;
            }
            if (!aboutInfo.HasError)
            {
                return PartialView("_About", aboutInfo);
            }
            else

                return PartialView("Error", new CError(new Exception(aboutInfo.ErrorMessage), "Storage", "Index"));
        }

        public ActionResult Logout()
        {
            return PartialView("_Logout");
        }
    }
}
