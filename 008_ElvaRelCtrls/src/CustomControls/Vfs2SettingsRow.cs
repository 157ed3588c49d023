/*
 * Edits three timing values of a Vfs2Param: two are shown in minutes and stored in seconds, and
 * one is shown and stored in seconds. setVfs2Param fills the text boxes from a param. getVfs2Param
 * reads them back into the held m_vfs2Settings and returns it. Init sets the captions, unit labels
 * and layout of the row. NumericTextBox lets typed input through only as digits or control keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls.CustomControls
{
    internal partial class Vfs2SettingsRow : ListControlRow
    {
        private Vfs2Param m_vfs2Settings;

        public Vfs2SettingsRow()
        {
            m_vfs2Settings = new Vfs2Param();

            InitializeComponent();

            IsProgressiveDisclosureVisible = true;

            InitializeComboboxes();
        }

        /// <summary>
        /// An empty box gives 0. Otherwise the two minute values are multiplied by 60, so "5" in
        /// the first box gives 300. Convert.ToUInt32 throws on text that is not a number within its
        /// range.
        /// </summary>
        public Vfs2Param getVfs2Param()
        {
            // max idle cycle
            if(textBoxTimeValue1.Text.Length == 0)
                m_vfs2Settings.m_minCycleSec = 0;
            else
                m_vfs2Settings.m_minCycleSec = Convert.ToUInt32(textBoxTimeValue1.Text) * 60;

            // max run cycle
            if(textBoxTimeValue2.Text.Length == 0)
                m_vfs2Settings.m_maxCycleSec = 0;
            else
                m_vfs2Settings.m_maxCycleSec = Convert.ToUInt32(textBoxTimeValue2.Text) * 60;

            // min file age
            if(textBoxTimeValue3.Text.Length == 0)
                m_vfs2Settings.m_minFileAgeSec = 0;
            else
                m_vfs2Settings.m_minFileAgeSec = Convert.ToUInt32(textBoxTimeValue3.Text);

            return m_vfs2Settings;
        }

        public void setVfs2Param(Vfs2Param vfs2Param)
        {
            ulong value;

            // Integer division drops leftover seconds: 150 becomes 2 minutes, which getVfs2Param
            // then turns back into 120.
            value = vfs2Param.m_minCycleSec / 60;
            textBoxTimeValue1.Text = value.ToString();
            value = vfs2Param.m_maxCycleSec / 60;
            textBoxTimeValue2.Text = value.ToString();
            textBoxTimeValue3.Text = vfs2Param.m_minFileAgeSec.ToString();
        }

        /// <summary>
        /// Call after construction to set the captions and unit labels, which the designer leaves
        /// without text.
        /// </summary>
        public void Init()
        {
            label.Text = "Archive Job Parameters";
            this.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right;
            Expanded = false;
            IsAddDeleteEnabled = true;
            IsDeleteButtonVisible = true;
            IsProgressiveDisclosureEnabled = true;
            IsSortDownEnabled = true;
            IsSortUpEnabled = true;
            this.Location = new System.Drawing.Point(0, 456);
            this.Name = "jobParamRow1";
            this.Size = new System.Drawing.Size(440, 110);
            this.TabIndex = 16;
            this.Visibility = true;

            Expanded = false;
            label1.Text = "Max. Job Idle Time";
            label2.Text = "Max. Job Duration";
            label3.Text = "Min. File Age";
            label10.Text = "Minutes";
            label20.Text = "Minutes";
            label30.Text = "Seconds";
        }

        /// <summary>
        /// Reads only the first box, and empty or unparseable text gives 0.
        /// </summary>
        public void GetSelection(out int val)
        {
            int parameterVal = 0;
            val = 0;

            if (int.TryParse(textBoxTimeValue1.Text, out parameterVal))
                val = parameterVal;
        }

        private void InitializeComboboxes()
        {
        }

        public class NumericTextBox : TextBox
        {
            public NumericTextBox()
            {
            }

            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                // Control characters such as Backspace still pass, so the box stays editable.
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                    e.Handled = true;

                base.OnKeyPress(e);
            }
        }
    }
}
