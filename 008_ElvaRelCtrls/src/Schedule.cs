using System;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Defines the interval used for scheduling.
    /// </summary>
    public enum ScheduleType
    {
        /// <summary>
        /// Manual, no scheduling.
        /// </summary>
        Manual,
        /// <summary>
        /// Daily recurring schedule.
        /// </summary>
        Daily,
        /// <summary>
        /// Weekly recurring schedule.
        /// </summary>
        Weekly,
        /// <summary>
        /// Monthly recurring schedule.
        /// </summary>
        Monthly,
        /// <summary>
        /// Yearly recurring schedule.
        /// </summary>
        Yearly
    }

    /// <summary>
    /// Days of the week.
    /// </summary>
    [Flags]
    public enum DayOfWeek
    {
        /// <summary>
        /// Monday
        /// </summary>
        Monday = 0x01,
        /// <summary>
        /// Tuesday
        /// </summary>
        Tuesday = 0x02,
        /// <summary>
        /// Wednesday
        /// </summary>
        Wednesday = 0x04,
        /// <summary>
        /// Thursday
        /// </summary>
        Thursday = 0x08,
        /// <summary>
        /// Friday
        /// </summary>
        Friday = 0x10,
        /// <summary>
        /// Saturday
        /// </summary>
        Saturday = 0x20,
        /// <summary>
        /// Sunday
        /// </summary>
        Sunday = 0x40
    }
}
