namespace MgtGUI
{
    partial class EMailForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.eMailNotificationCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.smtpServerTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.senderEMailTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.recipientEMailTextBox = new System.Windows.Forms.TextBox();
            this.applyEMailSettings = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(169, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "E-Mail Notification Settings";
            // 
            // eMailNotificationCheckBox
            // 
            this.eMailNotificationCheckBox.AutoSize = true;
            this.eMailNotificationCheckBox.Location = new System.Drawing.Point(15, 35);
            this.eMailNotificationCheckBox.Name = "eMailNotificationCheckBox";
            this.eMailNotificationCheckBox.Size = new System.Drawing.Size(150, 17);
            this.eMailNotificationCheckBox.TabIndex = 1;
            this.eMailNotificationCheckBox.Text = "Enable E-Mail Notification";
            this.eMailNotificationCheckBox.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "SMTP Server:";
            // 
            // smtpServerTextBox
            // 
            this.smtpServerTextBox.Location = new System.Drawing.Point(100, 67);
            this.smtpServerTextBox.Name = "smtpServerTextBox";
            this.smtpServerTextBox.Size = new System.Drawing.Size(322, 20);
            this.smtpServerTextBox.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Sender:";
            // 
            // senderEMailTextBox
            // 
            this.senderEMailTextBox.Location = new System.Drawing.Point(100, 93);
            this.senderEMailTextBox.Name = "senderEMailTextBox";
            this.senderEMailTextBox.Size = new System.Drawing.Size(322, 20);
            this.senderEMailTextBox.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Recipients:";
            // 
            // recipientEMailTextBox
            // 
            this.recipientEMailTextBox.Location = new System.Drawing.Point(100, 119);
            this.recipientEMailTextBox.Name = "recipientEMailTextBox";
            this.recipientEMailTextBox.Size = new System.Drawing.Size(322, 20);
            this.recipientEMailTextBox.TabIndex = 7;
            // 
            // applyEMailSettings
            // 
            this.applyEMailSettings.Location = new System.Drawing.Point(347, 145);
            this.applyEMailSettings.Name = "applyEMailSettings";
            this.applyEMailSettings.Size = new System.Drawing.Size(75, 23);
            this.applyEMailSettings.TabIndex = 8;
            this.applyEMailSettings.Text = "Apply";
            this.applyEMailSettings.UseVisualStyleBackColor = true;
            this.applyEMailSettings.Click += new System.EventHandler(this.applyEMailSettings_Click);
            // 
            // EMailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 180);
            this.Controls.Add(this.applyEMailSettings);
            this.Controls.Add(this.recipientEMailTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.senderEMailTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.smtpServerTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.eMailNotificationCheckBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EMailForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contoso Status Monitor";
            this.Load += new System.EventHandler(this.EMailForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox eMailNotificationCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox smtpServerTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox senderEMailTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox recipientEMailTextBox;
        private System.Windows.Forms.Button applyEMailSettings;
    }
}
