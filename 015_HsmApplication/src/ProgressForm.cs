/*
 * Shows a dialog that runs an operation on a file list in a WorkerThread and reports its progress.
 * The constructor builds the controls, starts an animated bitmap drawn by hand in panelAnimation,
 * titles the form after the mode, and then starts the worker. Worker events are marshalled to the
 * UI thread with Invoke before they touch controls. An error opens a dialog that can continue,
 * remember the error code so later errors of that code are skipped, or abort. When the work ends,
 * the Cancel button becomes Close unless auto-close shuts the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ClientTool;

namespace HsmApplication
{
    public class ProgressForm : Form
    {
        #region Dispose

        /// <summary>
        /// Managed cleanup runs before the base form is disposed, and the finally block makes sure
        /// base disposal still happens if that cleanup throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }

        private void DisposeManaged()
        {
        }

        #endregion

        #region Public Method

        /// <summary>
        /// For a mode other than retrieve, purge or remove-links, the constructor shows an error
        /// and returns before the worker is created.
        /// </summary>
        public ProgressForm(ResourceManager resourceManager, List<string> fileList, HsmMode operatingMode)
            : base()
        {
            bool ctorSucceeded = false;
            try
            {
                InitializeComponent();

                m_resourceManager = resourceManager;
                m_bCancelToClose = false;

                // Failures while setting up the animation, title or auto-close state are
                // swallowed, so the worker still starts; only an unknown mode returns early.
                try
                {
                    // The designer image is taken out of the PictureBox and drawn centred by
                    // PanelAnimation_Paint. For a 100x60 panel and a 32x32 bitmap the origin is
                    // (50-16, 30-16) = (34, 14).
                    m_animationBitmap = (Bitmap)this.panelAnimation.Image;
                    this.panelAnimation.Image = null;
                    int x = this.panelAnimation.Width / 2;
                    m_imageLocation.X = x - m_animationBitmap.Width / 2;
                    int y = this.panelAnimation.Height / 2;
                    m_imageLocation.Y = y - m_animationBitmap.Height / 2;
                    // ImageAnimator calls ProgressForm_Changed on each frame change. That handler
                    // invalidates the panel, and the panel's Paint handler advances and draws the
                    // frame.
                    ImageAnimator.Animate(m_animationBitmap, ProgressForm_Changed);

                    switch (operatingMode)
                    {
                        case HsmMode.hmRetrieve:
                            Text = GetString("FormTitle_Retrieve");
                            break;
                        case HsmMode.hmPurge:
                            Text = GetString("FormTitle_Purge");
                            break;
                        case HsmMode.hmRemoveLinks:
                            Text = GetString("FormTitle_RemoveLinks");
                            break;
                        default:
                            MessageBox.Show(GetString("Err_InvalidHsmMode"));
                            // ctorSucceeded is set, so the finally block leaves the form
                            // undisposed.
                            ctorSucceeded = true;
                            return;
                    }

                    // A profile value of 1 turns auto-close on; any other value, including the
                    // default 0, leaves it off.
                    this.checkBoxAutoClose.Checked = Tools.GetProfileIntW("HsmApplication", "AutoClose", 0) == 1;
                }
                catch (Exception)
                {
                }

					// Holds the error codes the user chose to ignore for the rest of the run;
					// DisplayError consults it.
					m_ignoreList = new List<HctErr>();
					WorkerThread workerThread = new WorkerThread();
					m_thread = workerThread;
					workerThread.OperatingMode = operatingMode;
					m_thread.FileList = fileList;
					// Each handler checks InvokeRequired and re-invokes itself on the UI thread
					// before touching controls.
					m_thread.ThreadFinished += new ThreadFinishedEventHandler(this.WorkerThread_Finished);
					m_thread.ProgressChanged += new ProgressEventHandler(this.WorkerThread_ProgressChanged);
					m_thread.FileProgressChanged += new FileProgressEventHandler(this.WorkerThread_FileProgressChanged);
					m_thread.ErrorOccurred += new ErrorNotificationEventHandler(this.WorkerThread_ErrorOccurred);
					// Started last, after every handler is attached, so no event is raised without
					// a subscriber.
					m_thread.Start();

					ctorSucceeded = true;
				}
				finally
				{
					// Only an exception that left the try block disposes the form.
					if (!ctorSucceeded)
					{
						base.Dispose(true);
					}
				}
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Creates the controls, applies their localized layout and text from the form's resources,
        /// and wires the click, paint and closing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            CultureInfo currentCulture = CultureInfo.CurrentCulture;
            CultureInfo currentUICulture = CultureInfo.CurrentUICulture;
            ComponentResourceManager resources = new ComponentResourceManager(GetType());
            progressBar = new ProgressBar();
            buttonCancel = new Button();
            labelProgressInfo = new Label();
            labelFileName = new Label();
            panelAnimation = new PictureBox();
            checkBoxAutoClose = new CheckBox();
            labelFileProgressInfo = new Label();
            label1 = new Label();
            ((ISupportInitialize)panelAnimation).BeginInit();
            SuspendLayout();
            progressBar.AccessibleDescription = null;
            progressBar.AccessibleName = null;
            resources.ApplyResources(progressBar, "progressBar");
            progressBar.BackgroundImage = null;
            progressBar.Font = null;
            progressBar.Name = "progressBar";
            buttonCancel.AccessibleDescription = null;
            buttonCancel.AccessibleName = null;
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.BackgroundImage = null;
            buttonCancel.Font = null;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Click += new EventHandler(ButtonCancel_Clicked);
            labelProgressInfo.AccessibleDescription = null;
            labelProgressInfo.AccessibleName = null;
            resources.ApplyResources(labelProgressInfo, "labelProgressInfo");
            labelProgressInfo.Font = null;
            labelProgressInfo.Name = "labelProgressInfo";
            labelFileName.AccessibleDescription = null;
            labelFileName.AccessibleName = null;
            resources.ApplyResources(labelFileName, "labelFileName");
            labelFileName.Font = null;
            labelFileName.Name = "labelFileName";
            labelFileName.AutoEllipsis = true;
            panelAnimation.AccessibleDescription = null;
            panelAnimation.AccessibleName = null;
            resources.ApplyResources(panelAnimation, "panelAnimation");
            panelAnimation.BackgroundImage = null;
            panelAnimation.Font = null;
            panelAnimation.Name = "panelAnimation";
            panelAnimation.TabStop = false;
            panelAnimation.Paint += new PaintEventHandler(PanelAnimation_Paint);
            checkBoxAutoClose.AccessibleDescription = null;
            checkBoxAutoClose.AccessibleName = null;
            resources.ApplyResources(checkBoxAutoClose, "checkBoxAutoClose");
            checkBoxAutoClose.BackgroundImage = null;
            checkBoxAutoClose.Font = null;
            checkBoxAutoClose.Name = "checkBoxAutoClose";
            checkBoxAutoClose.Click += new EventHandler(CheckBoxAutoClose_Click);
            labelFileProgressInfo.AccessibleDescription = null;
            labelFileProgressInfo.AccessibleName = null;
            resources.ApplyResources(labelFileProgressInfo, "labelFileProgressInfo");
            labelFileProgressInfo.Font = null;
            labelFileProgressInfo.Name = "labelFileProgressInfo";
            label1.AccessibleDescription = null;
            label1.AccessibleName = null;
            resources.ApplyResources(label1, "label1");
            label1.Font = null;
            label1.Name = "label1";
            resources.ApplyResources(this, "$this");
            BackgroundImage = null;
            Controls.Add(label1);
            Controls.Add(labelFileProgressInfo);
            Controls.Add(checkBoxAutoClose);
            Controls.Add(labelProgressInfo);
            Controls.Add(buttonCancel);
            Controls.Add(progressBar);
            Controls.Add(labelFileName);
            Controls.Add(panelAnimation);
            Font = null;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = null;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProgressForm";
            Closing += new CancelEventHandler(ProgressForm_Closing);
            ((ISupportInitialize)panelAnimation).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Once the worker has finished, the button closes the form. Before that it only asks the
        /// worker to abort, and the wait cursor stays until WorkerThread_Finished resets it.
        /// </summary>
        private void ButtonCancel_Clicked(object sender, EventArgs e)
        {
            if (m_bCancelToClose)
            {
                Close();
            }
            else
            {
                Cursor = Cursors.WaitCursor;
                m_thread.Abort();
            }
        }

        /// <summary>
        /// Saves the choice to the profile immediately: 1 when checked, 0 otherwise.
        /// </summary>
        private void CheckBoxAutoClose_Click(object sender, EventArgs e)
        {
            int value;
            if (!this.checkBoxAutoClose.Checked)
            {
                value = 0;
            }
            else
            {
                value = 1;
            }
            Tools.WriteProfileInt("HsmApplication", "AutoClose", value);
        }

        /// <summary>
        /// UpdateFrames moves the animated bitmap to its current frame before drawing. The null
        /// check covers a constructor whose animation setup failed.
        /// </summary>
        private void PanelAnimation_Paint(object sender, PaintEventArgs e)
        {
            ImageAnimator.UpdateFrames();
            if (m_animationBitmap != null)
            {
                e.Graphics.DrawImage(m_animationBitmap, m_imageLocation);
            }
        }

        private void ProgressForm_Changed(object sender, EventArgs e)
        {
            panelAnimation.Invalidate();
        }

        /// <summary>
        /// Blocks the UI thread in AbortAndWait until the worker stops, whether the user closed the
        /// form or auto-close did.
        /// </summary>
        private void ProgressForm_Closing(object sender, CancelEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            m_thread.AbortAndWait();
        }

        private void WorkerThread_ErrorOccurred(object sender, ErrorNotificationEventArgs e)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the raising thread waits until the error has been
                // handled on the UI thread.
                Invoke(new ErrorNotificationEventHandler(WorkerThread_ErrorOccurred), new object[] { sender, e });
            }
            else if (!DisplayError(e.FileName, e.ErrorCode))
            {
                // A false result from DisplayError means the user did not choose to continue.
                m_thread.Abort();
            }
        }

        private void WorkerThread_FileProgressChanged(object sender, FileProgressEventArgs e)
        {
            int percentage;
            if (InvokeRequired)
            {
                Invoke(new FileProgressEventHandler(WorkerThread_FileProgressChanged), new object[] { sender, e });
            }
            else
            {
                labelFileName.Text = e.FileName;
                // With a known byte total the percentage comes from bytes, and the byte label is
                // updated; 512 of 2048 copied gives 25. Otherwise the worker's own percentage is
                // used, and the label keeps its last text.
                if (e.TotalBytes > 0)
                {
                    string totalSize = Tools.CreateSizeString(e.TotalBytes, true, false);
                    string copiedSize = Tools.CreateSizeString(e.CopiedBytes, true, false);
                    labelProgressInfo.Text = string.Format(GetString("Msg_RetrieveStatus"), copiedSize, totalSize);
                    percentage = (int)(e.CopiedBytes * 100 / e.TotalBytes);
                }
                else
                {
                    percentage = e.Percentage;
                }

                // Clamped to 0–100, the range assumed for the bar; setting ProgressBar.Value
                // outside its Minimum..Maximum throws.
                if (percentage < 0)
                {
                    percentage = 0;
                }
                else if (percentage > 100)
                {
                    percentage = 100;
                }

                progressBar.Value = percentage;
            }
        }

        private void WorkerThread_Finished(object sender, ThreadFinishedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new ThreadFinishedEventHandler(WorkerThread_Finished), new object[] { sender, e });
            }
            else
            {
                // An initialization error is only reported: the animation keeps running, the
                // button stays Cancel and the form stays open.
                if (e.InitializationErrorCode != HctErr.hctErrOk)
                {
                    MessageBox.Show(UserNotification.getErrorString(m_resourceManager, e.InitializationErrorCode), GetString("App_Title"));
                }
                else
                {
                    labelProgressInfo.Visible = false;
                    ImageAnimator.StopAnimate(m_animationBitmap, ProgressForm_Changed);
                    if (e.IsAborted)
                    {
                        labelFileName.Text = GetString("Msg_OperationCanceled");
                    }
                    else
                    {
                        labelFileName.Text = GetString("Msg_OperationFinished");
                    }
                    // Auto-close applies only to a run that was not aborted; a cancelled run
                    // leaves the form open with a Close button.
                    if (checkBoxAutoClose.Checked && !e.IsAborted)
                    {
                        Close();
                    }
                    else
                    {
                        buttonCancel.Text = GetString("ButtonText_Close");
                        m_bCancelToClose = true;
                    }
                }
                // Resets, in every branch, the wait cursor set by Cancel or Closing.
                Cursor = Cursors.Default;
            }
        }

        private void WorkerThread_ProgressChanged(object sender, ProgressEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new ProgressEventHandler(WorkerThread_ProgressChanged), new object[] { sender, e });
            }
            else
            {
                // Format arguments {0} to {3} are successes, failures, dirty files and their sum;
                // 3, 1 and 2 give a total of 6.
                object[] args = new object[]
                {
                    e.NumberOfSuccessfulFiles,
                    e.NumberOfFailedFiles,
                    e.NumberOfDirtyFiles,
                    e.NumberOfDirtyFiles + (e.NumberOfSuccessfulFiles + e.NumberOfFailedFiles)
                };
                labelFileProgressInfo.Text = string.Format(GetString("Msg_FileSummary"), args);
            }
        }

        #endregion

        #region Private Helper Method

        /// <summary>
        /// Returns true to continue and false to abort. A code already in the ignore list returns
        /// true without showing anything. Otherwise OK in the dialog continues and, when
        /// IgnoreError is set, adds the code so later errors with it pass silently. Ignoring is per
        /// error code, not per file.
        /// </summary>
        private bool DisplayError(string fileName, HctErr errCode)
        {
            bool ret = false;
            for (int i = 0; i < m_ignoreList.Count; i++)
            {
                if (m_ignoreList[i] == errCode)
                {
                    return true;
                }
            }

            UserNotification notification;
            bool bIsFirstFileDir = m_thread.IsFirstFileEntryDirectory;
            notification = new UserNotification(m_resourceManager, errCode, fileName, bIsFirstFileDir);
            if (notification.ShowDialog(this) == DialogResult.OK)
            {
                if (notification.IgnoreError)
                {
                    m_ignoreList.Add(errCode);
                }
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Looks up with the current UI culture; a missing manager or a throwing lookup gives an
        /// empty string.
        /// </summary>
        private string GetString(string stringId)
        {
            string res = null;
            res = string.Empty;
            if (m_resourceManager != null)
            {
                try
                {
                    res = m_resourceManager.GetString(stringId);
                }
                catch (Exception)
                {
                }
            }
            return res;
        }

        #endregion

        #region Private Member Variables

        private Container components = null;

        private Label label1;
        private Label labelFileName;
        private Label labelProgressInfo;
        private Label labelFileProgressInfo;
        private ProgressBar progressBar;
        private Button buttonCancel;
        private PictureBox panelAnimation;
        private CheckBox checkBoxAutoClose;

        /// <summary>
        /// Animation frames, drawn at m_imageLocation by the Paint handler instead of by the
        /// PictureBox.
        /// </summary>
        private Bitmap m_animationBitmap;
        private Point m_imageLocation;
        private WorkerThread m_thread;
        private List<HctErr> m_ignoreList;
        private ResourceManager m_resourceManager;
        /// <summary>
        /// True after a run finished without an initialization error; it switches the button from
        /// aborting to closing.
        /// </summary>
        private bool m_bCancelToClose;

        #endregion
    }
}
