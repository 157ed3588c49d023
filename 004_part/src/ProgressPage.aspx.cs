/*
 * Shows the input text stored in session in a disabled text box and polls a job object kept in
 * session, reloading itself every two seconds through a meta refresh tag. On each load, the job's
 * status and the session's policy type together pick the status message. The refresh tag is
 * removed once the job succeeds, fails or reports unknown, so the final message stays on screen. A
 * TsmException puts its message in session and redirects to ErrorPage.aspx, and the start button
 * leads back to Default.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.Caching;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Sql;
using System.Data.SqlClient;


public class ProgressPage : System.Web.UI.Page, IRequiresSessionState
{
    protected System.Web.UI.WebControls.Image Image1;
    protected Label progLabel;
    protected TextBox TextBox1;
    protected Button StartBtn;
    protected HtmlForm form1;

    /// <summary>
    /// Typed view of the request's profile, cast from Context.Profile.
    /// </summary>
    protected DefaultProfile Profile 
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        
        // The cast yields null when no job is in session; the page then shows only the text box
        // and keeps refreshing without a status message.
        PoINT.TSM.Job tsmJob = (PoINT.TSM.Job)Session["Job"];

        //Setting the TextBox with the proper file(s)
        TextBox1.Text = (string)Session["inputTextBox"];
        TextBox1.Enabled = false;

        //Checking the job status and displaying to the user.
        HtmlMeta htmlMeta = new HtmlMeta();
        htmlMeta.HttpEquiv = "Refresh";
        // Tells the browser to reload the same URL after 2 seconds, which is how the status is
        // polled.
        htmlMeta.Content = "2";  //change the refresh time to your conveniency.

        // The tag is added before the status check, so pending, active and unrecognised states
        // keep polling; only the terminal branches take it out again.
        Page.Header.Controls.Add(htmlMeta);

        if (tsmJob != null)
        {
            try
            {
                PoINT.TSM.Base.tsmJobStatus jobStatus = tsmJob.GetStatus().Status;

                if (jobStatus == PoINT.TSM.Base.tsmJobStatus.TSM_JOB_STATUS_PENDING)
                {
                    // A policy type other than "Migration" or "Archiving", including a missing
                    // one, matches no case and leaves the label text unchanged.
                    switch ((string)Session["policyType"])
                    {
                        case "Migration":
                            progLabel.Text = "Status: Retrieval job is pending";
                            break;

                        case "Archiving":
                            progLabel.Text = "Status: Archiving job is pending";
                            break;
                    }
                }
                else if (jobStatus == PoINT.TSM.Base.tsmJobStatus.TSM_JOB_STATUS_ACTIVE)
                {
                    switch ((string)Session["policyType"])
                    {
                        case "Migration":
                            progLabel.Text = "Status: Retrieval of files is in progress";
                            break;

                        case "Archiving":
                            progLabel.Text = "Status: Archiving of files is in progress";
                            break;
                    }
                }
                else if (jobStatus == PoINT.TSM.Base.tsmJobStatus.TSM_JOB_STATUS_SUCCESS)
                {
                    switch ((string)Session["policyType"])
                    {
                        case "Migration":
                            progLabel.Text = "Status: Retrieval job has sucessfully been completed.";
                            break;

                        case "Archiving":
                            progLabel.Text = "Status: Archiving job has sucessfully been completed.";
                            break;
                    }
                    
                    // Green marks the completed state; the label keeps its default colour in every
                    // other branch.
                    progLabel.ForeColor = System.Drawing.Color.Green;
                    // Stopping the refresh keeps the success message from being replaced on the
                    // next poll.
                    Page.Header.Controls.Remove(htmlMeta);
                    
                }
                else if ((jobStatus == PoINT.TSM.Base.tsmJobStatus.TSM_JOB_STATUS_FAILED) || (jobStatus == PoINT.TSM.Base.tsmJobStatus.TSM_JOB_STATUS_UNKNOWN))
                {
                    //failed or unknown job - output the message to the user
                    switch ((string)Session["policyType"])
                    {
                        case "Migration":
                            progLabel.Text = "Status: Retrieval job has failed.";
                            break;

                        case "Archiving":
                            progLabel.Text = "Status: Archiving job has failed.";
                            break;
                    }
                    
                    // Failed and unknown are both treated as final, so polling stops here too.
                    Page.Header.Controls.Remove(htmlMeta);
                }
                else
                {
                    // Any other status value shows a bare label and the page keeps refreshing.
                    progLabel.Text = "Status:";
                }

            }
            catch (PoINT.TSM.TsmException err)
            {
                // Redirect is called with endResponse false, so the request is not aborted, and
                // Flush sends the redirect to the client at once.
                Session["errMsg"] = err.Message;
                //case of error redirect to error page
                Response.Redirect("ErrorPage.aspx", false);
                Response.Flush();
            }
        }

    }


    protected void StartBtn_Click(object sender, EventArgs e)
    {
        // Same redirect and flush pattern as the error path, returning to Default.aspx.
        Response.Redirect("Default.aspx", false);
        Response.Flush();
    }
}
