<%@ Application Codebehind="Global.asax.cs" Inherits="CYTERIAWebClientGUI.MvcApplication" Language="C#" %>
