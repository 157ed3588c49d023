/*
 * Event data holding a list of action type codes as ulong values; the list starts empty and the
 * setter can replace it with any list, including null.
 */
using System;
using System.Collections.Generic;

namespace ElvaRel.Statistics
{
    public class StatActionTypesEventArgs : EventArgs
    {
        List<ulong> actionTypes;

        public StatActionTypesEventArgs()
        {
            actionTypes = new List<ulong>();
        }

        public List<ulong> ActionTypes
        {
            get { return actionTypes; }
            set { actionTypes = value; }
        }
    }
}
