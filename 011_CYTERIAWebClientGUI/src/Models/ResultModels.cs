using System;

namespace CYTERIAWebClientGUI.Models
{
    /// <summary>
    /// What the Error view shows: the exception's message, and the action it leads back to.
    /// </summary>
    public class CError
    {
        public CError()
        {
        }

        public CError(Exception exception, string controllerName, string actionName)
            : this(exception, controllerName, actionName, "Back", null)
        {
        }

        public CError(Exception exception, string controllerName, string actionName, string linkText, object routeValues)
        {
            Exception = exception;
            ControllerName = controllerName;
            ActionName = actionName;
            LinkText = linkText;
            RouteValues = routeValues;
            ErrorHeadingText = "An error occurred";
        }

        public Exception Exception { get; set; }
        public string ControllerName { get; set; }
        public string ActionName { get; set; }
        public string LinkText { get; set; }
        public object RouteValues { get; set; }
        public string ErrorHeadingText { get; set; }
    }

    /// <summary>
    /// Outcome of a call that returns nothing else.
    /// </summary>
    public class ResultStatus
    {
        public bool HasError { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Product information shown by About.
    /// </summary>
    public class AboutInfo
    {
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
        public string ProductName { get; set; }
        public string ProductEdition { get; set; }
        public string ProductVersion { get; set; }
        public string ProductBuild { get; set; }
        public string ProductUpdateLevel { get; set; }
        public string ProductSerial { get; set; }
    }

    /// <summary>
    /// Whether the server holds a licence for the web GUI.
    /// </summary>
    public class WebGuiLicenseInfo
    {
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
        public bool HasWebGuiLicense { get; set; }
    }

    /// <summary>
    /// The server's answer to a sign-in: the user with the session token.
    /// </summary>
    public class ResultUserAuthenticationWithToken
    {
        public bool HasError { get; set; }
        public string Message { get; set; }
        public UserInformationWithToken User { get; set; }
    }
}
