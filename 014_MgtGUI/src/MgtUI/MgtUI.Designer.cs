using System;
using System.Drawing;
using System.Windows.Forms;
using MgtGUI.Properties;

namespace MgtUI
{
    partial class MgtUI
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private DataGridView dataGridViewVaults;
        private DataGridView dataGridViewServers;
        private SplitContainer splitContainer1;
        private Timer timer1;
        private Panel panel1;
        private Timer timer2;
        private DataGridViewImageColumn ledVaultStatus;
        private DataGridViewCheckBoxColumn vaultMonitoring;
        private DataGridViewTextBoxColumn vaultName;
        private DataGridViewTextBoxColumn vaultType;
        private DataGridViewTextBoxColumn vaultStatus;
        private DataGridViewTextBoxColumn accessStatus;
        private DataGridViewTextBoxColumn vaultID;
        private DataGridViewButtonColumn deleteVault;
        private SaveFileDialog saveFileDialog1;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripButton toolStripButton1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton hideVaultsToolStripButton;
        private ToolStripButton switchViewToolStripButton;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem accessTestSettingsToolStripMenuItem;
        private ToolStripMenuItem eMailSettingsToolStripMenuItem;
        private ToolStrip toolStrip1;
        private DataGridViewImageColumn ledServerStatus;
        private DataGridViewTextBoxColumn serverName;
        private DataGridViewTextBoxColumn version;
        private DataGridViewTextBoxColumn serverStatus;
        private DataGridViewTextBoxColumn volumeConsumption;
        private DataGridViewButtonColumn startPSMGUI;
        private DataGridViewButtonColumn logCollector;
        private DataGridViewButtonColumn deleteServer;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripMenuItem configurationFilesPathSettingsToolStripMenuItem;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem importServerListToolStripMenuItem;
        private OpenFileDialog openFileDialog1;
        private ToolStripDropDownButton toolStripDropDownButton3;
        private ToolStripMenuItem generateOneReportFileForAllServersToolStripMenuItem1;
        private ToolStripMenuItem generateSeparateReportFileForEachServerToolStripMenuItem;
        private FolderBrowserDialog folderBrowserDialog1;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MgtUI));
            this.dataGridViewVaults = new System.Windows.Forms.DataGridView();
            this.ledVaultStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.vaultMonitoring = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.vaultName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vaultType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vaultStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.accessStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vaultID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deleteVault = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewServers = new System.Windows.Forms.DataGridView();
            this.ledServerStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.serverName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.version = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serverStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.volumeConsumption = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startPSMGUI = new System.Windows.Forms.DataGridViewButtonColumn();
            this.logCollector = new System.Windows.Forms.DataGridViewButtonColumn();
            this.deleteServer = new System.Windows.Forms.DataGridViewButtonColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.hideVaultsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.switchViewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.eMailSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accessTestSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationFilesPathSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importServerListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.generateSeparateReportFileForEachServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateOneReportFileForAllServersToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVaults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewVaults
            // 
            this.dataGridViewVaults.AllowUserToAddRows = false;
            this.dataGridViewVaults.AllowUserToDeleteRows = false;
            this.dataGridViewVaults.AllowUserToResizeColumns = false;
            this.dataGridViewVaults.AllowUserToResizeRows = false;
            this.dataGridViewVaults.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(211)))), ((int)(((byte)(255)))));
            this.dataGridViewVaults.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewVaults.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dataGridViewVaults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewVaults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ledVaultStatus,
            this.vaultMonitoring,
            this.vaultName,
            this.vaultType,
            this.vaultStatus,
            this.accessStatus,
            this.vaultID,
            this.deleteVault});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(211)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(211)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewVaults.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewVaults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewVaults.GridColor = System.Drawing.SystemColors.Window;
            this.dataGridViewVaults.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewVaults.Name = "dataGridViewVaults";
            this.dataGridViewVaults.RowHeadersVisible = false;
            this.dataGridViewVaults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewVaults.Size = new System.Drawing.Size(982, 304);
            this.dataGridViewVaults.TabIndex = 10;
            this.dataGridViewVaults.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewVaults_CellClick);
            this.dataGridViewVaults.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewVaults_CellMouseEnter);
            this.dataGridViewVaults.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewVaults_Scroll);
            // 
            // ledVaultStatus
            // 
            this.ledVaultStatus.HeaderText = "";
            this.ledVaultStatus.MinimumWidth = 50;
            this.ledVaultStatus.Name = "ledVaultStatus";
            this.ledVaultStatus.Width = 50;
            // 
            // vaultMonitoring
            // 
            this.vaultMonitoring.HeaderText = "Monitoring";
            this.vaultMonitoring.MinimumWidth = 60;
            this.vaultMonitoring.Name = "vaultMonitoring";
            this.vaultMonitoring.TrueValue = "";
            this.vaultMonitoring.Width = 60;
            // 
            // vaultName
            // 
            this.vaultName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.vaultName.HeaderText = "Storage Vault";
            this.vaultName.Name = "vaultName";
            this.vaultName.ReadOnly = true;
            // 
            // vaultType
            // 
            this.vaultType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.vaultType.HeaderText = "Type";
            this.vaultType.Name = "vaultType";
            this.vaultType.ReadOnly = true;
            // 
            // vaultStatus
            // 
            this.vaultStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.vaultStatus.HeaderText = "Status";
            this.vaultStatus.Name = "vaultStatus";
            this.vaultStatus.ReadOnly = true;
            // 
            // accessStatus
            // 
            this.accessStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.accessStatus.HeaderText = "Access Status";
            this.accessStatus.Name = "accessStatus";
            this.accessStatus.ReadOnly = true;
            this.accessStatus.Visible = false;
            // 
            // vaultID
            // 
            this.vaultID.HeaderText = "";
            this.vaultID.Name = "vaultID";
            this.vaultID.Visible = false;
            // 
            // deleteVault
            // 
            this.deleteVault.HeaderText = "";
            this.deleteVault.Name = "deleteVault";
            this.deleteVault.ReadOnly = true;
            this.deleteVault.Text = "Remove";
            this.deleteVault.UseColumnTextForButtonValue = true;
            this.deleteVault.Visible = false;
            // 
            // dataGridViewServers
            // 
            this.dataGridViewServers.AllowUserToAddRows = false;
            this.dataGridViewServers.AllowUserToDeleteRows = false;
            this.dataGridViewServers.AllowUserToResizeColumns = false;
            this.dataGridViewServers.AllowUserToResizeRows = false;
            this.dataGridViewServers.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dataGridViewServers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewServers.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dataGridViewServers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewServers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ledServerStatus,
            this.serverName,
            this.version,
            this.serverStatus,
            this.volumeConsumption,
            this.startPSMGUI,
            this.logCollector,
            this.deleteServer});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(211)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(211)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewServers.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewServers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewServers.GridColor = System.Drawing.SystemColors.Window;
            this.dataGridViewServers.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewServers.Name = "dataGridViewServers";
            this.dataGridViewServers.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(211)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewServers.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewServers.RowHeadersWidth = 25;
            this.dataGridViewServers.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(211)))), ((int)(((byte)(255)))));
            this.dataGridViewServers.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewServers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewServers.Size = new System.Drawing.Size(982, 227);
            this.dataGridViewServers.TabIndex = 8;
            this.dataGridViewServers.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewServers_CellClick);
            this.dataGridViewServers.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewServers_Scroll);
            // 
            // ledServerStatus
            // 
            this.ledServerStatus.HeaderText = "";
            this.ledServerStatus.Name = "ledServerStatus";
            this.ledServerStatus.ReadOnly = true;
            this.ledServerStatus.Width = 50;
            // 
            // serverName
            // 
            this.serverName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.serverName.HeaderText = "Server Name";
            this.serverName.Name = "serverName";
            this.serverName.ReadOnly = true;
            this.serverName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // version
            // 
            this.version.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.version.HeaderText = "Version";
            this.version.Name = "version";
            this.version.ReadOnly = true;
            this.version.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // serverStatus
            // 
            this.serverStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.serverStatus.HeaderText = "Status";
            this.serverStatus.Name = "serverStatus";
            this.serverStatus.ReadOnly = true;
            this.serverStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // volumeConsumption
            // 
            this.volumeConsumption.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.volumeConsumption.HeaderText = "Managed Storage Volume";
            this.volumeConsumption.Name = "volumeConsumption";
            this.volumeConsumption.ReadOnly = true;
            this.volumeConsumption.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // startPSMGUI
            // 
            this.startPSMGUI.HeaderText = "";
            this.startPSMGUI.Name = "startPSMGUI";
            this.startPSMGUI.ReadOnly = true;
            this.startPSMGUI.Text = "Manage ...";
            this.startPSMGUI.UseColumnTextForButtonValue = true;
            // 
            // logCollector
            // 
            this.logCollector.HeaderText = "";
            this.logCollector.Name = "logCollector";
            this.logCollector.ReadOnly = true;
            this.logCollector.Text = "Log Files ...";
            this.logCollector.UseColumnTextForButtonValue = true;
            // 
            // deleteServer
            // 
            this.deleteServer.HeaderText = "";
            this.deleteServer.Name = "deleteServer";
            this.deleteServer.ReadOnly = true;
            this.deleteServer.Text = "Remove";
            this.deleteServer.UseColumnTextForButtonValue = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewServers);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewVaults);
            this.splitContainer1.Size = new System.Drawing.Size(984, 537);
            this.splitContainer1.SplitterDistance = 229;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 15;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(246)))), ((int)(((byte)(248)))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 282);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(982, 22);
            this.statusStrip1.TabIndex = 11;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(26, 17);
            this.toolStripStatusLabel1.Text = "Idle";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(941, 17);
            this.toolStripStatusLabel2.Spring = true;
            this.toolStripStatusLabel2.Text = "Build";
            this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(984, 537);
            this.panel1.TabIndex = 17;
            // 
            // timer2
            // 
            this.timer2.Interval = 4000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            this.saveFileDialog1.FileName = "Storage Vaults";
            this.saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.BackColor = System.Drawing.SystemColors.Window;
            this.toolStripTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(300, 25);
            this.toolStripTextBox1.ToolTipText = "Enter Server to Monitor";
            this.toolStripTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox1_KeyDown);
            this.toolStripTextBox1.Click += new System.EventHandler(this.toolStripTextBox1_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::MgtGUI.Properties.Resources.add2;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(84, 22);
            this.toolStripButton1.Text = "Add Server";
            this.toolStripButton1.ToolTipText = "Add Specified Server to List";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // hideVaultsToolStripButton
            // 
            this.hideVaultsToolStripButton.Image = global::MgtGUI.Properties.Resources.navigate_up;
            this.hideVaultsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.hideVaultsToolStripButton.Name = "hideVaultsToolStripButton";
            this.hideVaultsToolStripButton.Size = new System.Drawing.Size(130, 22);
            this.hideVaultsToolStripButton.Text = "Hide Storage Vaults";
            this.hideVaultsToolStripButton.ToolTipText = "Hide/Show Storage Vaults for Selected Server";
            this.hideVaultsToolStripButton.Click += new System.EventHandler(this.hideVaultsToolStripButton_Click);
            // 
            // switchViewToolStripButton
            // 
            this.switchViewToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("switchViewToolStripButton.Image")));
            this.switchViewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.switchViewToolStripButton.Name = "switchViewToolStripButton";
            this.switchViewToolStripButton.Size = new System.Drawing.Size(90, 22);
            this.switchViewToolStripButton.Text = "Switch View";
            this.switchViewToolStripButton.ToolTipText = "Switch between Horizontal and Vertical Split View";
            this.switchViewToolStripButton.Click += new System.EventHandler(this.switchViewToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eMailSettingsToolStripMenuItem,
            this.accessTestSettingsToolStripMenuItem,
            this.configurationFilesPathSettingsToolStripMenuItem,
            this.importServerListToolStripMenuItem});
            this.toolStripDropDownButton1.Image = global::MgtGUI.Properties.Resources.settings;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(78, 22);
            this.toolStripDropDownButton1.Text = "Settings";
            this.toolStripDropDownButton1.ToolTipText = "Configure Settings";
            // 
            // eMailSettingsToolStripMenuItem
            // 
            this.eMailSettingsToolStripMenuItem.Name = "eMailSettingsToolStripMenuItem";
            this.eMailSettingsToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.eMailSettingsToolStripMenuItem.Text = "E-Mail ...";
            this.eMailSettingsToolStripMenuItem.Click += new System.EventHandler(this.eMailSettingsToolStripMenuItem_Click);
            // 
            // accessTestSettingsToolStripMenuItem
            // 
            this.accessTestSettingsToolStripMenuItem.Name = "accessTestSettingsToolStripMenuItem";
            this.accessTestSettingsToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.accessTestSettingsToolStripMenuItem.Text = "Access Test ...";
            this.accessTestSettingsToolStripMenuItem.Click += new System.EventHandler(this.accessTestSettingsToolStripMenuItem_Click);
            // 
            // configurationFilesPathSettingsToolStripMenuItem
            // 
            this.configurationFilesPathSettingsToolStripMenuItem.Name = "configurationFilesPathSettingsToolStripMenuItem";
            this.configurationFilesPathSettingsToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.configurationFilesPathSettingsToolStripMenuItem.Text = "Change Configuration Path ...";
            this.configurationFilesPathSettingsToolStripMenuItem.Click += new System.EventHandler(this.configurationFilesPathSettingsToolStripMenuItem_Click);
            // 
            // importServerListToolStripMenuItem
            // 
            this.importServerListToolStripMenuItem.Name = "importServerListToolStripMenuItem";
            this.importServerListToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.importServerListToolStripMenuItem.Text = "Import Server List ...";
            this.importServerListToolStripMenuItem.Click += new System.EventHandler(this.importServerListToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(223)))), ((int)(((byte)(240)))));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox1,
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.hideVaultsToolStripButton,
            this.switchViewToolStripButton,
            this.toolStripSeparator4,
            this.toolStripDropDownButton3,
            this.toolStripSeparator5,
            this.toolStripDropDownButton1,
            this.toolStripDropDownButton2,
            this.toolStripSeparator3});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(984, 25);
            this.toolStrip1.TabIndex = 16;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButton3
            // 
            this.toolStripDropDownButton3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generateSeparateReportFileForEachServerToolStripMenuItem,
            this.generateOneReportFileForAllServersToolStripMenuItem1});
            this.toolStripDropDownButton3.Image = global::MgtGUI.Properties.Resources.report;
            this.toolStripDropDownButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            this.toolStripDropDownButton3.Size = new System.Drawing.Size(88, 22);
            this.toolStripDropDownButton3.Text = "Reporting";
            // 
            // generateSeparateReportFileForEachServerToolStripMenuItem
            // 
            this.generateSeparateReportFileForEachServerToolStripMenuItem.Name = "generateSeparateReportFileForEachServerToolStripMenuItem";
            this.generateSeparateReportFileForEachServerToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
            this.generateSeparateReportFileForEachServerToolStripMenuItem.Text = "Generate Separate Files For Each Server ...";
            this.generateSeparateReportFileForEachServerToolStripMenuItem.Click += new System.EventHandler(this.generateSeparateReportFileForEachServerToolStripMenuItem_Click);
            // 
            // generateOneReportFileForAllServersToolStripMenuItem1
            // 
            this.generateOneReportFileForAllServersToolStripMenuItem1.Name = "generateOneReportFileForAllServersToolStripMenuItem1";
            this.generateOneReportFileForAllServersToolStripMenuItem1.Size = new System.Drawing.Size(310, 22);
            this.generateOneReportFileForAllServersToolStripMenuItem1.Text = "Generate One File Containing All Servers ...";
            this.generateOneReportFileForAllServersToolStripMenuItem1.Click += new System.EventHandler(this.generateOneReportFileForAllServersToolStripMenuItem1_Click);
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.toolStripDropDownButton2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripDropDownButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(69)))), ((int)(((byte)(106)))));
            this.toolStripDropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton2.Image")));
            this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Size = new System.Drawing.Size(25, 22);
            this.toolStripDropDownButton2.Text = "?";
            this.toolStripDropDownButton2.ToolTipText = "Help/About";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FilterIndex = 2;
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "CSV Report";
            // 
            // MgtUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(223)))), ((int)(((byte)(240)))));
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MgtUI";
            this.Text = "Contoso Status Monitor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MgtUI_FormClosing);
            this.Load += new System.EventHandler(this.MgtUI_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MgtUI_HelpRequested);
            this.Move += new System.EventHandler(this.MgtUI_Move);
            this.Resize += new System.EventHandler(this.MgtUI_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVaults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewServers)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private static String _userPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        private static String _configFilesPath = System.IO.Path.Combine(_userPath, @"PoINT\PoINT Storage Manager");
        private static String _guiSettingsConfigFile = System.IO.Path.Combine(_configFilesPath, "mgtui.gui.settings.xml");

    }
}
