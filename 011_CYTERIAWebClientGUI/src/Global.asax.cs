using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace CYTERIAWebClientGUI
{
    /// <summary>
    /// The site's application: its routes, the vault list being the start page.
    /// </summary>
    public class MvcApplication : HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Storage", action = "Index", id = UrlParameter.Optional });
        }

        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
