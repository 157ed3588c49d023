/*
 * Shows an archive device in the header through the base row's ShowValue, with an expandable area
 * below it for the media type (a combo box plus an Add button) and the number of copies. Combo
 * selection changes and Add clicks go out as MediaTypeChanged and AddMediaTypeClicked; "Change"
 * goes to the base TriggerAddClickedEvent. The Device setter raises DeviceChanged only when a
 * different object is assigned. The row keeps the Device object but does not write the media type
 * or the number of copies back into it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElvaRel.Ctrls.CustomControls;

namespace ElvaRel.Ctrls.Panels
{
    /// <summary>
    /// An archive device with, below it, its media type (more can be asked of the host through
    /// AddMediaTypeClicked) and its number of copies. "Add" and "Change" ask the owner for a device
    /// through AddClicked; a new device raises DeviceChanged.
    /// </summary>
    internal class StorageDeviceRow : ChangeableLabelRow
    {
        private Device _device;
        private ComboBox comboBoxMediaType;
        private NumericUpDown numericUpDownCopies;
        private Label labelCopies;

        public event EventHandler DeviceChanged;
        public event EventHandler AddMediaTypeClicked;
        public event EventHandler MediaTypeChanged;

        public StorageDeviceRow()
        {
            comboBoxMediaType = new ComboBox();
            comboBoxMediaType.DropDownStyle = ComboBoxStyle.DropDownList;
            // SelectedIndexChanged also fires on selection changes made in code, for example from
            // SetMediaTypes or SelectedMediaType, so MediaTypeChanged can arrive while the row is
            // being filled.
            comboBoxMediaType.SelectedIndexChanged += (sender, e) =>
            {
                if (MediaTypeChanged != null)
                {
                    MediaTypeChanged(this, EventArgs.Empty);
                }
            };
            IconButton addMediaTypeButton = new IconButton();
            addMediaTypeButton.Label = "Add";
            addMediaTypeButton.Icon = Properties.Resources.add_16x16;
            addMediaTypeButton.Size = new Size(74, 24);
            addMediaTypeButton.Clicked += (sender, e) =>
            {
                if (AddMediaTypeClicked != null)
                {
                    AddMediaTypeClicked(this, EventArgs.Empty);
                }
            };
            labelCopies = new Label();
            labelCopies.Text = "Number of Copies";
            labelCopies.TextAlign = ContentAlignment.MiddleLeft;
            labelCopies.Dock = DockStyle.Fill;
            numericUpDownCopies = new NumericUpDown();
            // The number of copies ranges from 1 to 99. The NumberOfCopies setter throws
            // ArgumentOutOfRangeException for a value outside this range.
            numericUpDownCopies.Minimum = 1;
            numericUpDownCopies.Maximum = 99;
            TableLayoutPanel content = new TableLayoutPanel();
            content.Dock = DockStyle.Fill;
            content.ColumnCount = 3;
            content.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            content.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
            content.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            content.Controls.Add(new Label { Text = "Media Type", TextAlign = ContentAlignment.MiddleLeft, Dock = DockStyle.Fill }, 0, 0);
            content.Controls.Add(comboBoxMediaType, 1, 0);
            content.Controls.Add(addMediaTypeButton, 2, 0);
            content.Controls.Add(labelCopies, 0, 1);
            content.Controls.Add(numericUpDownCopies, 1, 1);
            panelContent.Controls.Add(content);
            // The row is 90 pixels high, enough for the header and the two content lines.
            Size = new Size(Width, 90);
            Expanded = false;
        }

        [Browsable(false)]
        public Device Device
        {
            get { return _device; }
            set
            {
                // Device does not override Equals, so this compares references. Assigning the same
                // object again raises no event, and assigning null shows no value.
                bool changed = _device != value;
                _device = value;
                ShowValue(value != null ? value.Name : null, value != null);
                if (changed && DeviceChanged != null)
                {
                    DeviceChanged(this, EventArgs.Empty);
                }
            }
        }

        [Browsable(false)]
        public MediaType SelectedMediaType
        {
            get { return comboBoxMediaType.SelectedItem as MediaType; }
            set
            {
                // A null value is not added and clears the selection.
                if (value != null)
                {
                    AddMediaType(value);
                }
                comboBoxMediaType.SelectedItem = value;
            }
        }

        public int NumberOfCopies
        {
            get { return (int)numericUpDownCopies.Value; }
            set { numericUpDownCopies.Value = value; }
        }

        public void SetMediaTypes(MediaType[] mediaTypes)
        {
            // The old selection is selected again only if that same object is in the new list;
            // otherwise nothing stays selected.
            MediaType selected = SelectedMediaType;
            comboBoxMediaType.Items.Clear();
            if (mediaTypes != null)
            {
                comboBoxMediaType.Items.AddRange(mediaTypes);
            }
            comboBoxMediaType.SelectedItem = selected;
        }

        public void AddMediaType(MediaType mediaType)
        {
            // The check compares references, since MediaType does not override Equals. Two
            // separate objects with the same Name both end up in the list.
            if (!comboBoxMediaType.Items.Contains(mediaType))
            {
                comboBoxMediaType.Items.Add(mediaType);
            }
        }

        public void SetNumberOfCopiesVisible(bool visible)
        {
            // Hides both the label and the spinner; the value itself is kept.
            labelCopies.Visible = visible;
            numericUpDownCopies.Visible = visible;
        }

        protected override void OnChangeClicked()
        {
            TriggerAddClickedEvent();
        }
    }
}
