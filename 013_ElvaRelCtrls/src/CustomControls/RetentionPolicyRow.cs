/*
 * Row that shows a retention policy's name with Edit and Remove icon buttons. Each button's
 * Clicked is raised again as EditClicked or RemoveClicked, with the row as sender, so a host can
 * find the row's Policy. IsDeletable shows or hides the Remove button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ElvaRel.Ctrls.CustomControls
{
    /// <summary>
    /// Row for a Retention Policy folder
    /// </summary>
    internal class RetentionPolicyRow : ListControlRow
    {
        public event EventHandler RemoveClicked;

        public event EventHandler EditClicked;

        public RetentionPolicyRow()
        {
            
            InitializeComponent();            
        }

        #region Retention Policy part

        private RetentionPolicy _policy;

        [Browsable(false)]
        public RetentionPolicy Policy
        {
            get
            {
                return _policy;
            }
            set
            {
                _policy = value;

                // A null policy shows an empty label instead of the stale name.
                UpdateLabel();
            }
        }

        private void UpdateLabel()
        {
            if (_policy != null)
            {
                label1.Text = _policy.PolicyName;
            }
            else
            {
                label1.Text = string.Empty;
            }
        }

        [Browsable(false)]
        public bool IsDeletable
        {
            get
            {
                return iconButton1.Visible;
            }
            set
            {
                iconButton1.Visible = value;
            }
        }

		#endregion

        private void iconButton1_Click(object sender, EventArgs e)
        {
            // The sender passed on is the row, not the button, and the button's own event args are
            // passed through unchanged.
            if (RemoveClicked != null)
            {
                RemoveClicked(this, e);
            }
        }

        /// <summary>
        /// The Edit icon button's handler; it raises EditClicked.
        /// </summary>
        private void iconButton2_Click(object sender, EventArgs e)
        {
            if (EditClicked != null)
            {
                EditClicked(this, e);
            }
        }

        #region Component Designer generated code

        private IContainer components;
        private Label label1;
        private IconButton iconButton1;
        private TableLayoutPanel tableLayoutPanel2;
        private IconButton iconButton2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table gives the label whatever width is left after two fixed 80-pixel columns for
        /// Edit and Remove; AutoEllipsis cuts long policy names with an ellipsis instead of
        /// wrapping them.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.iconButton1 = new IconButton();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.iconButton2 = new IconButton();
            this.panelHeadContent.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Size = new Size(366, 1);
            // 
            // panelHeadContent
            // 
            this.panelHeadContent.Controls.Add(this.tableLayoutPanel2);
            this.panelHeadContent.Size = new Size(228, 30);
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(62, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // iconButton1
            // 
            this.iconButton1.Cursor = Cursors.Hand;
            this.iconButton1.DisabledIcon = null;
            this.iconButton1.Dock = DockStyle.Fill;
            this.iconButton1.Icon = ElvaRel.Ctrls.Properties.Resources.remove_16x16;
            this.iconButton1.Label = "Remove";
            this.iconButton1.Location = new Point(151, 3);
            this.iconButton1.Name = "iconButton1";
            this.iconButton1.Size = new Size(74, 24);
            this.iconButton1.TabIndex = 1;
            this.iconButton1.Clicked += new EventHandler(this.iconButton1_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel2.Controls.Add(this.iconButton1, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.iconButton2, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(228, 30);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // iconButton2
            // 
            this.iconButton2.Cursor = Cursors.Hand;
            this.iconButton2.DisabledIcon = null;
            this.iconButton2.Dock = DockStyle.Fill;
            this.iconButton2.Icon = ElvaRel.Ctrls.Properties.Resources.edit16x16;
            this.iconButton2.Label = "Edit";
            this.iconButton2.Location = new Point(71, 3);
            this.iconButton2.Name = "iconButton2";
            this.iconButton2.Size = new Size(74, 24);
            this.iconButton2.TabIndex = 2;
            this.iconButton2.Clicked += new EventHandler(this.iconButton2_Click);
            // 
            // RetentionPolicyRow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "RetentionPolicyRow";
            this.Size = new Size(366, 31);
            this.panelHeadContent.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
