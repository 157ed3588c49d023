namespace ElvaRel.Ctrls.CustomControls
{
    partial class LabelRow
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
            this.labelHeadContent = new System.Windows.Forms.Label();
            this.panelHeadContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Size = new System.Drawing.Size(500, 0);
            // 
            // panelHeadContent
            // 
            this.panelHeadContent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.panelHeadContent.Controls.Add(this.labelHeadContent);
            this.panelHeadContent.Size = new System.Drawing.Size(300, 30);
            // 
            // labelHeadContent
            // 
            this.labelHeadContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHeadContent.Location = new System.Drawing.Point(0, 0);
            this.labelHeadContent.Name = "labelHeadContent";
            this.labelHeadContent.Size = new System.Drawing.Size(300, 30);
            this.labelHeadContent.TabIndex = 0;
            this.labelHeadContent.Text = "label1";
            this.labelHeadContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LabelRow";
            this.Size = new System.Drawing.Size(500, 30);
            this.panelHeadContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelHeadContent;
    }
}
