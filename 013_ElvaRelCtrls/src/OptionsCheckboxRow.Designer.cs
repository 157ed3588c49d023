namespace ElvaRel.Ctrls
{
    partial class OptionsCheckboxRow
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
            this.checkboxLabel1 = new CheckboxLabel();
            this.panelHeadContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeadContent
            // 
            this.panelHeadContent.Controls.Add(this.checkboxLabel1);
            // 
            // checkboxLabel1
            // 
            this.checkboxLabel1.Checked = false;
            this.checkboxLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkboxLabel1.Enabled = true;
            this.checkboxLabel1.Label = "label1";
            this.checkboxLabel1.Location = new System.Drawing.Point(0, 0);
            this.checkboxLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.checkboxLabel1.Name = "checkboxLabel1";
            this.checkboxLabel1.Offset = 50;
            this.checkboxLabel1.ReadOnly = false;
            this.checkboxLabel1.Size = new System.Drawing.Size(262, 30);
            this.checkboxLabel1.TabIndex = 5;
            // 
            // OptionsCheckboxRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OptionsCheckboxRow";
            this.panelHeadContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private CheckboxLabel checkboxLabel1;
    }
}
