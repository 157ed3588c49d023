/*
 * Shows the details of one job in a fixed-size window centred on its parent: creation time,
 * server, status, policy, non-zero statistics and the selected files. The constructor builds the
 * controls and stores the job info, and the Load handler then copies those values into the
 * controls. Any exception while filling them is shown in an error message box instead of the
 * details.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ClientAppGUI;
using ClientAppGUI.Properties;

namespace ClientAppGUI
{
    public class JobDetailForm : Form
    {
        /// <summary>
        /// The constructor replaces this default with the caller's object.
        /// </summary>
        private JobDetailInfo m_jobInfo = new JobDetailInfo();
        private const string MessageBoxTitle = "User Controlled Archiving";

        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label_Statistics;
        private Label label_CreationTime;
        private Label label_Status;
        private Label label_Policy;
        private Label label7;
        private RichTextBox richTextBox_Files;
        private Label label_ServerName;
        private Label label6;

        public JobDetailForm(JobDetailInfo jobInfo)
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Icon = ClientAppGUI.Properties.Resources.UserControlledArchiving;
            m_jobInfo = jobInfo;
        }

        /// <summary>
        /// Controls are filled top to bottom, so an exception in statistics parsing leaves the file
        /// list empty.
        /// </summary>
        private void JobDetailForm_Load(object sender, EventArgs e)
        {
            try
            {
                label_CreationTime.Text = m_jobInfo.CreationTime.ToString();
                label_ServerName.Text = m_jobInfo.ServerName;
                label_Status.Text = m_jobInfo.JobStatusText;
                label_Policy.Text = m_jobInfo.Policy;
                if (!string.IsNullOrEmpty(m_jobInfo.StatisticsText))
                {
                    string statisticsText = string.Empty;
                    // Example: {"Copied":3,"Failed":0,"Skipped":2} becomes "Copied: 3; Skipped:
                    // 2".
                    JObject stat = JObject.Parse(m_jobInfo.StatisticsText);
                    foreach (KeyValuePair<string, JToken> statPart in stat)
                    {
                        // A value that does not convert to an int throws, and the catch reports
                        // it.
                        int stateValue = Convert.ToInt32(statPart.Value);
                        // Zero and negative counts are dropped, so a statistics object with all
                        // zero counts yields an empty label rather than "n/a".
                        if (stateValue > 0)
                        {
                            // Adds the separator only between entries, never before the first one.
                            if (!string.IsNullOrEmpty(statisticsText))
                            {
                                statisticsText += "; ";
                            }
                            statisticsText += statPart.Key + ": " + stateValue;
                        }
                    }
                    label_Statistics.Text = statisticsText;
                }
                else
                {
                    label_Statistics.Text = "n/a";
                }
                richTextBox_Files.Lines = m_jobInfo.FilesFullPath.ToArray();
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxTitle);
            }
        }

        /// <summary>
        /// This fires for keys pressed in any child control only because KeyPreview is set in
        /// InitializeComponent.
        /// </summary>
        private void JobDetailForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label_Statistics = new Label();
            label_CreationTime = new Label();
            label_Status = new Label();
            label_Policy = new Label();
            label7 = new Label();
            richTextBox_Files = new RichTextBox();
            label_ServerName = new Label();
            label6 = new Label();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(13, 13);
            label1.Name = "label1";
            label1.Size = new Size(75, 13);
            label1.TabIndex = 1;
            label1.Text = "Creation Time:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(13, 37);
            label2.Name = "label2";
            label2.Size = new Size(40, 13);
            label2.TabIndex = 2;
            label2.Text = "Status:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(13, 85);
            label3.Name = "label3";
            label3.Size = new Size(38, 13);
            label3.TabIndex = 3;
            label3.Text = "Policy:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(13, 109);
            label4.Name = "label4";
            label4.Size = new Size(52, 13);
            label4.TabIndex = 4;
            label4.Text = "Statistics:";
            // 
            // label_Statistics
            // 
            label_Statistics.AutoSize = true;
            label_Statistics.Location = new Point(100, 109);
            label_Statistics.Name = "label_Statistics";
            label_Statistics.Size = new Size(35, 13);
            label_Statistics.TabIndex = 7;
            label_Statistics.Text = "label7";
            // 
            // label_CreationTime
            // 
            label_CreationTime.AutoSize = true;
            label_CreationTime.Location = new Point(100, 13);
            label_CreationTime.Name = "label_CreationTime";
            label_CreationTime.Size = new Size(35, 13);
            label_CreationTime.TabIndex = 8;
            label_CreationTime.Text = "label8";
            // 
            // label_Status
            // 
            label_Status.AutoSize = true;
            label_Status.Location = new Point(100, 37);
            label_Status.Name = "label_Status";
            label_Status.Size = new Size(35, 13);
            label_Status.TabIndex = 9;
            label_Status.Text = "label9";
            // 
            // label_Policy
            // 
            label_Policy.AutoSize = true;
            label_Policy.Location = new Point(100, 85);
            label_Policy.Name = "label_Policy";
            label_Policy.Size = new Size(41, 13);
            label_Policy.TabIndex = 10;
            label_Policy.Text = "label10";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(13, 149);
            label7.Name = "label7";
            label7.Size = new Size(131, 13);
            label7.TabIndex = 13;
            label7.Text = "Selected Files/Directories:";
            // 
            // richTextBox_Files
            // 
            richTextBox_Files.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            richTextBox_Files.DetectUrls = false;
            richTextBox_Files.Location = new Point(13, 168);
            richTextBox_Files.Name = "richTextBox_Files";
            richTextBox_Files.ReadOnly = true;
            richTextBox_Files.Size = new Size(484, 173);
            richTextBox_Files.TabIndex = 14;
            richTextBox_Files.Text = "";
            richTextBox_Files.WordWrap = false;
            // 
            // label_ServerName
            // 
            label_ServerName.AutoSize = true;
            label_ServerName.Location = new Point(100, 61);
            label_ServerName.Name = "label_ServerName";
            label_ServerName.Size = new Size(35, 13);
            label_ServerName.TabIndex = 16;
            label_ServerName.Text = "label9";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(13, 61);
            label6.Name = "label6";
            label6.Size = new Size(41, 13);
            label6.TabIndex = 15;
            label6.Text = "Server:";
            // 
            // JobDetailForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(509, 353);
            Controls.Add(label_ServerName);
            Controls.Add(label6);
            Controls.Add(richTextBox_Files);
            Controls.Add(label7);
            Controls.Add(label_Policy);
            Controls.Add(label_Status);
            Controls.Add(label_CreationTime);
            Controls.Add(label_Statistics);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "JobDetailForm";
            Text = "Job Information";
            Load += JobDetailForm_Load;
            KeyDown += JobDetailForm_KeyDown;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
