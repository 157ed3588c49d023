using System;
using System.Windows.Forms;

namespace ElvaRel.Ctrls.CustomControls
{
    internal partial class LabelRow : ListControlRow
    {
        private string _content;
        private string _defaultContent;
        private bool _isEnabled;

        /// <summary>
        /// The initial content is the designer's label text, which is not empty. DefaultContent
        /// therefore only shows once Content is set to null or empty.
        /// </summary>
        public LabelRow()
        {
            InitializeComponent();
            _content = labelHeadContent.Text;
            _isEnabled = true;
            IsDeleteButtonVisible = false;
            IsAddDeletePanelVisible = true;
        }

        /// <summary>
        /// Content of the label
        /// </summary>
        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                // Compared before assigning so that ContentChanged fires only on a real change.
                // The label is refreshed every time.
                bool triggerContentChangedEvent = _content != value;
                _content = value;
                UpdateContent();

                if (triggerContentChangedEvent)
                    TriggerContentChangedEvent();
            }
        }

        /// <summary>
        /// Default Content of the label
        /// </summary>
        public string DefaultContent
        {
            get
            {
                return _defaultContent;
            }
            set
            {
                _defaultContent = value;
                UpdateContent();
            }
        }

        /// <summary>
        /// Boolean that indicates if progressive disclosure is enabled or not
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
        /// Sets the label and the head content to the content/default content
        /// </summary>
        private void UpdateContent()
        {
            // Content takes priority over DefaultContent. If both are null or empty, the header is
            // cleared.
            if (!string.IsNullOrEmpty(_content))
            {
                this.labelHeadContent.Text = _content;
                return;
            }

            if (!string.IsNullOrEmpty(_defaultContent))
            {
                this.labelHeadContent.Text = _defaultContent;
                return;
            }

            this.labelHeadContent.Text = string.Empty;
        }

        /// <summary>
        /// Gets or sets the _isEnabled
        /// </summary>
        public bool Enabled
        {
            get
            {
                return _isEnabled;
            }
            // Disabling also hides the add/delete panel.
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

        // Summary: The event triggered when the content of the label changes.
        public event EventHandler ContentChanged;

        private void addButton_Click(object sender, EventArgs e)
        {
            TriggerAddClickedEvent();
        }

        /// <summary>
        /// Triggers the ContentChanged event
        /// </summary>
        private void TriggerContentChangedEvent()
        {
            // Nothing is raised when no handler is attached.
            if (this.ContentChanged != null)
                this.ContentChanged(this, EventArgs.Empty);
        }
    }
}
