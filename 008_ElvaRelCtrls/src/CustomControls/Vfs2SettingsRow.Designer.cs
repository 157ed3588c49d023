namespace ElvaRel.Ctrls.CustomControls
{
    partial class Vfs2SettingsRow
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

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTimeValue1 = new Vfs2SettingsRow.NumericTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxTimeValue2 = new Vfs2SettingsRow.NumericTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxTimeValue3 = new Vfs2SettingsRow.NumericTextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.panelContent.SuspendLayout();
            this.label.SuspendLayout();
            this.label1.SuspendLayout();
            this.label2.SuspendLayout();
            this.label3.SuspendLayout();
            this.label10.SuspendLayout();
            this.label20.SuspendLayout();
            this.label30.SuspendLayout();
            this.panelHeadContent.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.panel1);
            this.panelContent.Size = new System.Drawing.Size(366, 80);
            // 
            // panelHeadContent
            // 
            this.panelHeadContent.Controls.Add(this.label);
            this.panelHeadContent.Size = new System.Drawing.Size(228, 30);
            // 
            // label
            // 
            this.label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label.Location = new System.Drawing.Point(0, 0);
            this.label.Name = "label";
            this.label.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label.Size = new System.Drawing.Size(228, 30);
            this.label.TabIndex = 5;
            this.label.Text = "Archive Job Parameters";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 31);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.label1.Name = "label1";
            this.label1.TabIndex = 2;
            // 
            // textBoxTimeValue1
            // 
            this.textBoxTimeValue1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxTimeValue1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.textBoxTimeValue1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllSystemSources;
            this.textBoxTimeValue1.Location = new System.Drawing.Point(150, 26);
            this.textBoxTimeValue1.Name = "textBoxTimeValue1";
            this.textBoxTimeValue1.Size = new System.Drawing.Size(170, 20);
            this.textBoxTimeValue1.TabIndex = 0;
            this.textBoxTimeValue1.AllowDrop = true;
            this.textBoxTimeValue1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(330, 31);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.label10.Name = "label10";
            this.label10.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 57);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            // 
            // textBoxTimeValue2
            // 
            this.textBoxTimeValue2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxTimeValue2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.textBoxTimeValue2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllSystemSources;
            this.textBoxTimeValue2.Location = new System.Drawing.Point(150, 52);
            this.textBoxTimeValue2.Name = "textBoxTimeValue2";
            this.textBoxTimeValue2.Size = new System.Drawing.Size(170, 20);
            this.textBoxTimeValue2.TabIndex = 0;
            this.textBoxTimeValue2.AllowDrop = true;
            this.textBoxTimeValue2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(330, 57);
            this.label20.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.label20.Name = "label20";
            this.label20.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 5);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.label3.Name = "label3";
            this.label3.TabIndex = 2;
            // 
            // textBoxTimeValue3
            // 
            this.textBoxTimeValue3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxTimeValue3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.textBoxTimeValue3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllSystemSources;
            this.textBoxTimeValue3.Location = new System.Drawing.Point(150, 0);
            this.textBoxTimeValue3.Name = "textBoxTimeValue3";
            this.textBoxTimeValue3.Size = new System.Drawing.Size(170, 20);
            this.textBoxTimeValue3.TabIndex = 0;
            this.textBoxTimeValue3.AllowDrop = true;
            this.textBoxTimeValue3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(330, 5);
            this.label30.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.label30.Name = "label30";
            this.label30.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(366, 80);
            this.panel1.TabIndex = 0;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxTimeValue1);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textBoxTimeValue2);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBoxTimeValue3);
            this.panel1.Controls.Add(this.label30);
            // 
            // Vfs2SettingsRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Expanded = false;
            this.Name = "FileDeletionPanelRow";
            this.Size = new System.Drawing.Size(366, 110);
            this.label.ResumeLayout(false);
            this.label1.ResumeLayout(false);
            this.label2.ResumeLayout(false);
            this.label3.ResumeLayout(false);
            this.label10.ResumeLayout(false);
            this.label20.ResumeLayout(false);
            this.label30.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelHeadContent.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Label label1;
        private Vfs2SettingsRow.NumericTextBox textBoxTimeValue1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label2;
        private Vfs2SettingsRow.NumericTextBox textBoxTimeValue2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label3;
        private Vfs2SettingsRow.NumericTextBox textBoxTimeValue3;
        private System.Windows.Forms.Label label30;
    }
}
