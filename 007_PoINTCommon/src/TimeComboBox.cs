using System;
using System.Windows.Forms;

namespace PoINT.Common
{
    /// <summary>
    /// Drop-down list of the times of a day ("HH:mm") in steps of IntervallInMinutes, optionally
    /// headed by a default item (e.g. "&lt;unlimited&gt;") that stands for no time, DateTime.MinValue.
    /// </summary>
    public class TimeComboBox : ComboBox
    {
        private string defaultItemText = string.Empty;
        private bool enableDefaultItem;
        private double intervallInMinutes = 60;

        public TimeComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            FillItems();
        }

        public string DefaultItemText
        {
            get { return defaultItemText; }
            set
            {
                defaultItemText = value;
                FillItems();
            }
        }

        public bool EnableDefaultItem
        {
            get { return enableDefaultItem; }
            set
            {
                enableDefaultItem = value;
                FillItems();
            }
        }

        public double IntervallInMinutes
        {
            get { return intervallInMinutes; }
            set
            {
                // A step of less than a minute would list more than a day's minutes.
                intervallInMinutes = Math.Max(1, value);
                FillItems();
            }
        }

        /// <summary>
        /// The chosen time of day on today's date; DateTime.MinValue for the default item or when
        /// nothing is chosen. Setting a time selects the last item at or before its time of day;
        /// DateTime.MinValue selects the default item where there is one.
        /// </summary>
        public DateTime SelectedTime
        {
            get
            {
                int index = SelectedIndex - (enableDefaultItem ? 1 : 0);
                if (SelectedIndex < 0 || index < 0)
                {
                    return DateTime.MinValue;
                }
                return DateTime.Today.AddMinutes(index * intervallInMinutes);
            }
            set
            {
                if (value == DateTime.MinValue && enableDefaultItem)
                {
                    SelectedIndex = 0;
                    return;
                }
                int index = (int)(value.TimeOfDay.TotalMinutes / intervallInMinutes);
                SelectedIndex = Math.Min(index, Items.Count - 1 - (enableDefaultItem ? 1 : 0)) + (enableDefaultItem ? 1 : 0);
            }
        }

        private void FillItems()
        {
            DateTime selected = SelectedTime;
            Items.Clear();
            if (enableDefaultItem)
            {
                Items.Add(defaultItemText);
            }
            for (double minutes = 0; minutes < 24 * 60; minutes += intervallInMinutes)
            {
                Items.Add(DateTime.Today.AddMinutes(minutes).ToString("HH:mm"));
            }
            SelectedTime = selected;
        }
    }
}
