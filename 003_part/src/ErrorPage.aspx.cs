/*
 * Shows the error message kept in session under "errMsg" and sends the user back to Default.aspx
 * when the button is clicked.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class ErrorPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The message is HTML-encoded before display; if no message is stored, the label shows
        // only the line break.
        errLabel.Text = String.Format("{0} <br /> {1}", HttpUtility.HtmlEncode((String)Session["errMsg"]), "");
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Passing false keeps the request running instead of ending it here, so the flush below
        // still runs.
        Response.Redirect("Default.aspx", false);
        Response.Flush();
    }
}
