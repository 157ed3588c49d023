using System.Windows.Forms;
using ElvaRel.Ctrls.CustomControls;

namespace ElvaRel.Ctrls.Rows
{
    /// <summary>
    /// The fill level of the performance tier, in percent, above which migration starts.
    /// </summary>
    internal class ThresholdRow : LabeledRow
    {
        private NumericUpDown numericUpDown;

        public ThresholdRow()
            : this(new NumericUpDown())
        {
        }

        private ThresholdRow(NumericUpDown numericUpDown)
            : base("Capacity Threshold (%)", numericUpDown)
        {
            this.numericUpDown = numericUpDown;
            numericUpDown.Minimum = 0;
            numericUpDown.Maximum = 100;
        }

        public int Threshold
        {
            get { return (int)numericUpDown.Value; }
            set { numericUpDown.Value = value; }
        }
    }
}
