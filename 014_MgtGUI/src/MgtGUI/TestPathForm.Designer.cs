namespace MgtGUI
{
    partial class TestPathForm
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
            this.accessMonitoringChecked = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.testPathTextBox = new System.Windows.Forms.TextBox();
            this.applyTestPathSettings = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Access Test Settings";
            // 
            // accessMonitoringChecked
            // 
            this.accessMonitoringChecked.AutoSize = true;
            this.accessMonitoringChecked.Location = new System.Drawing.Point(15, 35);
            this.accessMonitoringChecked.Name = "accessMonitoringChecked";
            this.accessMonitoringChecked.Size = new System.Drawing.Size(259, 17);
            this.accessMonitoringChecked.TabIndex = 1;
            this.accessMonitoringChecked.Text = "Enable File Access Test for NetApp Cluster Mode";
            this.accessMonitoringChecked.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Test Share:";
            // 
            // testPathTextBox
            // 
            this.testPathTextBox.Location = new System.Drawing.Point(80, 67);
            this.testPathTextBox.Name = "testPathTextBox";
            this.testPathTextBox.Size = new System.Drawing.Size(342, 20);
            this.testPathTextBox.TabIndex = 3;
            // 
            // applyTestPathSettings
            // 
            this.applyTestPathSettings.Location = new System.Drawing.Point(347, 93);
            this.applyTestPathSettings.Name = "applyTestPathSettings";
            this.applyTestPathSettings.Size = new System.Drawing.Size(75, 23);
            this.applyTestPathSettings.TabIndex = 4;
            this.applyTestPathSettings.Text = "Apply";
            this.applyTestPathSettings.UseVisualStyleBackColor = true;
            this.applyTestPathSettings.Click += new System.EventHandler(this.applyTestPathSettings_Click);
            // 
            // TestPathForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 128);
            this.Controls.Add(this.applyTestPathSettings);
            this.Controls.Add(this.testPathTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.accessMonitoringChecked);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 166);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 166);
            this.Name = "TestPathForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Storage Status Monitor";
            this.Load += new System.EventHandler(this.TestPathForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox accessMonitoringChecked;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox testPathTextBox;
        private System.Windows.Forms.Button applyTestPathSettings;
    }
}
