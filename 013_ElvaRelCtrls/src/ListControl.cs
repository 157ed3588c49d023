/*
 * Stacks its child controls vertically in Controls order and, unless AutoScroll is on, resizes
 * itself to fit them. Added children are stretched to the control's width. ListControlRow children
 * are also wired up, so expanding, hiding or moving a row re-stacks everything through
 * CalculateOffsets. A delete click removes the row unless a RowDeleting handler sets
 * AbortDeletion. Removing any child re-stacks the rows and raises RowDeleted, a height change
 * raises HeightChanged, and an actual move raises SortOrderChanged. Grey lines are painted along
 * the top and bottom edges.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using ElvaRel.Ctrls.CustomControls;

namespace ElvaRel.Ctrls {
    internal class ListControl : UserControl {
        private bool _bDeleteRows = true;
        private bool _bEnabled = true;
        private bool _bDrawLines = true;
        private bool _bDrawTopLines = true;
        /// <summary>
        /// One delegate instance is kept so that DeleteRows and ControlRemoved detach exactly what
        /// ControlAdded attached.
        /// </summary>
        private EventHandler _deleteRowHandler;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        public event RowDeletingEventHandler RowDeleting;

        public event EventHandler RowDeleted;

        public event EventHandler HeightChanged;

        public event EventHandler SortOrderChanged;

        public ListControl() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            _deleteRowHandler = new EventHandler(row_DeleteClicked);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs when the control is first loaded: it matches every child's width to the control and
        /// then stacks them.
        /// </summary>
        private void ListControl_Load(object sender, EventArgs e) {
            foreach (Control ctrl in Controls) {
                ctrl.Width = Width;
            }

            CalculateOffsets();
        }

        private void ListControl_Paint(object sender, PaintEventArgs e) {
            if (_bDrawLines) {
                Graphics g = e.Graphics;
                Rectangle r = ClientRectangle;

                using (Pen p = new Pen(Color.FromArgb(130, 135, 144), 1)) {
                    if (_bDrawTopLines) {
                        g.DrawLine(p, r.Left, r.Top, r.Right, r.Top);
                    }

                    if (DesignMode) {
                        // In the designer the bottom edge is always drawn; at run time only when
                        // there are children, so an empty list shows at most the top line.
                        g.DrawLine(p, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
                    } else if (Controls.Count > 0) {
                        g.DrawLine(p, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
                    }
                }
            }
        }

        private void ListControl_ControlAdded(object sender, ControlEventArgs e) {
            e.Control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // The location is provisional; CalculateOffsets below moves the new child, which is
            // last in Controls, under the visible rows.
            e.Control.Location = new Point(0, 0);
            e.Control.Width = Width;

            ListControlRow lkrow = e.Control as ListControlRow;
            if (lkrow != null) {
                lkrow.VisiblityChanged += new EventHandler(row_VisiblityChanged);
                lkrow.ExpandedChanged += new EventHandler(row_ExpandedChanged);
                lkrow.SortUpClicked += new EventHandler(row_SortUpClicked);
                lkrow.SortDownClicked += new EventHandler(row_SortDownClicked);
                // The delete handler is attached only while DeleteRows is true; the DeleteRows
                // setter brings existing rows into line later.
                if (_bDeleteRows) {
                    lkrow.DeleteClicked += _deleteRowHandler;
                }
            }

            CalculateOffsets();
        }

        private void ListControl_ControlRemoved(object sender, ControlEventArgs e) {
            ListControlRow lkrow = e.Control as ListControlRow;
            if (lkrow != null) {
                // A new delegate for the same method and target is equal to the one added, so
                // these removals detach the handlers attached in ControlAdded.
                lkrow.VisiblityChanged -= new EventHandler(row_VisiblityChanged);
                lkrow.ExpandedChanged -= new EventHandler(row_ExpandedChanged);
                lkrow.SortUpClicked -= new EventHandler(row_SortUpClicked);
                lkrow.SortDownClicked -= new EventHandler(row_SortDownClicked);
                lkrow.DeleteClicked -= _deleteRowHandler;
            }

            CalculateOffsets();

            // Raised for every removal, whether it comes from a delete click or from other code
            // removing or clearing children.
            if (RowDeleted != null) {
                RowDeleted(this, EventArgs.Empty);
            }
        }

        private void row_DeleteClicked(object sender, EventArgs e) {
            // A sender that is not a LabelRow reaches RowDeleting handlers with a null Row, and it
            // is still removed unless a handler aborts.
            bool bAbort = AbortDeletion(sender as LabelRow);
            if (!bAbort) {
                Controls.Remove(sender as Control);
            }
        }

        private bool AbortDeletion(LabelRow row) {
            bool bAbort = false;
            if (RowDeleting != null) {
                RowDeletingEventArgs rdea = new RowDeletingEventArgs();
                rdea.Row = row;
                RowDeleting(this, rdea);

                // All handlers share one args object, so the value left after the last handler
                // runs decides the outcome; with no handlers nothing is aborted.
                bAbort = rdea.AbortDeletion;
            }
            return bAbort;
        }

        private void row_ExpandedChanged(object sender, EventArgs e) {
            UpdateLayout();
        }

        private void row_SortUpClicked(object sender, EventArgs e) {
            Control ctrl = sender as Control;
            bool bChanged = false;
            for (int i = 0; i < Controls.Count; i++) {
                // The row at index 0 cannot move up, so the loop ends with no change and no
                // SortOrderChanged, though the layout is still recalculated.
                if (ctrl == Controls[i] && i > 0) {
                    // A lower index means higher on screen, because CalculateOffsets places
                    // children in collection order; moving index 2 to 1 swaps the row with the one
                    // above it.
                    Controls.SetChildIndex(ctrl, i - 1);
                    bChanged = true;
                    break;
                }
            }
            UpdateLayout();

            if (bChanged && SortOrderChanged != null) {
                SortOrderChanged(this, EventArgs.Empty);
            }
        }

        private void row_SortDownClicked(object sender, EventArgs e) {
            Control ctrl = sender as Control;
            bool bChanged = false;
            for (int i = 0; i < Controls.Count; i++) {
                // The last row, at Count - 1, cannot move down.
                if (ctrl == Controls[i] && i < Controls.Count - 1) {
                    Controls.SetChildIndex(ctrl, i + 1);
                    bChanged = true;
                    break;
                }
            }
            UpdateLayout();

            if (bChanged && SortOrderChanged != null) {
                SortOrderChanged(this, EventArgs.Empty);
            }
        }

        private void row_VisiblityChanged(object sender, EventArgs e) {
            UpdateLayout();
        }

        public void UpdateLayout() {
            CalculateOffsets();
        }

        private void CalculateOffsets() {
            // Starts at 1 so the first row does not cover the top border line at Y = 0.
            int y = 1;
            foreach (Control ctrl in Controls) {
                bool bVisible = true;
                ListControlRow lkrow = ctrl as ListControlRow;
                if (lkrow != null) {
                    bVisible = lkrow.Visibility;
                }
                // Hidden rows keep their old Top and take no space, so the rows below close the
                // gap.
                if (bVisible) {
                    ctrl.Top = y;
                    y += ctrl.Height;
                }
            }

            // Example: visible rows 20 and 30 pixels high get Top 1 and 21, y ends at 51, and the
            // control becomes 52 high, which leaves the last pixel row for the bottom line.
            if (!DesignMode) {
                if (this.AutoScroll == false
                    && this.Height != y + 1) {
                    // HeightChanged fires only on a real change in height, and never with
                    // AutoScroll on or in the designer.
                    this.Height = y + 1;

                    if (HeightChanged != null) {
                        HeightChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        #region Properties
        public bool DeleteRows {
            get { return _bDeleteRows; }
            set {
                _bDeleteRows = value;
                // Children that are not ListControlRows have no delete handler and are skipped.
                foreach (Control child in Controls) {
                    ListControlRow ctrl = child as ListControlRow;
                    if (ctrl == null) {
                        continue;
                    }
                    if (_bDeleteRows) {
                        // Removing first keeps a row from getting the handler twice when true is
                        // assigned again; removing a handler that is not attached does nothing.
                        ctrl.DeleteClicked -= _deleteRowHandler;
                        ctrl.DeleteClicked += _deleteRowHandler;
                    } else {
                        ctrl.DeleteClicked -= _deleteRowHandler;
                    }
                }
            }
        }

        /// <summary>
        /// Hides Control.Enabled, so the list itself stays enabled and only its children change;
        /// code that sets Enabled through a Control reference reaches the base property instead.
        /// </summary>
        public new bool Enabled {
            get { return _bEnabled; }
            set {
                foreach (Control ctrl in Controls) {
                    ListControlRow lkrow = ctrl as ListControlRow;
                    if (lkrow != null) {
                        lkrow.Enabled = value;
                    } else {
                        ctrl.Enabled = value;
                    }
                }

                // Stored after the loop, so the getter reports the last value assigned rather than
                // the children's state.
                _bEnabled = value;
            }
        }

        public bool DrawLines {
            get { return _bDrawLines; }
            set {
                _bDrawLines = value;
                // Repaints so the new line setting shows at once.
                Invalidate();
            }
        }

        public bool DrawTopLine {
            get { return _bDrawTopLines; }
            set {
                _bDrawTopLines = value;
                Invalidate();
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {


            this.SuspendLayout();//
            // ListControl
            //
            this.Name = "ListControl";
            this.Load += new System.EventHandler(this.ListControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ListControl_Paint);

            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.ListControl_ControlAdded);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.ListControl_ControlRemoved); ;
            this.ResumeLayout(false);

        }
        #endregion

    }
}
