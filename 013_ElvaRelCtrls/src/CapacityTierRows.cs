/*
 * Two rows for capacity tier settings: a mode row holding a combo box, and a target row built on
 * ChangeableLabelRow. The combo box raises SelectedIndexChanged for changes made by code as well
 * as by the user, so the mode row sets the updating flag around each change it makes itself, and
 * ModeChanged then reaches listeners only for a user's choice. The device row keeps its
 * Tier2Target, shows it through ShowValue, and on "Change" copies four of its fields into event
 * args for the owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElvaRel.Ctrls.CustomControls;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// The capacity tier mode, chosen by its name from AllowedSelections; a choice raises
    /// ModeChanged, a selection made by code does not.
    /// </summary>
    internal class CapacityTierModeRow : LabeledRow
    {
        private ComboBox comboBox;
        private bool updating;

        public event EventHandler ModeChanged;

        /// <summary>
        /// Chaining to the private constructor lets the one combo box made by CreateList be passed
        /// to the base row and also kept in the field, which a constructor cannot do before its
        /// base call runs.
        /// </summary>
        public CapacityTierModeRow()
            : this(CreateList())
        {
        }

        private CapacityTierModeRow(ComboBox comboBox)
            : base("Mode", comboBox)
        {
            this.comboBox = comboBox;
            comboBox.SelectedIndexChanged += comboBox_SelectedIndexChanged;
        }

        [Browsable(false)]
        public List<string> AllowedSelections
        {
            set
            {
                // The current choice is read before Clear, which drops the selection, and is put
                // back by value after the new items are added; for example, mode "A" stays
                // selected when it is in both the old and the new list.
                updating = true;
                string current = CurrentSelection;
                comboBox.Items.Clear();
                comboBox.Items.AddRange(value.ToArray());
                comboBox.SelectedItem = current;
                updating = false;
            }
        }

        [Browsable(false)]
        public string CurrentSelection
        {
            get { return comboBox.SelectedItem as string; }
        }

        public void SetCurrentSelection(string selection, string toolTipText)
        {
            updating = true;
            comboBox.SelectedItem = selection;
            toolTip.SetToolTip(comboBox, toolTipText);
            updating = false;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!updating && ModeChanged != null)
            {
                ModeChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A capacity tier target; "Change" raises ChangeTier2TargetClicked with the target's values.
    /// </summary>
    internal class CapacityTierDeviceRow : ChangeableLabelRow
    {
        private Tier2Target _tier2Device;

        public event Tier2TargetEventHandler ChangeTier2TargetClicked;

        [Browsable(false)]
        public Tier2Target Tier2Device
        {
            get { return _tier2Device; }
            set
            {
                _tier2Device = value;
                ShowValue(value != null ? value.ToString() : null, value != null);
            }
        }

        /// <summary>
        /// "Change" is visible only while a target is set (see ShowValue), so _tier2Device is set
        /// whenever this runs from that button.
        /// </summary>
        protected override void OnChangeClicked()
        {
            if (ChangeTier2TargetClicked != null)
            {
                Tier2TargetEventArgs args = new Tier2TargetEventArgs();
                args.StoreType = _tier2Device.StoreType;
                args.Path = _tier2Device.Path;
                args.StoreConfig = _tier2Device.StoreConfig;
                args.StoreName = _tier2Device.StoreName;
                ChangeTier2TargetClicked(this, args);
            }
        }
    }
}
