using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Section title: an icon and a text beside it. A click on either is the title's own Click.
    /// </summary>
    internal class TitelLabel : UserControl
    {
        protected PictureBox pictureBox;
        protected Label label;

        public TitelLabel()
        {
            pictureBox = new PictureBox();
            pictureBox.Dock = DockStyle.Left;
            pictureBox.Width = 28;
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox.Click += Part_Click;
            label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            label.ForeColor = Color.FromArgb(0, 51, 153);
            label.UseMnemonic = false;
            label.Click += Part_Click;
            Controls.Add(label);
            Controls.Add(pictureBox);
            Size = new Size(118, 25);
        }

        public Image Icon
        {
            get { return pictureBox.Image; }
            set { pictureBox.Image = value; }
        }

        public string Label
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        private void Part_Click(object sender, EventArgs e)
        {
            OnClick(EventArgs.Empty);
        }
    }

    /// <summary>
    /// Flat button of an icon and a text, drawn as a title is. Clicked is raised only while the
    /// button is enabled; a disabled button shows DisabledIcon when one is set.
    /// </summary>
    internal class IconButton : TitelLabel
    {
        private Image icon;
        private Image disabledIcon;

        public event EventHandler Clicked;

        public IconButton()
        {
            label.Font = Font;
            pictureBox.Width = 20;
            Click += (sender, e) =>
            {
                if (Enabled && Clicked != null)
                {
                    Clicked(this, EventArgs.Empty);
                }
            };
        }

        public new Image Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                UpdateIcon();
            }
        }

        public Image DisabledIcon
        {
            get { return disabledIcon; }
            set
            {
                disabledIcon = value;
                UpdateIcon();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateIcon();
        }

        private void UpdateIcon()
        {
            base.Icon = (!Enabled && disabledIcon != null) ? disabledIcon : icon;
        }
    }

    /// <summary>
    /// A label with an On/Off check box beside it, Offset pixels from the left edge. A read-only
    /// box keeps its state when clicked.
    /// </summary>
    internal class CheckboxLabel : UserControl
    {
        private TableLayoutPanel tableLayoutPanel;
        private Label label;
        private CheckBox checkBox;

        public event EventHandler CheckedChanged;

        public CheckboxLabel()
        {
            label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleLeft;
            checkBox = new CheckBox();
            checkBox.Anchor = AnchorStyles.Left;
            checkBox.CheckedChanged += checkBox_CheckedChanged;
            tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(label, 0, 0);
            tableLayoutPanel.Controls.Add(checkBox, 1, 0);
            Controls.Add(tableLayoutPanel);
            UpdateCheckBoxText();
        }

        public string Label
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public bool Checked
        {
            get { return checkBox.Checked; }
            set { checkBox.Checked = value; }
        }

        public int Offset
        {
            get { return (int)tableLayoutPanel.ColumnStyles[0].Width; }
            set { tableLayoutPanel.ColumnStyles[0].Width = value; }
        }

        public bool ReadOnly
        {
            get { return !checkBox.AutoCheck; }
            set { checkBox.AutoCheck = !value; }
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxText();
            if (CheckedChanged != null)
            {
                CheckedChanged(this, EventArgs.Empty);
            }
        }

        private void UpdateCheckBoxText()
        {
            checkBox.Text = checkBox.Checked ? "On" : "Off";
            checkBox.Font = new Font(Font, checkBox.Checked ? FontStyle.Bold : FontStyle.Regular);
        }
    }

    /// <summary>
    /// Base of the helpers that give a control an extra look or layout by handling its events;
    /// the owner keeps a reference for as long as the control lives.
    /// </summary>
    internal abstract class Behaviour
    {
        protected Behaviour(Control control)
        {
            Control = control;
        }

        protected Control Control { get; private set; }
    }

    /// <summary>
    /// Draws a line along the bottom edge of a control, as under a section title.
    /// </summary>
    internal class LinePaintBehaviour : Behaviour
    {
        public LinePaintBehaviour(Control control)
            : base(control)
        {
            control.Paint += Control_Paint;
            control.Resize += (sender, e) => Control.Invalidate();
        }

        private void Control_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = Control.ClientRectangle;
            using (Pen pen = new Pen(Color.FromArgb(130, 135, 144), 1))
            {
                e.Graphics.DrawLine(pen, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
            }
        }
    }

    /// <summary>
    /// Keeps the children of a top-down FlowLayoutPanel as wide as the panel (less their margins),
    /// which a flow layout does not do by itself.
    /// </summary>
    internal class FlowLayoutResizeBehaviour : Behaviour
    {
        public FlowLayoutResizeBehaviour(Control flowLayoutPanel)
            : base(flowLayoutPanel)
        {
            flowLayoutPanel.Resize += (sender, e) => ResizeChildren();
            flowLayoutPanel.ControlAdded += (sender, e) => ResizeChildren();
            ResizeChildren();
        }

        private void ResizeChildren()
        {
            foreach (Control child in Control.Controls)
            {
                child.Width = Control.ClientSize.Width - child.Margin.Horizontal;
            }
        }
    }
}
