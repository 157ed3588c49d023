using System;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Web;
using System.Web.Mvc;

namespace CYTERIAWebClientGUI
{
    using CYTERIAWebClientGUI.Models;

    /// <summary>
    /// Lets a request through when the signed-in Windows user holds one of the Roles ("admin",
    /// "web"). The first request of a session signs the user in at the server with the user's SID
    /// and group SIDs; the server's token goes to Session["Token"], and the user's permission
    /// letters give the roles: a is admin, w is web.
    /// </summary>
    public class AuthorizeUserAttribute : AuthorizeAttribute
    {
        protected override bool AuthorizeCore(HttpContextBase httpContext)
        {
            if (!httpContext.User.Identity.IsAuthenticated)
                return false;
            if (httpContext.Session["IsUserAllow"] == null)
            {
                // The Windows identity carries its SID and its groups' SIDs as claims.
                ClaimsIdentity identity = httpContext.User.Identity as ClaimsIdentity;
                string sid = identity?.FindFirst(ClaimTypes.PrimarySid)?.Value;
                string groups = identity == null ? "" : string.Join(",", identity.FindAll(ClaimTypes.GroupSid).Select(c => c.Value));
                ResultUserAuthenticationWithToken result = new StorageManager().GetUserAuthenticationStatus(sid, groups);
                bool allowed = !result.HasError && !string.IsNullOrEmpty(result.User.Token);
                httpContext.Session["IsUserAllow"] = allowed;
                httpContext.Session["Token"] = allowed ? result.User.Token : null;
                httpContext.Session["UserPermission"] = allowed ? result.User.UserPermission : "";
                httpContext.Session["SignInError"] = result.Message;
            }
            string permission = (string)httpContext.Session["UserPermission"];
            string[] roles = Roles.Split(',').Select(r => r.Trim()).ToArray();
            return (roles.Contains("admin") && permission.Contains("a")) || (roles.Contains("web") && permission.Contains("w"));
        }

        public override void OnAuthorization(AuthorizationContext filterContext)
        {
            base.OnAuthorization(filterContext);
            // The controller read Session["Token"] when it was built, before the sign-in above.
            PropertyInfo token = filterContext.Controller.GetType().GetProperty("token", BindingFlags.Instance | BindingFlags.NonPublic);
            if (filterContext.Result == null && token != null)
                token.SetValue(filterContext.Controller, filterContext.HttpContext.Session["Token"], null);
        }

        /// <summary>
        /// A signed-in user whom the server refuses, or who lacks the role, gets the error page.
        /// </summary>
        protected override void HandleUnauthorizedRequest(AuthorizationContext filterContext)
        {
            if (!filterContext.HttpContext.User.Identity.IsAuthenticated)
            {
                base.HandleUnauthorizedRequest(filterContext);
                return;
            }
            string message = (string)filterContext.HttpContext.Session["SignInError"];
            if (string.IsNullOrEmpty(message) || (bool)filterContext.HttpContext.Session["IsUserAllow"])
                message = "You are not authorized to use this function.";
            filterContext.Result = new ViewResult
            {
                ViewName = "Error",
                ViewData = new ViewDataDictionary(new CError(new UnauthorizedAccessException(message), "Storage", "Index")),
            };
        }
    }
}
