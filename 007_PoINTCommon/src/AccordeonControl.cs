/*
 * Stacks its child controls vertically in their Controls order, stretches each to the inner width,
 * and keeps at most one AccordeonItem expanded. The Load handler and the ControlAdded handler both
 * go through UpdateControl, which hooks each item's events and then reapplies the collapsed flags.
 * A header click moves _expandedItem, and an item height change reruns the layout. Each layout
 * pass resizes this control to fit and raises HeightChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PoINT.Common
{
    public partial class AccordeonControl : UserControl
    {
        /// <summary>
        /// Stays null until the first AccordeonItem goes through UpdateControl, which makes that
        /// item the expanded one.
        /// </summary>
        private AccordeonItem _expandedItem = null;

        public event EventHandler HeightChanged;

        public AccordeonControl()
        {
            InitializeComponent();
        }

        private void AccordeonControl_Load(object sender, EventArgs e)
        {
            foreach (Control control in Controls)
            {
                UpdateControl(control);
            }
        }

        private void AccordeonControl_ControlAdded(object sender, ControlEventArgs e)
        {
            UpdateControl(e.Control);
        }

        private void UpdateControl(Control control)
        {
            if (control != null)
            {
                // For example, a Width of 200 with a left and right padding of 5 each gives a
                // child width of 190.
                control.Width = this.Width - this.Padding.Horizontal;
                control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                AccordeonItem accordeonItem = control as AccordeonItem;
                if (accordeonItem != null)
                {
                    if (_expandedItem == null)
                    {
                        _expandedItem = accordeonItem;
                    }

                    accordeonItem.HeaderClicked += AccordeonItem_HeaderClicked;
                    accordeonItem.HeightChanged += AccordeonItem_HeightChanged;
                }

                // This runs for non-item controls too, so any new child is positioned and the
                // total height is recomputed.
                UpdateExpandedState();
            }
        }

        private void AccordeonItem_HeightChanged(object sender, EventArgs e)
        {
            UpdateControlOffsets();
        }

        private void AccordeonItem_HeaderClicked(object sender, EventArgs e)
        {
            AccordeonItem itemClicked = sender as AccordeonItem;
            if (itemClicked != null)
            {
                _expandedItem = itemClicked;
                UpdateExpandedState();
            }
        }

        private void UpdateExpandedState()
        {
            foreach (Control control in Controls)
            {
                AccordeonItem controlAsAccordeonItem = control as AccordeonItem;
                if (controlAsAccordeonItem != null)
                {
                    controlAsAccordeonItem.Collapsed = (controlAsAccordeonItem != _expandedItem);
                }
            }

            // Setting Collapsed changes the item's Height without raising its HeightChanged, so
            // the layout must be refreshed here explicitly.
            UpdateControlOffsets();
        }

        private void UpdateControlOffsets()
        {
            int yOffset = Padding.Top;
            foreach (Control control in Controls)
            {
                // Each child's top is placed at yOffset. For example, with Padding.Top 4 and
                // heights 30 and 100 with a bottom margin of 3, the children land at y = 4 and y =
                // 37, and yOffset ends at 140.
                control.Location = new Point(Padding.Left, yOffset);
                yOffset += (control.Height + control.Margin.Bottom);
            }

            // The control's height ends at the last child's bottom margin, and Padding.Bottom is
            // not added.
            Height = yOffset;

            if (HeightChanged != null)
            {
                HeightChanged(this, EventArgs.Empty);
            }
        }
    }
}
