/*
 * Event data describing one chart: a start and end time stamp, chart and action type codes, an
 * interval count and a list of ChartDataPoint entries, each holding a time stamp and a count.
 */
using System;
using System.Collections.Generic;

namespace ElvaRel.Statistics
{
    public class StatFileDataEventArgs : EventArgs
    {
        /// <summary>
        /// Both time stamps are unsigned 64-bit values with no unit fixed here, and nothing checks
        /// that the start comes before the end.
        /// </summary>
        ulong startTimeStamp;
        ulong endTimeStamp;
        ulong chartType;
        ulong actionType;
        /// <summary>
        /// Stored apart from the point list, so nothing here keeps it equal to DataPoints.Count.
        /// </summary>
        ulong intervalCounts;
        List<ChartDataPoint> dataPoints;

        /// <summary>
        /// Starts the list empty so callers can add points at once; the setter can still replace it
        /// with null.
        /// </summary>
        public StatFileDataEventArgs()
        {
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
