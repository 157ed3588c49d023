/*
 * Presents one checkbox with its label as a row inside the inherited panelHeadContent, and exposes
 * the checkbox's text, checked state and offset as row properties. Both constructors wire the same
 * two forwarders: the row's Enabled is copied to the checkbox, and the checkbox's CheckedChanged
 * is raised again with the row as sender.
 */
using System;
using System.Windows.Forms;

namespace ElvaRel.Ctrls
{
    internal partial class OptionsCheckboxRow : ListControlRow
    {
        /// <summary>
        /// Raised again from checkboxLabel1 with this row as sender and empty arguments, so
        /// handlers must read Checked to get the new state.
        /// </summary>
        public event EventHandler CheckedChanged;

        public OptionsCheckboxRow()
        {
            InitializeComponent();
            EnabledChanged += new EventHandler(OptionsCheckboxRow_EnabledChanged);
            checkboxLabel1.CheckedChanged += new EventHandler(checkboxLabel1_CheckedChanged);
        }

        void checkboxLabel1_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null)
            {
                CheckedChanged(this, EventArgs.Empty);
            }
        }

        void OptionsCheckboxRow_EnabledChanged(object sender, EventArgs e)
        {
            // Copies the row's Enabled value onto the checkbox each time the row's value changes.
            checkboxLabel1.Enabled = this.Enabled;
        }

        /// <summary>
        /// Hooks the forwarders before setting Content and Checked, so a change raised by setting
        /// Checked passes through checkboxLabel1_CheckedChanged, although no outside handler can be
        /// attached yet.
        /// </summary>
        public OptionsCheckboxRow(string text, bool bChecked)
        {
            InitializeComponent();
            EnabledChanged += new EventHandler(OptionsCheckboxRow_EnabledChanged);
            checkboxLabel1.CheckedChanged += new EventHandler(checkboxLabel1_CheckedChanged);
            Content = text;
            Checked = bChecked;
        }

        /// <summary>
        /// Content, Checked and Offset store nothing in the row; each one reads and writes
        /// checkboxLabel1 directly.
        /// </summary>
        public string Content
        {
            set
            {
                checkboxLabel1.Label = value;
            }
            get
            {
                return checkboxLabel1.Label;
            }
        }

        public bool Checked
        {
            get
            {
                return checkboxLabel1.Checked;
            }

            set
            {
                checkboxLabel1.Checked = value;
            }
        }

        public int Offset
        {
            get
            {
                return checkboxLabel1.Offset;
            }
            set
            {
                checkboxLabel1.Offset = value;
            }
        }
    }
}
