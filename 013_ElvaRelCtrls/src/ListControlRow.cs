/*
 * A list row control with a header strip and a content panel that is shown only when the row is
 * expanded. The header holds an add/delete panel, up/down sort arrows and an expand toggle. Each
 * property setter stores its flag and at once refreshes the child controls that depend on it, and
 * clicks on those controls are raised as the row's own events. Expanding is allowed only while
 * IsProgressiveDisclosureEnabled is true, and the row collapses whenever that becomes false.
 * Expanded height comes from _completeExpandedHeight and collapsed height from panelHeadContent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// The protected members let a derived row switch header features on. With only this
    /// constructor, the add/delete panel, the sort box and the expand toggle all start hidden.
    /// </summary>
    internal class ListControlRow : UserControl
    {
        public event EventHandler DeleteClicked;
        public event EventHandler AddClicked;
        /// <summary>
        /// Raised only by the Visibility setter, not by changes to the inherited Visible property.
        /// </summary>
        public event EventHandler VisiblityChanged;
        public event EventHandler ExpandedChanged;
        /// <summary>
        /// Raised by the Enabled setter below on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public event EventHandler EnabledChanged;
        public event EventHandler SortUpClicked;
        public event EventHandler SortDownClicked;
        private bool _isProgressiveDisclosureVisible;
        private bool _isProgressiveDisclosureEnabled;
        private bool _isAddDeleteEnabled;
        private bool _isSortable;
        private bool _isExpanded;
        private bool _isAddDeletePanelVisible;
        private bool _isDeleteButtonVisible;
        /// <summary>
        /// The constructor sets this field directly, so no VisiblityChanged event fires during
        /// construction.
        /// </summary>
        private bool _isVisible;
        private bool _isEnabled;
        private bool _isSortUpEnabled;
        private bool _isSortDownEnabled;
        /// <summary>
        /// Height the row takes when expanded. InitializeComponent assigns this.Size, which binds
        /// to the hiding Size property, so it starts at 180.
        /// </summary>
        protected int _completeExpandedHeight;

        public ListControlRow()
        {
            // Must run first, because every setter below touches child controls that this creates.
            InitializeComponent();
            InitializeAddDeleteButtons();
            _isVisible = true;
            Enabled = true;
            Expanded = false;
            IsAddDeleteEnabled = true;
            IsProgressiveDisclosureVisible = false;            
            IsProgressiveDisclosureEnabled = true;
            IsDeleteButtonVisible = true;
            // UpdateSortPanel refreshes the arrow images only while _isSortable is true, which it
            // is not yet.
            IsSortUpEnabled = true;
            IsSortDownEnabled = true;

            //Default add delete and progressive disclosure panel status
            UpdateExpandedState();
            // IsAddDeletePanelVisible is never set here, so the panel stays hidden until a derived
            // class sets it.
            UpdateAddDeletePanel();
            UpdateSortPanel();
        }

        /// <summary>
        /// Both buttons fill the same panel and overlap, so UpdateAddDeleteButtons must keep
        /// exactly one of them visible.
        /// </summary>
        private void InitializeAddDeleteButtons()
        {
            addButton1.Dock = DockStyle.Fill;
            deleteButton1.Dock = DockStyle.Fill;

            UpdateAddDeleteButtons();
        }

        /// <summary>
        /// Paints a horizontal gradient from white to light lavender over the row, then a 1-pixel
        /// bottom line with the gradient reversed.
        /// </summary>
        private void ListControlRow_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Rectangle rectangle = this.ClientRectangle;
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0), new Point(rectangle.Right, 0), Color.White, Color.FromArgb(240, 239, 255)))
            {
                graphics.FillRectangle(brush, this.ClientRectangle);
            }

            using (Brush brush2 = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0), new Point(this.ClientRectangle.Right, 0), Color.FromArgb(240, 239, 255), Color.White))
            using (Pen pen = new Pen(brush2))
            {
                graphics.DrawLine(pen, rectangle.Left, rectangle.Bottom - 1, rectangle.Right, rectangle.Bottom - 1);
            }
        }

        #region Internal Event Handler
        /// <summary>
        /// If called off the UI thread, this re-enters itself through Invoke so that AddClicked is
        /// always raised on the UI thread.
        /// </summary>
        private void addButton1_Click(Object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke(new EventHandler(addButton1_Click), new object[] { sender, e });
                return;
            }
            TriggerAddClickedEvent();            
        }

        private void deleteButton1_Click(Object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke(new EventHandler(deleteButton1_Click), new object[] { sender, e });
                return;
            }
            TriggerDeleteClickedEvent();           
        }

        private void pictureBoxPG_Click(object sender, EventArgs e)
        {
            if (IsProgressiveDisclosureEnabled)
            {
                //Always manipulates the Expanded property
                //Functions return its PG status
                Expanded = !Expanded;
                UpdateExpandedState();                   
            }
        }

        /// <summary>
        /// The arrows sit in a panel that is hidden when the row is not sortable. A click on a
        /// disabled arrow raises nothing.
        /// </summary>
        private void pictureBoxSortDown_Click(object sender, EventArgs e)
        {
            if (SortDownClicked != null && _isSortDownEnabled)
            {
                SortDownClicked(this, EventArgs.Empty);
            }
        }

        private void pictureBoxSortUp_Click(object sender, EventArgs e)
        {
            if (SortUpClicked != null && _isSortUpEnabled)
            {
                SortUpClicked(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// panelHeadContent is anchored top and bottom inside panelHead, so it stretches with this
        /// height, and the collapsed row height follows it.
        /// </summary>
        protected void SetHeaderHeight(int height)
        {
            panelHead.Height = height;
        }

        /// <summary>
        /// In the designer only the content visibility changes, so the design-time size is kept. At
        /// run time an expanded row takes _completeExpandedHeight (e.g. 180) and a collapsed one
        /// takes panelHeadContent.Height (e.g. 30). Setting Height here does not go through the
        /// Size property, so the stored expanded height is kept.
        /// </summary>
        private void UpdateExpandedState()
        {
            panelContent.Visible = Expanded;

            if (!DesignMode)
            {
                if (Expanded)
                {
                    this.Height = _completeExpandedHeight;
                }
                else
                {
                    this.Height = panelHeadContent.Height;
                }

                if (ExpandedChanged != null)
                {
                    ExpandedChanged(this, EventArgs.Empty);
                }
            }
        }

        protected void TriggerAddClickedEvent()
        {
            if (AddClicked != null)
            {
                AddClicked(this, EventArgs.Empty);
            }            
        }

        protected void TriggerDeleteClickedEvent()
        {
            if (DeleteClicked != null)
            {
                DeleteClicked(this, EventArgs.Empty);
            }
        }

        private void UpdateAddDeletePanel()
        {
            panelAddDelete.Visible = _isAddDeletePanelVisible;
        }

        /// <summary>
        /// Exactly one of Add and Remove is shown: Remove when _isDeleteButtonVisible is true, Add
        /// otherwise.
        /// </summary>
        private void UpdateAddDeleteButtons()
        {
            addButton1.Visible = !_isDeleteButtonVisible;
            deleteButton1.Visible = _isDeleteButtonVisible;
        }

        //Update to image and cursors
        private void UpdateProgressiveDisclosure()
        {
            // When enabled, the image is an up arrow if expanded and a down arrow if collapsed.
            // When disabled, it is the greyed down arrow whatever the state.
            bool isEnabled = IsProgressiveDisclosureEnabled;
            pictureBoxPG.Image = isEnabled ?
                (_isExpanded ? Properties.Resources.navigate_up :
                    Properties.Resources.navigate_down)
                : Properties.Resources.navigate_down_disabled;
            pictureBoxPG.Cursor = isEnabled ? Cursors.Hand : Cursors.Default;
        }

        /// <summary>
        /// While the row is not sortable the images are left stale. Setting IsSortable calls this
        /// method again, so they catch up.
        /// </summary>
        private void UpdateSortPanel()
        {
            flowLayoutPanelSortBox.Visible = _isSortable;

            if (_isSortable)
            {
                pictureBoxSortDown.Cursor = IsSortDownEnabled ? Cursors.Hand : Cursors.Default;
                pictureBoxSortUp.Cursor = IsSortUpEnabled ? Cursors.Hand : Cursors.Default;
                pictureBoxSortDown.Image = IsSortDownEnabled ? Properties.Resources.sort_down_16x16 : Properties.Resources.sort_down_disabled_16x16;
                pictureBoxSortUp.Image = IsSortUpEnabled ? Properties.Resources.sort_up_16x16 : Properties.Resources.sort_up_disabled_16x16;                
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The setter does not check IsProgressiveDisclosureEnabled, so code can expand a row whose
        /// toggle is disabled. It updates the toggle image, then the height and event, then
        /// repaints the gradient at the new size.
        /// </summary>
        public bool Expanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                UpdateProgressiveDisclosure();
                //Coordinate size
                UpdateExpandedState();                
                Invalidate();
            }
        }

        protected bool IsAddDeletePanelVisible
        {
            get { return _isAddDeletePanelVisible; }
            set
            {
                _isAddDeletePanelVisible = value;
                UpdateAddDeletePanel();
            }
        }

        public bool IsDeleteButtonVisible
        {
            get { return _isDeleteButtonVisible; }
            set
            {
                _isDeleteButtonVisible = value;
                UpdateAddDeleteButtons();
            }
        }

        /// <summary>
        /// Hiding the toggle makes IsProgressiveDisclosureEnabled false, and
        /// EnableProgressiveDisclosure then collapses the row.
        /// </summary>
        protected bool IsProgressiveDisclosureVisible
        {
            get { return _isProgressiveDisclosureVisible; }
            set
            {
                _isProgressiveDisclosureVisible = value;
                pictureBoxPG.Visible = _isProgressiveDisclosureVisible;
                EnableProgressiveDisclosure();
            }
        }

        /// <summary>
        /// The setter stores only its own flag, but the getter needs all three. For example,
        /// enabled true, visible false and local flag true yields false.
        /// </summary>
        public bool IsProgressiveDisclosureEnabled
        {
            get
            {
                //Return true only if Visible and Enabled
                return _isEnabled && _isProgressiveDisclosureVisible && _isProgressiveDisclosureEnabled;
            }
            set
            {
                _isProgressiveDisclosureEnabled = value;
                EnableProgressiveDisclosure();                                
            }

        }

        public bool IsAddDeleteEnabled
        {
            get { return _isAddDeleteEnabled; }
            set
            {
                _isAddDeleteEnabled = value;
                EnableAddDeleteButton();
            }
        }

        protected bool IsSortable
        {
            get { return _isSortable; }
            set
            {
                _isSortable = value;
                UpdateSortPanel();
            }
        }

        public bool IsSortUpEnabled
        {
            get { return _isSortUpEnabled; }
            set
            {
                _isSortUpEnabled = value;
                UpdateSortPanel();
            }
        }

        public bool IsSortDownEnabled
        {
            get { return _isSortDownEnabled; }
            set
            {
                _isSortDownEnabled = value;
                UpdateSortPanel();
            }
        }

        /// <summary>
        /// Sets the inherited Visible property and then always raises VisiblityChanged.
        /// </summary>
        public bool Visibility
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                this.Visible = _isVisible;

                if (VisiblityChanged != null)
                {
                    VisiblityChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Only assignments through a ListControlRow-typed reference record the expanded height.
        /// Setting base.Size, Height, or Size through a Control reference does not.
        /// </summary>
        public new Size Size
        {
            get { return base.Size; }
            set
            {
                base.Size = value;
                _completeExpandedHeight = value.Height;
            }
        }

        /// <summary>
        /// Hides Control.Enabled and never sets the base property, so child controls stay enabled.
        /// Only the add/delete buttons and the expand toggle react to it, while the sort arrows
        /// ignore it.
        /// </summary>
        public new bool Enabled
        {
            get { return _isEnabled; }
            set
            {
                //Disable (reset PG), update, and trigger event
                _isEnabled = value;
                EnableProgressiveDisclosure();
                EnableAddDeleteButton();

                //Trigger event if any
                if (EnabledChanged != null)
                {
                    EnabledChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Setting Expanded to false also refreshes the toggle image, so the early return skips
        /// nothing.
        /// </summary>
        private void EnableProgressiveDisclosure()
        {
            //Reset PG state, update graphic and return
            if (!IsProgressiveDisclosureEnabled)
            {
                Expanded = false;
                return;
            }

            //Otherwise update graphic then return
            UpdateProgressiveDisclosure();
        }

        /// <summary>
        /// The buttons are enabled only when both the row and the add/delete feature are enabled,
        /// and each one's icon is switched to match.
        /// </summary>
        private void EnableAddDeleteButton()
        {
            bool isEnabled = _isAddDeleteEnabled && _isEnabled;
            deleteButton1.Enabled = isEnabled;
            addButton1.Enabled = isEnabled;
            addButton1.Icon = isEnabled ? Properties.Resources.add_16x16 : Properties.Resources.add_16x16_disabled;
            deleteButton1.Icon = isEnabled ? Properties.Resources.remove_16x16 : Properties.Resources.remove_16x16_disabled;
        }

        protected string AddButtonText
        {
            get { return addButton1.Label; }
            set { addButton1.Label = value; }
        }
        #endregion

        #region Auto Generated
        /// <summary>
        /// Owns toolTip, so Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panelAddDelete;
        private IconButton addButton1;
        private IconButton deleteButton1;
        private System.Windows.Forms.PictureBox pictureBoxSortUp;
        private System.Windows.Forms.PictureBox pictureBoxSortDown;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSortBox;
        public System.Windows.Forms.Panel panelHeadContent;
        private System.Windows.Forms.PictureBox pictureBoxPG;
        public System.Windows.Forms.Panel panelHead;
        protected System.Windows.Forms.ToolTip toolTip;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 30-pixel header over a 150-pixel content panel at y=30, for a 400x180 row.
        /// deleteButton1 starts hidden here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBoxPG = new System.Windows.Forms.PictureBox();
            this.panelContent = new System.Windows.Forms.Panel();
            this.panelHead = new System.Windows.Forms.Panel();
            this.panelHeadContent = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panelAddDelete = new System.Windows.Forms.Panel();
            this.addButton1 = new ElvaRel.Ctrls.IconButton();
            this.deleteButton1 = new ElvaRel.Ctrls.IconButton();
            this.flowLayoutPanelSortBox = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBoxSortUp = new System.Windows.Forms.PictureBox();
            this.pictureBoxSortDown = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPG)).BeginInit();
            this.panelHead.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelAddDelete.SuspendLayout();
            this.flowLayoutPanelSortBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSortUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSortDown)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxPG
            // 
            this.pictureBoxPG.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxPG.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxPG.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxPG.Image = global::ElvaRel.Ctrls.Properties.Resources.navigate_down;
            this.pictureBoxPG.Location = new System.Drawing.Point(108, 0);
            this.pictureBoxPG.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxPG.Name = "pictureBoxPG";
            this.pictureBoxPG.Size = new System.Drawing.Size(30, 30);
            this.pictureBoxPG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxPG.TabIndex = 4;
            this.pictureBoxPG.TabStop = false;
            this.pictureBoxPG.Click += new System.EventHandler(this.pictureBoxPG_Click);
            // 
            // panelContent
            // 
            this.panelContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(255)))));
            this.panelContent.Location = new System.Drawing.Point(0, 30);
            this.panelContent.Margin = new System.Windows.Forms.Padding(0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(400, 150);
            this.panelContent.TabIndex = 5;
            // 
            // panelHead
            // 
            this.panelHead.BackColor = System.Drawing.Color.Transparent;
            this.panelHead.Controls.Add(this.panelHeadContent);
            this.panelHead.Controls.Add(this.tableLayoutPanel2);
            this.panelHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHead.Location = new System.Drawing.Point(0, 0);
            this.panelHead.Margin = new System.Windows.Forms.Padding(0);
            this.panelHead.Name = "panelHead";
            this.panelHead.Size = new System.Drawing.Size(400, 30);
            this.panelHead.TabIndex = 6;
            // 
            // panelHeadContent
            // 
            this.panelHeadContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelHeadContent.Location = new System.Drawing.Point(0, 0);
            this.panelHeadContent.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeadContent.Name = "panelHeadContent";
            this.panelHeadContent.Size = new System.Drawing.Size(262, 30);
            this.panelHeadContent.TabIndex = 6;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.panelAddDelete, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanelSortBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.pictureBoxPG, 2, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(262, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(138, 30);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // panelAddDelete
            // 
            this.panelAddDelete.Controls.Add(this.addButton1);
            this.panelAddDelete.Controls.Add(this.deleteButton1);
            this.panelAddDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAddDelete.Location = new System.Drawing.Point(3, 3);
            this.panelAddDelete.Name = "panelAddDelete";
            this.panelAddDelete.Size = new System.Drawing.Size(74, 24);
            this.panelAddDelete.TabIndex = 3;
            // 
            // addButton1
            // 
            this.addButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addButton1.DisabledIcon = null;
            this.addButton1.Icon = global::ElvaRel.Ctrls.Properties.Resources.add_16x16;
            this.addButton1.Label = "Add";
            this.addButton1.Location = new System.Drawing.Point(41, 1);
            this.addButton1.Name = "addButton1";
            this.addButton1.Size = new System.Drawing.Size(30, 23);
            this.addButton1.TabIndex = 1;
            this.addButton1.Clicked += new System.EventHandler(this.addButton1_Click);
            // 
            // deleteButton1
            // 
            this.deleteButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deleteButton1.DisabledIcon = null;
            this.deleteButton1.Icon = global::ElvaRel.Ctrls.Properties.Resources.remove_16x16;
            this.deleteButton1.Label = "Remove";
            this.deleteButton1.Location = new System.Drawing.Point(3, 0);
            this.deleteButton1.Name = "deleteButton1";
            this.deleteButton1.Size = new System.Drawing.Size(32, 24);
            this.deleteButton1.TabIndex = 0;
            this.deleteButton1.Visible = false;
            this.deleteButton1.Clicked += new System.EventHandler(this.deleteButton1_Click);
            // 
            // flowLayoutPanelSortBox
            // 
            this.flowLayoutPanelSortBox.Controls.Add(this.pictureBoxSortUp);
            this.flowLayoutPanelSortBox.Controls.Add(this.pictureBoxSortDown);
            this.flowLayoutPanelSortBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelSortBox.Location = new System.Drawing.Point(80, 3);
            this.flowLayoutPanelSortBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.flowLayoutPanelSortBox.Name = "flowLayoutPanelSortBox";
            this.flowLayoutPanelSortBox.Size = new System.Drawing.Size(28, 27);
            this.flowLayoutPanelSortBox.TabIndex = 6;
            this.flowLayoutPanelSortBox.WrapContents = false;
            // 
            // pictureBoxSortUp
            // 
            this.pictureBoxSortUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxSortUp.Image = global::ElvaRel.Ctrls.Properties.Resources.sort_up_16x16;
            this.pictureBoxSortUp.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxSortUp.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxSortUp.Name = "pictureBoxSortUp";
            this.pictureBoxSortUp.Size = new System.Drawing.Size(14, 24);
            this.pictureBoxSortUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxSortUp.TabIndex = 4;
            this.pictureBoxSortUp.TabStop = false;
            this.pictureBoxSortUp.Click += new System.EventHandler(this.pictureBoxSortUp_Click);
            // 
            // pictureBoxSortDown
            // 
            this.pictureBoxSortDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxSortDown.Image = global::ElvaRel.Ctrls.Properties.Resources.sort_down_16x16;
            this.pictureBoxSortDown.Location = new System.Drawing.Point(14, 0);
            this.pictureBoxSortDown.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxSortDown.Name = "pictureBoxSortDown";
            this.pictureBoxSortDown.Size = new System.Drawing.Size(14, 24);
            this.pictureBoxSortDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxSortDown.TabIndex = 5;
            this.pictureBoxSortDown.TabStop = false;
            this.pictureBoxSortDown.Click += new System.EventHandler(this.pictureBoxSortDown_Click);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 20000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // ListControlRow
            // 
            this.Controls.Add(this.panelHead);
            this.Controls.Add(this.panelContent);
            this.Name = "ListControlRow";
            this.Size = new System.Drawing.Size(400, 180);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ListControlRow_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPG)).EndInit();
            this.panelHead.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panelAddDelete.ResumeLayout(false);
            this.flowLayoutPanelSortBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSortUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSortDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
