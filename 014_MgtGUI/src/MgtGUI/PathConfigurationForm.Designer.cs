namespace MgtGUI
{
    partial class PathConfigurationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label4 = new System.Windows.Forms.Label();
            this.pathConfigCheckBox = new System.Windows.Forms.CheckBox();
            this.configFilesPathTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.applyButton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(12, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(162, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Configuration Path Settings";
            // 
            // pathConfigCheckBox
            // 
            this.pathConfigCheckBox.AutoSize = true;
            this.pathConfigCheckBox.Location = new System.Drawing.Point(15, 63);
            this.pathConfigCheckBox.Name = "pathConfigCheckBox";
            this.pathConfigCheckBox.Size = new System.Drawing.Size(130, 17);
            this.pathConfigCheckBox.TabIndex = 9;
            this.pathConfigCheckBox.Text = "Overwrite existing files";
            this.pathConfigCheckBox.UseVisualStyleBackColor = true;
            // 
            // configFilesPathTextBox
            // 
            this.configFilesPathTextBox.Location = new System.Drawing.Point(50, 38);
            this.configFilesPathTextBox.Name = "configFilesPathTextBox";
            this.configFilesPathTextBox.Size = new System.Drawing.Size(441, 20);
            this.configFilesPathTextBox.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Path:";
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(497, 86);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 12;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(497, 35);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "Browse";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // PathConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 121);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pathConfigCheckBox);
            this.Controls.Add(this.configFilesPathTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.label4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 159);
            this.MinimumSize = new System.Drawing.Size(600, 159);
            this.Name = "PathConfigurationForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contoso Status Monitor";
            this.Load += new System.EventHandler(this.PathConfigurationForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox pathConfigCheckBox;
        private System.Windows.Forms.TextBox configFilesPathTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
