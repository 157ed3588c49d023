/*
 * Defines ChartDataPoint, a time stamp paired with a count, and StatIntervalDataEventArgs, event
 * data for one interval chart: time range, chart and action type codes, an interval count and the
 * list of points. It has the same members as StatFileDataEventArgs and uses the same point type.
 */
using System;
using System.Collections.Generic;

namespace ElvaRel.Statistics
{
    /// <summary>
    /// One plotted point. Both fields are unsigned, so a count cannot be negative, and the time
    /// stamp unit is not fixed here.
    /// </summary>
    public class ChartDataPoint
    {
        ulong timeStamp;
        ulong count;

        public ulong TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        public ulong Count
        {
            get { return count; }
            set { count = value; }
        }
    }
    public class StatIntervalDataEventArgs : EventArgs
    {
        ulong startTimeStamp;
        ulong endTimeStamp;
        ulong chartType;
        ulong actionType;
        /// <summary>
        /// Kept apart from DataPoints, so a sender that sets it must keep it matching the number of
        /// points itself.
        /// </summary>
        ulong intervalCounts;
        List<ChartDataPoint> dataPoints;

        public StatIntervalDataEventArgs()
        {
            // Starts the list empty, so callers can add points without a null check unless they
            // later assign null through the setter.
            dataPoints = new List<ChartDataPoint>();
        }

        public ulong StartTimeStamp
        {
            get { return startTimeStamp; }
            set { startTimeStamp = value; }
        }

        public ulong EndTimeStamp
        {
            get { return endTimeStamp; }
            set { endTimeStamp = value; }
        }

        public ulong ChartType
        {
            get { return chartType; }
            set { chartType = value; }
        }

        public ulong ActionType
        {
            get { return actionType; }
            set { actionType = value; }
        }

        public ulong IntervalCounts
        {
            get { return intervalCounts; }
            set { intervalCounts = value; }
        }

        public List<ChartDataPoint> DataPoints
        {
            get { return dataPoints; }
            set { dataPoints = value; }
        }
    }
}
