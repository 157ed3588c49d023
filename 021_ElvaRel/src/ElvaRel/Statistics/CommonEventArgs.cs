/*
 * Two EventArgs subclasses each carry a single value, one a string and one an int, through a
 * read-write property that stores whatever it is given without any check.
 */
using System;

namespace ElvaRel.Statistics
{
    public class CommonValueEventArgs : EventArgs
    {
        /// <summary>
        /// Stays null until a caller assigns Value.
        /// </summary>
        string _value = null;

        public string Value
        {
            set
            {
                _value = value;
            }
            get
            {
                return _value;
            }
        }
    }

    public class CommonIntValueEventArgs : EventArgs
    {
        /// <summary>
        /// Defaults to zero when never set.
        /// </summary>
        int _value;

        public int Value
        {
            set
            {
                _value = value;
            }
            get
            {
                return _value;
            }
        }

    }
}
