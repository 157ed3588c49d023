/*
 * Row of a list control whose head shows one line of text and whose add/delete panel shows only
 * the add button. Content falls back to DefaultContent when it is null or empty, and to an empty
 * label when both are. Changing Content raises ContentChanged only when the new string differs,
 * and the label is updated before the event fires. Enabled hides the inherited property and only
 * shows or hides the add/delete panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls.CustomControls
{
    /// <summary>
    /// Row in a ListControl with an add button and a content label
    /// </summary>
    internal class LabelRow : ListControlRow
    {
        public event EventHandler ContentChanged;

        public LabelRow()
        {
            InitializeComponent();

            // Content starts as the designer text "label1" rather than null, so it reads as
            // non-empty until a caller assigns it.
            _content = labelHeadContent.Text;
            _isEnabled = true;
            IsDeleteButtonVisible = false;
            IsAddDeletePanelVisible = true;
        }

        #region Content part

        private string _content;
        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                // This is string equality, so null and "" count as different and switching between
                // them raises the event.
                bool contentChanged = _content != value;
                _content = value;
                UpdateContent();
                if (contentChanged)
                {
                    TriggerContentChangedEvent();
                }
            }
        }

        private string _defaultContent;

        public string DefaultContent
        {
            get
            {
                return _defaultContent;
            }
            set
            {
                _defaultContent = value;

                // No ContentChanged is raised here; the displayed text changes only while Content
                // is null or empty.
                UpdateContent();
            }
        }

        /// <summary>
        /// Gets or sets if the control row is expandable
        /// </summary>
        public bool IsExpandable
        {
            get
            {
                return IsProgressiveDisclosureVisible;
            }
            set
            {
                IsProgressiveDisclosureVisible = value;
            }
        }

        /// <summary>
        /// Precedence is Content, then DefaultContent, then empty. For example, Content "" with
        /// DefaultContent "None" shows "None", and Content "Daily" shows "Daily".
        /// </summary>
        private void UpdateContent()
        {
            if (!string.IsNullOrEmpty(_content))
            {
                labelHeadContent.Text = _content;
            }
            else
            {
                if (!string.IsNullOrEmpty(_defaultContent))
                {
                    labelHeadContent.Text = _defaultContent;
                }
                else
                {
                    labelHeadContent.Text = String.Empty;
                }
            }
        }

        #endregion

        #region Enabled part

        private bool _isEnabled;

        /// <summary>
        /// Because this is declared with new, code holding the row as a Control still reaches the
        /// base Enabled. This one never disables input; it toggles IsAddDeletePanelVisible and
        /// records the flag.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                IsAddDeletePanelVisible = value;
                _isEnabled = value;
            }
        }

        public string ButtonLabel
        {
            get
            {
                return AddButtonText;
            }
            set
            {
                AddButtonText = value;
            }
        }

        #endregion

        private void addButton_Click(object sender, EventArgs e)
        {
            // The click is handed to the base row's trigger, so subscribers listen on the base add
            // event rather than on this class.
            TriggerAddClickedEvent();
        }

        private void TriggerContentChangedEvent()
        {
            // The handler is copied first so that an unsubscribe between the null check and the
            // call cannot leave a null delegate to invoke.
            var handler = ContentChanged;

            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }

        #region Component Designer generated code

        private IContainer components;
        private Label labelHeadContent;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelHeadContent = new Label();
            this.panelHeadContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Size = new Size(500, 0);
            // 
            // panelHeadContent
            // 
            this.panelHeadContent.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.panelHeadContent.Controls.Add(this.labelHeadContent);
            this.panelHeadContent.Size = new Size(300, 30);
            // 
            // labelHeadContent
            // 
            this.labelHeadContent.Dock = DockStyle.Fill;
            this.labelHeadContent.Location = new Point(0, 0);
            this.labelHeadContent.Name = "labelHeadContent";
            this.labelHeadContent.Size = new Size(300, 30);
            this.labelHeadContent.TabIndex = 0;
            this.labelHeadContent.Text = "label1";
            this.labelHeadContent.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabelRow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "LabelRow";
            this.Size = new Size(500, 30);
            this.panelHeadContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
