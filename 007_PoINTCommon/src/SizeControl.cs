using System;
using System.Globalization;
using System.Windows.Forms;

namespace PoINT.Common
{
    /// <summary>
    /// Up-down box for a size in bytes, shown as a number and a unit ("1000 MByte"). Each unit of
    /// MeasureUnits is Threshold times the one before; the value is shown in the largest unit it
    /// reaches. The arrows step by StepSize in the unit shown; typed text is read back as "number
    /// unit". The value stays between Minimum and Maximum.
    /// </summary>
    public class SizeControl : UpDownBase
    {
        private ulong value;
        private ulong minimum;
        private ulong maximum = ulong.MaxValue;
        private ulong threshold = 1024;
        private double stepSize = 1;
        private string[] measureUnits = { "Byte", "KByte", "MByte", "GByte", "TByte" };

        public SizeControl()
        {
            UpdateEditText();
        }

        public ulong Value
        {
            get
            {
                if (UserEdit)
                {
                    ValidateEditText();
                }
                return value;
            }
            set
            {
                this.value = Math.Min(maximum, Math.Max(minimum, value));
                UpdateEditText();
            }
        }

        public ulong Minimum
        {
            get { return minimum; }
            set { minimum = value; }
        }

        public ulong Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }

        public ulong Threshold
        {
            get { return threshold; }
            set { threshold = Math.Max(2, value); }
        }

        public double StepSize
        {
            get { return stepSize; }
            set { stepSize = value; }
        }

        public string[] MeasureUnits
        {
            get { return measureUnits; }
            set { measureUnits = value; }
        }

        public override void UpButton()
        {
            Step(stepSize);
        }

        public override void DownButton()
        {
            Step(-stepSize);
        }

        private void Step(double step)
        {
            int unit = UnitOf(Value);
            double bytes = (Math.Round(value / Factor(unit)) + step) * Factor(unit);
            Value = bytes <= minimum ? minimum : (bytes >= maximum ? maximum : (ulong)bytes);
        }

        /// <summary>
        /// The largest unit the value reaches, e.g. 1048576000 bytes with 1024 per unit are MByte.
        /// </summary>
        private int UnitOf(ulong bytes)
        {
            int unit = 0;
            while (unit < measureUnits.Length - 1 && bytes >= Factor(unit + 1))
            {
                unit++;
            }
            return unit;
        }

        private double Factor(int unit)
        {
            return Math.Pow(threshold, unit);
        }

        protected override void UpdateEditText()
        {
            int unit = UnitOf(value);
            Text = string.Format(CultureInfo.InvariantCulture, "{0:0.##} {1}", value / Factor(unit), measureUnits[unit]);
        }

        /// <summary>
        /// Reads "number unit"; without a unit the unit shown so far is kept, and text that is no
        /// number restores the shown value.
        /// </summary>
        protected override void ValidateEditText()
        {
            string[] parts = Text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double number;
            if (parts.Length > 0 && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out number) && number >= 0)
            {
                int unit = parts.Length > 1 ? Array.FindIndex(measureUnits, u => string.Compare(u, parts[1], true) == 0) : -1;
                double bytes = number * Factor(unit >= 0 ? unit : UnitOf(value));
                value = bytes >= maximum ? maximum : Math.Max(minimum, (ulong)bytes);
            }
            UserEdit = false;
            UpdateEditText();
        }
    }
}
