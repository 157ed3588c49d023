namespace CertSelector
{
    partial class AdvanceBindingDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBox_ComputerName;
        private System.Windows.Forms.DataGridView dataGridView_CertificateList;
        private System.Windows.Forms.Button button_View;
        private System.Windows.Forms.Button button_Import;
        private System.Windows.Forms.Button button_Create;
        private System.Windows.Forms.Button button_Bind;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog_ImportCertificate;
        private System.Windows.Forms.Label label_BindingInfo;
        private System.Windows.Forms.Button button_ViewCertificate;
        private System.Windows.Forms.Button button_Refresh;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvanceBindingDialog));
            this.textBox_ComputerName = new System.Windows.Forms.TextBox();
            this.dataGridView_CertificateList = new System.Windows.Forms.DataGridView();
            this.button_View = new System.Windows.Forms.Button();
            this.button_Import = new System.Windows.Forms.Button();
            this.button_Create = new System.Windows.Forms.Button();
            this.button_Bind = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog_ImportCertificate = new System.Windows.Forms.OpenFileDialog();
            this.label_BindingInfo = new System.Windows.Forms.Label();
            this.button_ViewCertificate = new System.Windows.Forms.Button();
            this.button_Refresh = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CertificateList)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_ComputerName
            // 
            this.textBox_ComputerName.Location = new System.Drawing.Point(18, 36);
            this.textBox_ComputerName.Name = "textBox_ComputerName";
            this.textBox_ComputerName.Size = new System.Drawing.Size(533, 20);
            this.textBox_ComputerName.TabIndex = 0;
            this.textBox_ComputerName.TextChanged += new System.EventHandler(this.textBox_ComputerName_TextChanged);
            // 
            // dataGridView_CertificateList
            // 
            this.dataGridView_CertificateList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_CertificateList.Location = new System.Drawing.Point(18, 73);
            this.dataGridView_CertificateList.MultiSelect = false;
            this.dataGridView_CertificateList.Name = "dataGridView_CertificateList";
            this.dataGridView_CertificateList.ReadOnly = true;
            this.dataGridView_CertificateList.Size = new System.Drawing.Size(564, 170);
            this.dataGridView_CertificateList.TabIndex = 10;
            this.dataGridView_CertificateList.TabStop = false;
            this.dataGridView_CertificateList.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dataGridView_CertificateList_RowStateChanged);
            // 
            // button_View
            // 
            this.button_View.Location = new System.Drawing.Point(18, 260);
            this.button_View.Name = "button_View";
            this.button_View.Size = new System.Drawing.Size(155, 27);
            this.button_View.TabIndex = 2;
            this.button_View.Text = "View Selected Certificate";
            this.button_View.UseVisualStyleBackColor = true;
            this.button_View.Click += new System.EventHandler(this.button_View_Click);
            // 
            // button_Import
            // 
            this.button_Import.Location = new System.Drawing.Point(222, 260);
            this.button_Import.Name = "button_Import";
            this.button_Import.Size = new System.Drawing.Size(155, 27);
            this.button_Import.TabIndex = 3;
            this.button_Import.Text = "Import From File";
            this.button_Import.UseVisualStyleBackColor = true;
            this.button_Import.Click += new System.EventHandler(this.button_Import_Click);
            // 
            // button_Create
            // 
            this.button_Create.Location = new System.Drawing.Point(426, 260);
            this.button_Create.Name = "button_Create";
            this.button_Create.Size = new System.Drawing.Size(155, 27);
            this.button_Create.TabIndex = 4;
            this.button_Create.Text = "Create Self-Signed Certificate";
            this.button_Create.UseVisualStyleBackColor = true;
            this.button_Create.Click += new System.EventHandler(this.button_Create_Click);
            // 
            // button_Bind
            // 
            this.button_Bind.Location = new System.Drawing.Point(426, 338);
            this.button_Bind.Name = "button_Bind";
            this.button_Bind.Size = new System.Drawing.Size(155, 27);
            this.button_Bind.TabIndex = 6;
            this.button_Bind.Text = "Bind";
            this.button_Bind.UseVisualStyleBackColor = true;
            this.button_Bind.Click += new System.EventHandler(this.button_Bind_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Filter:";
            // 
            // label_BindingInfo
            // 
            this.label_BindingInfo.AutoSize = true;
            this.label_BindingInfo.Location = new System.Drawing.Point(15, 309);
            this.label_BindingInfo.Name = "label_BindingInfo";
            this.label_BindingInfo.Size = new System.Drawing.Size(137, 13);
            this.label_BindingInfo.TabIndex = 10;
            this.label_BindingInfo.Text = "Current Binding Information:";
            // 
            // button_ViewCertificate
            // 
            this.button_ViewCertificate.Location = new System.Drawing.Point(18, 338);
            this.button_ViewCertificate.Name = "button_ViewCertificate";
            this.button_ViewCertificate.Size = new System.Drawing.Size(155, 27);
            this.button_ViewCertificate.TabIndex = 5;
            this.button_ViewCertificate.Text = "View Current Certificate";
            this.button_ViewCertificate.UseVisualStyleBackColor = true;
            // 
            // button_Refresh
            // 
            this.button_Refresh.Image = ((System.Drawing.Image)(resources.GetObject("button_Refresh.Image")));
            this.button_Refresh.Location = new System.Drawing.Point(558, 34);
            this.button_Refresh.Name = "button_Refresh";
            this.button_Refresh.Size = new System.Drawing.Size(23, 23);
            this.button_Refresh.TabIndex = 1;
            this.button_Refresh.UseVisualStyleBackColor = true;
            this.button_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);
            // 
            // AdvanceBindingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 378);
            this.Controls.Add(this.button_Refresh);
            this.Controls.Add(this.button_ViewCertificate);
            this.Controls.Add(this.label_BindingInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_Bind);
            this.Controls.Add(this.button_Create);
            this.Controls.Add(this.button_Import);
            this.Controls.Add(this.button_View);
            this.Controls.Add(this.dataGridView_CertificateList);
            this.Controls.Add(this.textBox_ComputerName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvanceBindingDialog";
            this.Text = "Vaultline Suite - HTTPS Configuration";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.AdvanceBindingDialog_HelpButtonClicked);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AdvanceBindingDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CertificateList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
