/*
 * Groups the archive options under a collapsible title bar: media type and capacity, exclusive
 * media use, file spanning, verification, database updates during jobs, logging, and VFS2
 * settings. Each public property reads or writes its row directly, so the panel keeps no copy of
 * any value. Row events are raised again with the panel as sender. Title clicks only raise
 * HeaderClicked, and the owner answers by calling UpdateCollapsedStatus. The list's HeightChanged
 * and each collapse both go through UpdatePanelHeight, which resizes the panel and reports
 * HeightChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls.CustomControls
{
    internal partial class OptionsPanel : UserControl
    {

        public event System.EventHandler EnableRenamesClicked;
        public event MediaTypeEventHandler AddImageTypeClicked;
        public event System.EventHandler HeightChanged;
        public event System.EventHandler HeaderClicked;

        private Behaviour behaviour;
        private bool _isCollapsed;


        public OptionsPanel()
            : base()
        {
            InitializeComponent();
            this.behaviour = new LinePaintBehaviour(this.panelTitel);
            capacityRow1.Expanded = false;
            loggingRow1.Expanded = false;
            // The CheckedChanged handler is already wired by InitializeComponent. No subscriber
            // can exist yet during construction, though, so this default reaches nobody outside.
            optionsCheckboxRowArchiveRenames.Checked = true;
            // The field initializer has already created the row. It is initialized before it is
            // added, and being added last places it after all designer rows in the list.
            vfs2SettingsRow.Init();
            listControlOptions.Controls.Add(vfs2SettingsRow);
        }

        private Vfs2SettingsRow vfs2SettingsRow = new Vfs2SettingsRow();

        #region Events

        /// <summary>
        /// The sender becomes this panel, but the media type arguments from the capacity row are
        /// passed on unchanged.
        /// </summary>
        private void capacityRow1_AddImageTypeClicked(object sender, MediaTypeEventArgs args)
        {
            if (AddImageTypeClicked != null)
                AddImageTypeClicked(this, args);
        }

        private void listControlOptions_HeightChanged(object sender, EventArgs e)
        {
            UpdatePanelHeight();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (HeaderClicked != null)
                HeaderClicked(this, EventArgs.Empty);
        }

        private void titelLabel1_Click(object sender, EventArgs e)
        {
            if (HeaderClicked != null)
                HeaderClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Wired to the row's CheckedChanged, so this fires on every change of the check state,
        /// including changes made by the EnableArchiveRenames setter, and it forwards the original
        /// EventArgs.
        /// </summary>
        private void optionsCheckboxRowArchiveRenames_Clicked(object sender, EventArgs e)
        {
            if (EnableRenamesClicked != null)
                EnableRenamesClicked(this, e);
        }

        #endregion

        [Browsable(false)]
        public MediaType SelectedMediaType
        {
            get
            {
                return capacityRow1.SelectedMediaType;
            }
            set
            {
                capacityRow1.SelectedMediaType = value;
            }
        }

        [Browsable(false)]
        public bool EnableVerification
        {
            get
            {
                return optionsCheckboxRowVerification.Checked;
            }
            set
            {
                optionsCheckboxRowVerification.Checked = value;
            }
        }

        [Browsable(false)]
        public ArchiveRenameOption EnableArchiveRenames
        {
            // Only two values can come back, because the checkbox holds no enabled state. A row
            // set to DisabledSelectable and left unchecked reads back as Disabled.
            get
            {
                if (optionsCheckboxRowArchiveRenames.Checked == false)
                {
                    return ArchiveRenameOption.Disabled;
                }
                else
                {
                    return ArchiveRenameOption.Enabled;
                }
            }
            set
            {
                // Each option maps to a checked/enabled pair. Disabled gives unchecked and locked,
                // Enabled gives checked and editable, and DisabledSelectable gives unchecked but
                // editable. Any other value changes nothing.
                switch (value)
                {
                    case ArchiveRenameOption.Disabled:
                        {
                            optionsCheckboxRowArchiveRenames.Checked = false;
                            optionsCheckboxRowArchiveRenames.Enabled = false;
                            break;
                        }
                    case ArchiveRenameOption.Enabled:
                        {
                            optionsCheckboxRowArchiveRenames.Checked = true;
                            optionsCheckboxRowArchiveRenames.Enabled = true;
                            break;
                        }
                    case ArchiveRenameOption.DisabledSelectable:
                        {
                            optionsCheckboxRowArchiveRenames.Checked = false;
                            optionsCheckboxRowArchiveRenames.Enabled = true;
                            break;
                        }
                }
            }
        }

        [Browsable(false)]
        public bool EnableFileSpanning
        {
            get
            {
                return optionsCheckboxRowFileSpanning.Checked;
            }
            set
            {
                optionsCheckboxRowFileSpanning.Checked = value;
            }
        }

        [Browsable(false)]
        public LogLevel LogLevel
        {
            get
            {
                return loggingRow1.LogLevel;
            }
            set
            {
                loggingRow1.LogLevel = value;
            }
        }

        [Browsable(false)]
        public LogType LogType
        {
            get
            {
                return loggingRow1.LogType;
            }
            set
            {
                loggingRow1.LogType = value;
            }
        }

        [Browsable(false)]
        public Vfs2Param Vfs2Settings
        {
            // Each read and write goes through the row's own conversion methods, so the value is
            // never cached here.
            get { return vfs2SettingsRow.getVfs2Param(); }
            set { vfs2SettingsRow.setVfs2Param(value); }
        }

        [Browsable(false)]
        public bool UseTapeExclusive
        {
            get
            {
                return this.optionsCheckboxRowUseExclusive.Checked;
            }
            set
            {
                this.optionsCheckboxRowUseExclusive.Checked = value;
            }
        }

        /// <summary>
        /// Passing false also collapses the row so no expanded content stays visible. Passing true
        /// only shows the disclosure control and leaves the current expanded state as it is.
        /// </summary>
        public void SetCapacityRowExpandable(bool isExpandable)
        {
            if (!isExpandable)
                capacityRow1.Expanded = isExpandable;
            capacityRow1.ShowProgressiveDisclosure(isExpandable);
        }


        public void SetMediaTypeList(MediaType[] mediaTypeList, MediaType defaultMediaType)
        {
            capacityRow1.SetMediaTypeList(mediaTypeList, defaultMediaType);
        }

        #region Visibility and Height Update

        public void SetUseExclusiveCheckboxEnabled(bool isEnabled)
        {
            this.optionsCheckboxRowUseExclusive.Enabled = isEnabled;
        }


        /// <summary>
        /// With the panel expanded, a call with false collapses it, and a second call with false
        /// expands it again. A call with true collapses in either state. The picture shows plus
        /// when collapsed and minus when expanded.
        /// </summary>
        public void UpdateCollapsedStatus(bool panelShouldCollapse)
        {
            if ((!panelShouldCollapse) && (!_isCollapsed))
            {
                panelShouldCollapse = true;
            }
            _isCollapsed = panelShouldCollapse;
            pictureBox1.Image = _isCollapsed ? Ctrls.Properties.Resources.Plus1 : Ctrls.Properties.Resources.Minus;
            listControlOptions.Visible = !panelShouldCollapse;

            UpdatePanelHeight();
            Invalidate();
        }

        private void UpdatePanelHeight()
        {
            Size s = this.Size;
            if (_isCollapsed)
            {
                s.Height = Panel_Policies.GetBottomWithMargin(panelTitel);
            }
            else
            {
                // When expanded, the height follows the list's bottom edge, so a capacity or
                // logging row expanding inside the list makes the whole panel taller.
                s.Height = Panel_Policies.GetBottomWithMargin(listControlOptions);
            }
            this.Size = s;

            if (HeightChanged != null)
                HeightChanged(this, EventArgs.Empty);
        }
        #endregion
    }
}
