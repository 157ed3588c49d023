/*
 * Shows one data protection row under a clickable title bar. Clicks on the title only raise
 * HeaderClicked. The owner then calls UpdateCollapsedStatus to hide or show the list. Each height
 * change, whether from collapsing or from the list itself, goes through UpdatePanelHeight, which
 * resizes the panel and raises HeightChanged so the owner can lay out again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls.CustomControls
{
    internal partial class DataProtectionPanel : UserControl
    {
        public event System.EventHandler HeightChanged;
        public event System.EventHandler HeaderClicked;

        /// <summary>
        /// Holds the LinePaintBehaviour attached to the title panel for the lifetime of this panel.
        /// </summary>
        private Behaviour behaviour;
        private bool _isCollapsed;

        public DataProtectionPanel()
            : base()
        {
            InitializeComponent();
            this.behaviour = new LinePaintBehaviour(this.panelTitel);
            dataProtectionRow1.Expanded = true;
        }

        private void listControlDataProtection_HeightChanged(object sender, EventArgs e)
        {
            UpdatePanelHeight();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (HeaderClicked != null)
                HeaderClicked(this, EventArgs.Empty);
        }

        private void titelLabel3_Click(object sender, EventArgs e)
        {
            if (HeaderClicked != null)
                HeaderClicked(this, EventArgs.Empty);
        }

        public void SetDataProtectionReadOnly(bool bReadOnly)
        {
            // The row is disabled to block edits but kept expanded, so its current mode stays
            // visible.
            dataProtectionRow1.Enabled = (bReadOnly == false);
            dataProtectionRow1.Expanded = true;
        }

        public DataProtectionMode DataProtectionMode
        {
            get
            {
                return dataProtectionRow1.SeletedMode;
            }
            set
            {
                dataProtectionRow1.SeletedMode = value;
            }
        }
        #region Visibility and Height Update

        /// <summary>
        /// False acts as a toggle: an expanded panel collapses, and a collapsed panel expands. True
        /// always collapses.
        /// </summary>
        public void UpdateCollapsedStatus(bool panelShouldCollapse)
        {
            if ((!panelShouldCollapse) && (!_isCollapsed))
            {
                panelShouldCollapse = true;
            }
            _isCollapsed = panelShouldCollapse;
            pictureBox1.Image = _isCollapsed ? Ctrls.Properties.Resources.Plus1 : Ctrls.Properties.Resources.Minus;
            listControlDataProtection.Visible = !panelShouldCollapse;

            UpdatePanelHeight();
            Invalidate();
        }

        private void UpdatePanelHeight()
        {
            Size s = this.Size;
            if (_isCollapsed)
            {
                // When collapsed, the height stops at the title bar. When expanded, it stops at
                // the list, so a row growing also grows the panel.
                s.Height = Panel_Policies.GetBottomWithMargin(panelTitel);
            }
            else
            {
                s.Height = Panel_Policies.GetBottomWithMargin(listControlDataProtection);
            }
            this.Size = s;

            if (HeightChanged != null)
                HeightChanged(this, EventArgs.Empty);
        }
        #endregion
    }
}
