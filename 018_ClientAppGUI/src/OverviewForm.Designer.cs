namespace ClientAppGUI
{
    partial class OverviewForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverviewForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button_removeAllJobs = new System.Windows.Forms.Button();
            this.dataGridViewJobs = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.button_ClearAllNotifications = new System.Windows.Forms.Button();
            this.dataGridView_Notifications = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.dataGridView_ShareTable = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox_Servers = new System.Windows.Forms.ComboBox();
            this.button_RemoveServer = new System.Windows.Forms.Button();
            this.button_AddServer = new System.Windows.Forms.Button();
            this.button_ServerProperties = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.text_DatabasePath = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.text_copyright = new System.Windows.Forms.Label();
            this.text_version = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewJobs)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Notifications)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ShareTable)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(13, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(659, 393);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.button_removeAllJobs);
            this.tabPage1.Controls.Add(this.dataGridViewJobs);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(651, 367);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Jobs";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button_removeAllJobs
            // 
            this.button_removeAllJobs.Location = new System.Drawing.Point(570, 6);
            this.button_removeAllJobs.Name = "button_removeAllJobs";
            this.button_removeAllJobs.Size = new System.Drawing.Size(75, 23);
            this.button_removeAllJobs.TabIndex = 2;
            this.button_removeAllJobs.Text = "Remove All";
            this.button_removeAllJobs.UseVisualStyleBackColor = true;
            this.button_removeAllJobs.Click += new System.EventHandler(this.button_clearAllJobs_Click);
            // 
            // dataGridViewJobs
            // 
            this.dataGridViewJobs.AllowUserToAddRows = false;
            this.dataGridViewJobs.AllowUserToDeleteRows = false;
            this.dataGridViewJobs.AllowUserToResizeColumns = false;
            this.dataGridViewJobs.AllowUserToResizeRows = false;
            this.dataGridViewJobs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewJobs.Location = new System.Drawing.Point(7, 35);
            this.dataGridViewJobs.Name = "dataGridViewJobs";
            this.dataGridViewJobs.ReadOnly = true;
            this.dataGridViewJobs.Size = new System.Drawing.Size(638, 326);
            this.dataGridViewJobs.TabIndex = 0;
            this.dataGridViewJobs.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewJobs_CellClick);
            this.dataGridViewJobs.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewJobs_CellDoubleClick);
            this.dataGridViewJobs.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewJobs_CellFormatting);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.button_ClearAllNotifications);
            this.tabPage3.Controls.Add(this.dataGridView_Notifications);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(651, 367);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Notifications";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // button_ClearAllNotifications
            // 
            this.button_ClearAllNotifications.Location = new System.Drawing.Point(570, 7);
            this.button_ClearAllNotifications.Name = "button_ClearAllNotifications";
            this.button_ClearAllNotifications.Size = new System.Drawing.Size(75, 23);
            this.button_ClearAllNotifications.TabIndex = 1;
            this.button_ClearAllNotifications.Text = "Clear All";
            this.button_ClearAllNotifications.UseVisualStyleBackColor = true;
            this.button_ClearAllNotifications.Click += new System.EventHandler(this.button_ClearAllNotifications_Click);
            // 
            // dataGridView_Notifications
            // 
            this.dataGridView_Notifications.AllowUserToAddRows = false;
            this.dataGridView_Notifications.AllowUserToDeleteRows = false;
            this.dataGridView_Notifications.AllowUserToResizeColumns = false;
            this.dataGridView_Notifications.AllowUserToResizeRows = false;
            this.dataGridView_Notifications.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Notifications.Location = new System.Drawing.Point(7, 35);
            this.dataGridView_Notifications.Name = "dataGridView_Notifications";
            this.dataGridView_Notifications.ReadOnly = true;
            this.dataGridView_Notifications.Size = new System.Drawing.Size(638, 326);
            this.dataGridView_Notifications.TabIndex = 0;
            this.dataGridView_Notifications.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Notifications_CellDoubleClick);
            this.dataGridView_Notifications.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_Notifications_CellFormatting);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.dataGridView_ShareTable);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(651, 367);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Configuration";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 131);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(336, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Network paths managed by selected Vaultline Storage Manager Server:";
            // 
            // dataGridView_ShareTable
            // 
            this.dataGridView_ShareTable.AllowUserToAddRows = false;
            this.dataGridView_ShareTable.AllowUserToDeleteRows = false;
            this.dataGridView_ShareTable.AllowUserToResizeColumns = false;
            this.dataGridView_ShareTable.AllowUserToResizeRows = false;
            this.dataGridView_ShareTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_ShareTable.Location = new System.Drawing.Point(7, 155);
            this.dataGridView_ShareTable.Name = "dataGridView_ShareTable";
            this.dataGridView_ShareTable.ReadOnly = true;
            this.dataGridView_ShareTable.Size = new System.Drawing.Size(638, 205);
            this.dataGridView_ShareTable.TabIndex = 4;
            this.dataGridView_ShareTable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_ShareTable_CellClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox_Servers);
            this.groupBox1.Controls.Add(this.button_RemoveServer);
            this.groupBox1.Controls.Add(this.button_AddServer);
            this.groupBox1.Controls.Add(this.button_ServerProperties);
            this.groupBox1.Location = new System.Drawing.Point(10, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(635, 77);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connnected Vaultline Storage Manager Servers";
            // 
            // comboBox_Servers
            // 
            this.comboBox_Servers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Servers.FormattingEnabled = true;
            this.comboBox_Servers.Location = new System.Drawing.Point(16, 34);
            this.comboBox_Servers.Name = "comboBox_Servers";
            this.comboBox_Servers.Size = new System.Drawing.Size(285, 21);
            this.comboBox_Servers.TabIndex = 0;
            this.comboBox_Servers.SelectedIndexChanged += new System.EventHandler(this.comboBox_Servers_SelectedIndexChanged);
            // 
            // button_RemoveServer
            // 
            this.button_RemoveServer.Location = new System.Drawing.Point(544, 34);
            this.button_RemoveServer.Name = "button_RemoveServer";
            this.button_RemoveServer.Size = new System.Drawing.Size(75, 23);
            this.button_RemoveServer.TabIndex = 2;
            this.button_RemoveServer.Text = "Remove";
            this.button_RemoveServer.UseVisualStyleBackColor = true;
            this.button_RemoveServer.Click += new System.EventHandler(this.button_RemoveServer_Click);
            // 
            // button_AddServer
            // 
            this.button_AddServer.Location = new System.Drawing.Point(382, 34);
            this.button_AddServer.Name = "button_AddServer";
            this.button_AddServer.Size = new System.Drawing.Size(75, 23);
            this.button_AddServer.TabIndex = 3;
            this.button_AddServer.Text = "Add";
            this.button_AddServer.UseVisualStyleBackColor = true;
            this.button_AddServer.Click += new System.EventHandler(this.button_AddServer_Click);
            // 
            // button_ServerProperties
            // 
            this.button_ServerProperties.Location = new System.Drawing.Point(463, 34);
            this.button_ServerProperties.Name = "button_ServerProperties";
            this.button_ServerProperties.Size = new System.Drawing.Size(75, 23);
            this.button_ServerProperties.TabIndex = 1;
            this.button_ServerProperties.Text = "Change ...";
            this.button_ServerProperties.UseVisualStyleBackColor = true;
            this.button_ServerProperties.Click += new System.EventHandler(this.button_ServerProperties_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.text_DatabasePath);
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Controls.Add(this.label4);
            this.tabPage4.Controls.Add(this.label2);
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Controls.Add(this.pictureBox1);
            this.tabPage4.Controls.Add(this.text_copyright);
            this.tabPage4.Controls.Add(this.text_version);
            this.tabPage4.Controls.Add(this.label3);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(651, 367);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "About";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // text_DatabasePath
            // 
            this.text_DatabasePath.AutoSize = true;
            this.text_DatabasePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.text_DatabasePath.Location = new System.Drawing.Point(405, 126);
            this.text_DatabasePath.MaximumSize = new System.Drawing.Size(223, 0);
            this.text_DatabasePath.Name = "text_DatabasePath";
            this.text_DatabasePath.Size = new System.Drawing.Size(24, 13);
            this.text_DatabasePath.TabIndex = 20;
            this.text_DatabasePath.Text = "n/a";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(305, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(169, 15);
            this.label5.TabIndex = 19;
            this.label5.Text = "User Controlled Archiving";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(305, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(202, 20);
            this.label4.TabIndex = 18;
            this.label4.Text = "Vaultline Storage Manager";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(306, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Configuration:";
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(284, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(2, 300);
            this.label1.TabIndex = 14;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(24, 32);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(234, 300);
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // text_copyright
            // 
            this.text_copyright.AutoSize = true;
            this.text_copyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.text_copyright.Location = new System.Drawing.Point(306, 287);
            this.text_copyright.Name = "text_copyright";
            this.text_copyright.Size = new System.Drawing.Size(70, 13);
            this.text_copyright.TabIndex = 12;
            this.text_copyright.Text = "Not Available";
            // 
            // text_version
            // 
            this.text_version.AutoSize = true;
            this.text_version.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.text_version.Location = new System.Drawing.Point(405, 97);
            this.text_version.Name = "text_version";
            this.text_version.Size = new System.Drawing.Size(24, 13);
            this.text_version.TabIndex = 10;
            this.text_version.Text = "n/a";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(306, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Version:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = MessageBoxTitle;
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.BalloonTipClicked += new System.EventHandler(this.notifyIcon1_BalloonTipClicked);
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(259, 48);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.showToolStripMenuItem.Text = "Vaultline User Controlled Archiving ...";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // OverviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 417);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Name = "OverviewForm";
            this.Text = MessageBoxTitle;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.OverviewForm_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OverviewForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OverviewForm_FormClosed);
            this.Load += new System.EventHandler(this.OverviewForm_Load);
            this.Shown += new System.EventHandler(this.OverviewForm_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OverviewForm_HelpRequested);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewJobs)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Notifications)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ShareTable)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dataGridView_ShareTable;
        private System.Windows.Forms.Button button_AddServer;
        private System.Windows.Forms.Button button_RemoveServer;
        private System.Windows.Forms.Button button_ServerProperties;
        private System.Windows.Forms.ComboBox comboBox_Servers;
        private System.Windows.Forms.DataGridView dataGridViewJobs;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button button_ClearAllNotifications;
        private System.Windows.Forms.DataGridView dataGridView_Notifications;
        private System.Windows.Forms.Button button_removeAllJobs;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label text_version;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label text_copyright;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label text_DatabasePath;
    }
}
