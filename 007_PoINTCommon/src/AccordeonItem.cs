/*
 * A collapsible section made of a title panel above a content panel. Any control added to the
 * title panel gets a hand cursor, and clicking it raises HeaderClicked. Collapsing hides the
 * content and shrinks the height to the title panel's height. Expanding restores the height last
 * assigned through Size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PoINT.Common
{
    public partial class AccordeonItem : UserControl
    {
        private bool _collapsed = false;
        private int _lastExpandedHeight = 0;
        
        internal event EventHandler HeaderClicked;
        internal event EventHandler HeightChanged;

        public AccordeonItem()
        {
            InitializeComponent();
            UpdateExpandedState();
        }

        internal bool Collapsed
        {
            get { return this._collapsed; }
            set
            {
                _collapsed = value;
                UpdateExpandedState();
            }
        }

        /// <summary>
        /// This hides the base Size, so only assignments through an AccordeonItem reference reach
        /// it. The designer's Size of 391x100 passes through here, so _lastExpandedHeight is 100
        /// before the constructor calls UpdateExpandedState.
        /// </summary>
        new public Size Size
        {
            get { return base.Size; }
            set
            {
                int oldHeight = base.Size.Height;
                base.Size = value;
                _lastExpandedHeight = value.Height;

                if (oldHeight != base.Size.Height)
                {
                    if (HeightChanged != null)
                    {
                        HeightChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        private void labelTitel_Click(object sender, EventArgs e)
        {
            if (HeaderClicked != null)
            {
                HeaderClicked(this, e);
            }
        }

        private void UpdateExpandedState()
        {
            panelContent.Visible = !(_collapsed);
            // This assigns Height directly, which bypasses the Size setter: _lastExpandedHeight is
            // kept and HeightChanged is not raised.
            Height = _collapsed ? panelTitel.Height : _lastExpandedHeight;
        }

        private void panelTitel_ControlAdded(object sender, ControlEventArgs e)
        {
            e.Control.Click += labelTitel_Click;
            e.Control.Cursor = Cursors.Hand;
        }
    }
}
