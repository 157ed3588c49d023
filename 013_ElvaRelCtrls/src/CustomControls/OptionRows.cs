/*
 * Builds the option rows of a list: LabeledRow puts a label and one value control side by side in
 * a two-column table inside the header panel it inherits from ListControlRow. Each subclass
 * creates its value control in a public constructor and passes it through a private constructor,
 * so the same instance reaches the base constructor and is also kept in a typed field. LoggingRow
 * and CapacityRow call SetContent to add an expandable area below the header. ChangeableTextRow
 * routes its "Change" button to a virtual OnChangeClicked, which OntapiLoginRow and
 * SymbolicLinkPathRow override to raise their events. The rows that use combo boxes read and write
 * enum values as the selected index, so the order of the items must match the order of the enum.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls.CustomControls
{
    /// <summary>
    /// Base of the option rows: a header of a label (Offset pixels wide) and one value control,
    /// which follows the row's Enabled flag. Without content the row is as high as its header.
    /// </summary>
    internal class LabeledRow : ListControlRow
    {
        /// <summary>
        /// Exposed internally so that code outside the row can reach the header label directly.
        /// </summary>
        internal Label label1;
        protected TableLayoutPanel tableLayoutPanel1;
        private Control valueControl;

        public LabeledRow(string text, Control control)
        {
            label1 = new Label();
            label1.Dock = DockStyle.Fill;
            label1.Text = text;
            label1.TextAlign = ContentAlignment.MiddleLeft;
            valueControl = control;
            // A Panel fills its whole cell. Any other control is anchored left and right only, so
            // it stretches across the value column but keeps its own height and is centred
            // vertically in the row.
            if (control is Panel)
            {
                valueControl.Dock = DockStyle.Fill;
            }
            else
            {
                valueControl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            }
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.ColumnCount = 2;
            // The first column is 200 pixels wide and holds the label; Offset reads and changes
            // this width. The second column takes all the remaining width.
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(valueControl, 1, 0);
            panelHeadContent.Controls.Add(tableLayoutPanel1);
            // This handler runs only when the row's Enabled value changes, so the value control
            // starts with its own Enabled state until the row's state first changes.
            EnabledChanged += (sender, e) => valueControl.Enabled = Enabled;
            // A new row is 400 by 30 and collapsed, so only its header shows until SetContent adds
            // content.
            Size = new Size(400, 30);
            Expanded = false;
        }

        public int Offset
        {
            // The column width is a float and is cut to an int here, so a fractional width loses
            // its fraction.
            get { return (int)tableLayoutPanel1.ColumnStyles[0].Width; }
            set { tableLayoutPanel1.ColumnStyles[0].Width = value; }
        }

        /// <summary>
        /// Makes the row expandable with the given control as its content, heightOfContent high.
        /// </summary>
        protected void SetContent(Control content, int heightOfContent)
        {
            content.Dock = DockStyle.Fill;
            panelContent.Controls.Add(content);
            // The new height is the header height plus the content height. For example, a 30-pixel
            // header with heightOfContent 30 gives a row 60 pixels high.
            Size = new Size(Width, panelHeadContent.Height + heightOfContent);
            // The content starts hidden (Expanded is false) until the row is expanded.
            IsProgressiveDisclosureVisible = true;
            Expanded = false;
        }

        protected static ComboBox CreateList(params object[] items)
        {
            ComboBox comboBox = new ComboBox();
            // With DropDownList the user can only pick listed items and cannot type free text.
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Items.AddRange(items);
            // When items are given, the first one is preselected so that SelectedIndex is 0 rather
            // than -1. An empty call, as CapacityRow makes, leaves nothing selected.
            if (items.Length > 0)
            {
                comboBox.SelectedIndex = 0;
            }
            return comboBox;
        }
    }

    /// <summary>
    /// Free text of the NFS options (also used, relabelled, for the management interface).
    /// </summary>
    internal class NfsOptionsRow : LabeledRow
    {
        private TextBoxWithCueBanner textBox;

        public NfsOptionsRow()
            : this(new TextBoxWithCueBanner())
        {
        }

        private NfsOptionsRow(TextBoxWithCueBanner textBox)
            : base("NFS Options (optional)", textBox)
        {
            // The text box passed in by the public constructor is the same instance the base
            // constructor placed in the header.
            this.textBox = textBox;
            textBox.CueBanner = "not set";
        }

        public string NfsParam
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }
    }

    /// <summary>
    /// A row that shows a text and offers "Change" for it.
    /// </summary>
    internal class ChangeableTextRow : LabeledRow
    {
        private Label labelText;

        public ChangeableTextRow(string text)
            : this(text, new FlowLayoutPanel())
        {
        }

        private ChangeableTextRow(string text, FlowLayoutPanel panel)
            : base(text, panel)
        {
            labelText = new Label();
            labelText.AutoSize = true;
            // The 8-pixel top margin moves the text down inside the flow panel, beside the button.
            labelText.Margin = new Padding(3, 8, 3, 0);
            // With UseMnemonic off, an "&" in the shown text appears as written and does not mark
            // an access key.
            labelText.UseMnemonic = false;
            IconButton changeButton = new IconButton();
            changeButton.Label = "Change";
            changeButton.Icon = Properties.Resources.edit16x16;
            changeButton.Size = new Size(74, 24);
            // A click goes to the virtual OnChangeClicked. In this class that method does nothing;
            // subclasses override it.
            changeButton.Clicked += (sender, e) => OnChangeClicked();
            panel.Controls.Add(labelText);
            panel.Controls.Add(changeButton);
        }

        protected string ShownText
        {
            get { return labelText.Text; }
            set { labelText.Text = value; }
        }

        protected virtual void OnChangeClicked()
        {
        }
    }

    /// <summary>
    /// The account the storage system is managed with. "Change" asks the host for it through
    /// UserAccountAndPwRequired, handing over the current account.
    /// </summary>
    internal class OntapiLoginRow : ChangeableTextRow
    {
        public event CommonValueEventHandler UserAccountAndPwRequired;

        public OntapiLoginRow()
            : base("Login")
        {
        }

        public string OntapiLogin
        {
            get { return ShownText; }
            set { ShownText = value; }
        }

        /// <summary>
        /// The handler receives the current login in args.Value, and whatever is left there
        /// afterwards becomes the shown login. A handler that does not touch Value keeps the login
        /// unchanged. With no subscriber, nothing happens.
        /// </summary>
        protected override void OnChangeClicked()
        {
            if (UserAccountAndPwRequired != null)
            {
                CommonValueEventArgs args = new CommonValueEventArgs();
                args.Value = OntapiLogin;
                UserAccountAndPwRequired(this, args);
                OntapiLogin = args.Value;
            }
        }
    }

    /// <summary>
    /// The path symbolic links are created under; "Change" raises ChangeSymbolicLinkPathClicked.
    /// </summary>
    internal class SymbolicLinkPathRow : ChangeableTextRow
    {
        public event EventHandler ChangeSymbolicLinkPathClicked;

        public SymbolicLinkPathRow()
            : base("Symbolic Link Path")
        {
        }

        public string SymbolicLinkPath
        {
            get { return ShownText; }
            set { ShownText = value; }
        }

        /// <summary>
        /// No value is passed to the handler, so the host has to set SymbolicLinkPath itself after
        /// handling the event.
        /// </summary>
        protected override void OnChangeClicked()
        {
            if (ChangeSymbolicLinkPathClicked != null)
            {
                ChangeSymbolicLinkPathClicked(this, EventArgs.Empty);
            }
        }
    }

    internal class SymbolicLinkCheckBoxRow : LabeledRow
    {
        internal CheckBox sparseEnableCheckbox;

        public SymbolicLinkCheckBoxRow()
            : this(new CheckBox())
        {
        }

        private SymbolicLinkCheckBoxRow(CheckBox checkBox)
            : base("Sparse Files in Symbolic Link Path", checkBox)
        {
            // The check box is the same instance the base constructor placed in the header.
            sparseEnableCheckbox = checkBox;
        }

        public bool SymbolicLinkSparseEnabled
        {
            get { return sparseEnableCheckbox.Checked; }
            set { sparseEnableCheckbox.Checked = value; }
        }
    }

    internal class CaseSensitiveCheckBoxRow : LabeledRow
    {
        internal CheckBox caseSensitiveEnableCheckbox;

        public CaseSensitiveCheckBoxRow()
            : this(new CheckBox())
        {
        }

        private CaseSensitiveCheckBoxRow(CheckBox checkBox)
            : base("Case Sensitive File Names", checkBox)
        {
            // The check box is the same instance the base constructor placed in the header.
            caseSensitiveEnableCheckbox = checkBox;
        }

        public bool CaseSensitivityEnabled
        {
            get { return caseSensitiveEnableCheckbox.Checked; }
            set { caseSensitiveEnableCheckbox.Checked = value; }
        }
    }

    /// <summary>
    /// The data protection mode, chosen from a list in the order of DataProtectionMode.
    /// </summary>
    internal class DataProtectionRow : LabeledRow
    {
        private ComboBox comboBox;

        public DataProtectionRow()
            : this(CreateList("Off", "Mode 1", "Mode 2"))
        {
        }

        private DataProtectionRow(ComboBox comboBox)
            : base("Data Protection Mode", comboBox)
        {
            this.comboBox = comboBox;
        }

        public DataProtectionMode SeletedMode
        {
            // Items are at index 0 "Off", 1 "Mode 1" and 2 "Mode 2", so the index is cast directly
            // to the enum. Setting a value whose int is outside 0 to 2 makes the ComboBox throw
            // ArgumentOutOfRangeException.
            get { return (DataProtectionMode)comboBox.SelectedIndex; }
            set { comboBox.SelectedIndex = (int)value; }
        }
    }

    /// <summary>
    /// How the archive log is written: its files and its level, in the order of LogType and
    /// LogLevel.
    /// </summary>
    internal class LoggingRow : LabeledRow
    {
        private ComboBox comboBoxType;
        private ComboBox comboBoxLevel;

        public LoggingRow()
            : this(CreateList("Single File", "Multiple Files"))
        {
        }

        private LoggingRow(ComboBox comboBoxType)
            : base("Logging", comboBoxType)
        {
            this.comboBoxType = comboBoxType;
            // The header holds the log type. The level list goes into the expandable content, laid
            // out with the same 200-pixel label column as the header.
            comboBoxLevel = CreateList("Minimal", "Standard", "Detailed");
            TableLayoutPanel content = new TableLayoutPanel();
            content.ColumnCount = 2;
            content.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            content.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            content.Controls.Add(new Label { Text = "Log Level", TextAlign = ContentAlignment.MiddleLeft, Dock = DockStyle.Fill }, 0, 0);
            content.Controls.Add(comboBoxLevel, 1, 0);
            // The content area is 30 pixels high, one line for the level.
            SetContent(content, 30);
        }

        public LogType LogType
        {
            // As with the other combo rows, the index maps directly to the enum: 0 is "Single
            // File", 1 is "Multiple Files".
            get { return (LogType)comboBoxType.SelectedIndex; }
            set { comboBoxType.SelectedIndex = (int)value; }
        }

        public LogLevel LogLevel
        {
            // Index 0 is "Minimal", 1 is "Standard" and 2 is "Detailed".
            get { return (LogLevel)comboBoxLevel.SelectedIndex; }
            set { comboBoxLevel.SelectedIndex = (int)value; }
        }
    }

    /// <summary>
    /// The image media type (capacity) archive images are written with. "Add" asks the host for a
    /// new one through AddImageTypeClicked and selects what it answers.
    /// </summary>
    internal class CapacityRow : LabeledRow
    {
        private ComboBox comboBox;

        public event MediaTypeEventHandler AddImageTypeClicked;

        public CapacityRow()
            : this(CreateList())
        {
        }

        private CapacityRow(ComboBox comboBox)
            : base("Media Capacity", comboBox)
        {
            this.comboBox = comboBox;
            IconButton addButton = new IconButton();
            addButton.Label = "Add Image Type";
            addButton.Icon = Properties.Resources.add_16x16;
            // At x 200 the button lines up with the value column of the header, as long as Offset
            // stays at its default of 200.
            addButton.Location = new Point(200, 3);
            addButton.Size = new Size(120, 24);
            addButton.Clicked += addButton_Clicked;
            Panel content = new Panel();
            content.Controls.Add(addButton);
            SetContent(content, 30);
        }

        public MediaType SelectedMediaType
        {
            // Returns null when nothing is selected.
            get { return comboBox.SelectedItem as MediaType; }
            set
            {
                // A value not yet in the list is appended first, so selecting it succeeds. A null
                // value is not added and clears the selection.
                if (value != null && !comboBox.Items.Contains(value))
                {
                    comboBox.Items.Add(value);
                }
                comboBox.SelectedItem = value;
            }
        }

        public void SetMediaTypeList(MediaType[] mediaTypeList, MediaType defaultMediaType)
        {
            comboBox.Items.Clear();
            // The old items are replaced by the new list. A default type that is not part of the
            // new list is then appended by the SelectedMediaType setter.
            comboBox.Items.AddRange(mediaTypeList);
            SelectedMediaType = defaultMediaType;
        }

        public void ShowProgressiveDisclosure(bool isVisible)
        {
            // Shows or hides the expandable part that contains the "Add Image Type" button.
            IsProgressiveDisclosureVisible = isVisible;
        }

        private void addButton_Clicked(object sender, EventArgs e)
        {
            if (AddImageTypeClicked != null)
            {
                MediaTypeEventArgs args = new MediaTypeEventArgs();
                AddImageTypeClicked(this, args);
                // The host puts the new type into args.MediaType. If it leaves that null, the
                // current selection stays as it is.
                if (args.MediaType != null)
                {
                    SelectedMediaType = args.MediaType;
                }
            }
        }
    }
}
