/*
 * Draws a LiveCharts cartesian chart of transfer rates, one series per action type, for a time
 * window the user picks. A click on a point either opens file details for that point or zooms in.
 * All data comes from the host through the six request events. Each redraw asks for the action
 * types, then for one data set per type, turns the returned counts into per-second rates, and
 * builds one series, one colored checkbox, the X-axis labels and the section lines. The window
 * lives in shared fields that ChartParameters fills from the picker and combo box and
 * PrepareDynamicChart then reads, so every input handler calls ChartParameters,
 * PrepareDynamicChart and UpdateChartInfomationText in that order. For the two live durations a
 * WinForms timer appends new points to the existing series in TimerOnTick instead of redrawing,
 * and the Load handler must run before any redraw because it creates that timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using LiveCharts;
using LiveCharts.Wpf;
using LiveCharts.Configurations;
using LiveCharts.Helpers;
using System.Drawing;
using System.Windows.Media;
using LiveCharts.WinForms;
using Axis = LiveCharts.Wpf.Axis;

namespace ElvaRel.Statistics
{
    /// <summary>
    /// This control provides a summary of the system statistics in a chart format.
    /// </summary>
    public partial class StatisticsSummary : UserControl, IStatisticsLibraryAccessor
    {
        

        /// <summary>
        /// Remembers, by action-type display name, whether that type's checkbox is ticked. The
        /// checkboxes themselves are rebuilt on every redraw, so this record is what carries an
        /// untick from one redraw to the next. PreparePieChart also uses it as the list of action
        /// types to query.
        /// </summary>
        public class ActionTypeCheckBoxDetail
        {
            public string ActionTypeName { get; set; }
            public bool IsChecked { get; set; }
        }

        /// <summary>
        /// Created in the Load handler with a period of chartUpdationAndIntervalInSeconds seconds
        /// (10 s gives 10000 ms). PrepareDynamicChart starts it only for Last5Mins and LastHour. It
        /// is null until Load has run, so no redraw may happen before then.
        /// </summary>
        private 
            System.Windows.Forms.Timer Timer { get; set; }

        /// <summary>
        /// When the control is initially loaded, this flag allows delaying chart preparation until the mediator initializes.
        /// </summary>
        private bool isInitialLoadingRequested = false;
        /// <summary>
        /// If true, the widget will display the option to get a detail chart for every hour in the day chart.
        /// </summary>
        private bool bShowHourInterval = false;
        /// <summary>
        /// Holds the type of chart request.
        /// </summary>
        private int selectedChartRequestType = 1;
        /// <summary>
        /// Denotes if dynamic data population is going to occur.
        /// </summary>
        private int selectedTypeOfDataEntry = 1;
        /// <summary>
        /// The start date of intervals, represented as file time.
        /// </summary>
        private long selectedStartDate;
        /// <summary>
        /// The end date of intervals, represented as file time.
        /// </summary>
        private long selectedEndDate;
        /// <summary>
        /// Holds the number of intervals requested for a chart.
        /// </summary>
        private int noOfIntervals = 100;
        /// <summary>
        /// File time of the end of the newest live bucket. ChartParameters seeds it with
        /// selectedStartDate for the live durations. TimerOnTick then moves it forward one step (10
        /// s or 2 min) each time the clock has passed the next step.
        /// </summary>
        private long lastUpdatedTime;
        /// <summary>
        /// Plays three roles: the timer period, the bucket width of the Last5Mins view, and the
        /// divisor that turns a Last5Mins bucket count into a per-second rate. Changing it changes
        /// all three: with 10 s and a 5-minute window, Last5Mins gets 5*60/10 = 30 intervals.
        /// </summary>
        private int chartUpdationAndIntervalInSeconds = 10;
        /// <summary>
        /// Width of the Last5Mins window. ChartParameters uses it to set the range, and TimerOnTick
        /// uses it to rebuild that view's axis labels on each step.
        /// </summary>
        private int chartDurationInMinutes = 5;
        /// <summary>
        /// Pixel gap between stacked action-type checkboxes: a checkbox with Tag 2 sits 10 + 2*25 =
        /// 60 px below the chart's top edge.
        /// </summary>
        private int dynamicCheckBoxVerticalSpacer = 25;
        /// <summary>
        /// Keyed by checkbox text. Entries are added and their IsChecked updated but never removed
        /// in this class, so a type's last choice is kept even if it later disappears from the
        /// host's list.
        /// </summary>
        private List<ActionTypeCheckBoxDetail> actionTypeSelectionCacheList = new List<ActionTypeCheckBoxDetail>();

        /// <summary>
        /// The name of the storage vault.
        /// </summary>
        private string storageVaultName = "";

        /// <summary>
        /// Selects line series when true and column series when false. Every place that creates,
        /// looks up or toggles a series casts to the type this flag picks, so it must not change
        /// while series exist.
        /// </summary>
        private bool LineSeriesNeeded = true;

        /// <summary>
        /// Time period for a request.
        /// </summary>
        public enum Durations
        {
            /// <summary>
            /// Last 5 minutes.
            /// </summary>
            Last5Mins = 0,
            /// <summary>
            /// Last hour.
            /// </summary>
            LastHour = 1,
            /// <summary>
            /// One hour.
            /// </summary>
            OneHour = 2,
            /// <summary>
            /// One day.
            /// </summary>
            OneDay = 3,
            /// <summary>
            /// One week.
            /// </summary>
            OneWeek = 4,
            /// <summary>
            /// Four weeks.
            /// </summary>
            FourWeeks = 5,
            /// <summary>
            /// One year.
            /// </summary>
            OneYear = 6
        };

        /// <summary>
        /// Re-read from the combo box's selected text at the start of most handlers. The Load
        /// handler overwrites this initial value with OneWeek before anything is drawn.
        /// </summary>
        private Durations selectedDurationType = Durations.OneDay;

        #region Events
        /// <summary>
        /// Event handler for when the storage vault name is needed.
        /// </summary>
        public event StatStorageVaultEventHandler StorageVaultNameRequested;

        /// <summary>
        /// Event handler for when the data points are required.
        /// </summary>
        public event StatIntervalDataEventHandler IntervalDataRequested;

        /// <summary>
        /// Event handler for when the all the file data points are required.
        /// </summary>
        public event StatFileDataEventHandler FileDataRequested;

        /// <summary>
        /// Event handler when the action types are requested.
        /// </summary>
        public event StatActionTypesEventHandler ActionTypesRequested;

        /// <summary>
        /// Event handler for when the number of file groups for storage vaults are needed.
        /// </summary>
        public event StatFileGroupInfoEventHandler FileGroupInfoRequested;

        /// <summary>
        /// Event handler for when the file list for a storage vault is needed.
        /// </summary>
        public event StatFileEntryEventHandler FileEntriesRequested;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public StatisticsSummary()
        {
            // Only builds the designer controls. The chart stays empty until the host sets
            // IsLoadingRequested, because all data arrives through the request events.
            InitializeComponent();
        }

        /// <summary>
        /// Converts the duration enum value to a user friendly string.
        /// </summary>
        /// <param name="duration">The duration enum value.</param>
        /// <returns>The user friendly duration string.</returns>
        public string DurationToString(Durations duration)
        {
            // A value outside the enum yields an empty string. These texts must match the cases in
            // StringToDurations exactly, because the combo box stores them and every handler maps
            // the selected text back to an enum value.
            string retStr = string.Empty;
            switch (duration)
            {
                case Durations.Last5Mins:
                    retStr = "Last 5 Minutes";
                    break;
                case Durations.LastHour:
                    retStr = "Last Hour";
                    break;
                case Durations.OneHour:
                    retStr = "One Hour";
                    break;
                case Durations.OneDay:
                    retStr = "One Day";
                    break;
                case Durations.OneWeek:
                    retStr = "One Week";
                    break;
                case Durations.FourWeeks:
                    retStr = "Four Weeks";
                    break;
                case Durations.OneYear:
                    retStr = "One Year";
                    break;
                default:
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// Converts the string to the durations enum type.
        /// </summary>
        /// <param name="duration">The duration string to convert.</param>
        /// <returns>The duration enum value.</returns>
        private Durations StringToDurations(string duration)
        {
            // Any text matched by no case, an empty one included, falls back to Last5Mins. A
            // mismatch with DurationToString would therefore quietly switch the view to the
            // five-minute live chart.
            Durations retDuration = Durations.Last5Mins;

            switch (duration)
            {
                case "Last 5 Minutes":
                    retDuration = Durations.Last5Mins;
                    break;
                case "Last Hour":
                    retDuration = Durations.LastHour;
                    break;
                case "One Hour":
                    retDuration = Durations.OneHour;
                    break;
                case "One Day":
                    retDuration = Durations.OneDay;
                    break;
                case "One Week":
                    retDuration = Durations.OneWeek;
                    break;
                case "Four Weeks":
                    retDuration = Durations.FourWeeks;
                    break;
                case "One Year":
                    retDuration = Durations.OneYear;
                    break;
                default:
                    break;
            }
            return retDuration;
        }

        /// <summary>
        /// Prepares the dynamic chart.
        /// </summary>
        public void PrepareDynamicChart()
        {

            // Layout is suspended while checkboxes are removed and re-added. It is resumed near
            // the end, before RelocateCheckBoxes positions the new boxes.
            SuspendLayout();
            List<StatActionType> actionTypeList = new List<StatActionType>();
            StatActionTypesEventArgs actionTypesEventArgs = new StatActionTypesEventArgs();
            
            //Bring in the action types.
            if (ActionTypesRequested != null)
            {
                // The handler fills ActionTypes with raw numeric values, which are cast to
                // StatActionType. With no subscriber, a null list or an empty list, actionTypeList
                // stays empty and the placeholder branch further down draws an empty chart.
                ActionTypesRequested.Invoke(this, actionTypesEventArgs);
                if (actionTypesEventArgs.ActionTypes != null && actionTypesEventArgs.ActionTypes.Count > 0)
                {
                    foreach (ulong actionType in actionTypesEventArgs.ActionTypes)
                    {
                        actionTypeList.Add((StatActionType)actionType);
                    }
                }
            }

            // Series and axes are rebuilt from scratch on each call. This keeps each series' index
            // equal to the Tag of the checkbox created with it in the loop below.
            cartesianChart1.Series.Clear();
            cartesianChart1.AxisX.Clear();
            cartesianChart1.AxisY.Clear();

            // The loop walks a clone of the collection, so removing controls from the live
            // collection cannot disturb the iteration. The designer adds no CheckBox, so every
            // checkbox found here was created by an earlier redraw.
            foreach (Control item in (Control.ControlCollection)((ICloneable)Controls).Clone())
            {
                if (item is CheckBox)
                {
                    Controls.Remove(item);
                }
            }

            // Width of one data point in file-time units of 100 ns. selectedStartDate is the later
            // bound, so the result is positive. For OneDay the span is 864,000,000,000 units, and
            // 24 intervals give 36,000,000,000, which is one hour.
            long dataInterval = (selectedStartDate - selectedEndDate) / noOfIntervals;

            #region newStuff
            // Each entry is plotted at its list index on X and its _count on Y. The X-axis labels
            // built later must therefore follow the same order and, ideally, have the same length
            // as the entries.
            var config = Mappers.Xy<ChartEntry>()
                .X((entry, index) => index)
                .Y(entry => entry._count);
            #endregion

            // axisChartEntries starts as this empty list. It is replaced by each non-empty series
            // list in turn, so the X axis is labelled from the last action type that returned any
            // points.
            List<ChartEntry> ListChartEntry = new List<ChartEntry>();
            List<ChartEntry> axisChartEntries = ListChartEntry;

            CheckBox box;
            if (actionTypeList.Count > 0)
            {
                // dynamicIndex is both the series' position in cartesianChart1.Series and the
                // checkbox Tag. DynamicActionTypeCheckBox_Click and RelocateCheckBoxes rely on the
                // two agreeing.
                int dynamicIndex = 0;
                // Read once, so every series of this redraw uses the same cut-off when deciding
                // which zero counts lie in the future.
                DateTime now = DateTime.Now;
                foreach (StatActionType statActionType in actionTypeList)
                {
                    ListChartEntry = new List<ChartEntry>();

                    // Take information from data request.
                    if (selectedTypeOfDataEntry.Equals(1))  //Interval counts.
                    {
                        // Interval mode asks for one action type over the whole window, split into
                        // noOfIntervals buckets. ChartType 1 means transferred bytes and 2 means
                        // file counts, the same codes the radio buttons set.
                        StatIntervalDataEventArgs intervalDataArgs = new StatIntervalDataEventArgs();
                        intervalDataArgs.StartTimeStamp = (ulong)selectedStartDate;
                        intervalDataArgs.EndTimeStamp = (ulong)selectedEndDate;
                        intervalDataArgs.ChartType = (ulong)selectedChartRequestType;
                        intervalDataArgs.ActionType = (ulong)statActionType;
                        intervalDataArgs.IntervalCounts = (ulong)noOfIntervals;

                        if (IntervalDataRequested != null)
                        {
                            IntervalDataRequested.Invoke(this, intervalDataArgs);

                            // A null or empty reply leaves this action type with an empty list. It
                            // still gets a series and a checkbox below.
                            if (intervalDataArgs.DataPoints != null && intervalDataArgs.DataPoints.Count > 0)
                            {
                                foreach (ChartDataPoint chartDataPoint in intervalDataArgs.DataPoints)
                                {
                                    ChartEntry eachChartEntry = new ChartEntry();
                                    eachChartEntry._timeStamp = DateTime.FromFileTime((long)chartDataPoint.TimeStamp);

                                    // A zero count stamped after now, in the OneDay or OneWeek
                                    // view, belongs to a bucket that has not happened yet. NaN is
                                    // stored instead of zero so the line does not drop to zero
                                    // across the rest of the day or week.
                                    if ((selectedDurationType == Durations.OneDay || selectedDurationType == Durations.OneWeek) && chartDataPoint.Count == 0 &&
                                        eachChartEntry._timeStamp > now)
                                    {
                                        eachChartEntry._count = Double.NaN;
                                    }
                                    else
                                    {
                                        // Divides the bucket's count by the bucket's length in
                                        // seconds, measured as the difference of the two local
                                        // times. For an hourly bucket holding 7,200,000 bytes,
                                        // that is 7,200,000 / 3600 = 2000 bytes per second,
                                        // rounded to two decimals.
                                        eachChartEntry._count = Math.Round(chartDataPoint.Count / (DateTime.FromFileTime((long)chartDataPoint.TimeStamp) -
                                                                                                   DateTime.FromFileTime(((long)chartDataPoint.TimeStamp - dataInterval))).TotalSeconds, 2);
                                    }
                                    ListChartEntry.Add(eachChartEntry);
                                }
                            }
                        }
                    }
                    else
                    {
                        // File-data mode serves the fine-grained durations (Last5Mins, LastHour,
                        // OneHour). It sends the same window and interval count through
                        // FileDataRequested instead.
                        StatFileDataEventArgs fileDataArgs = new StatFileDataEventArgs();
                        fileDataArgs.StartTimeStamp = (ulong)selectedStartDate;
                        fileDataArgs.EndTimeStamp = (ulong)selectedEndDate;
                        fileDataArgs.ChartType = (ulong)selectedChartRequestType;
                        fileDataArgs.ActionType = (ulong)statActionType;
                        fileDataArgs.IntervalCounts = (ulong)noOfIntervals;

                        if (FileDataRequested != null)
                        {
                            FileDataRequested.Invoke(this, fileDataArgs);
                            if (fileDataArgs.DataPoints != null && fileDataArgs.DataPoints.Count > 0)
                            {
                                foreach (ChartDataPoint chartDataPoint in fileDataArgs.DataPoints)
                                {
                                    ChartEntry eachChartEntry = new ChartEntry();
                                    eachChartEntry._timeStamp = DateTime.FromFileTime((long)chartDataPoint.TimeStamp);
                                    // Only the branches below set _count. For FourWeeks, OneYear,
                                    // or a past or non-zero OneDay or OneWeek point in this mode,
                                    // the entry keeps whatever value a new ChartEntry holds.
                                    if ((selectedDurationType == Durations.OneDay || selectedDurationType == Durations.OneWeek) && chartDataPoint.Count == 0 &&
                                        eachChartEntry._timeStamp > now)
                                    {
                                        eachChartEntry._count = Double.NaN;
                                    }
                                    else if (selectedDurationType == Durations.OneHour || selectedDurationType == Durations.LastHour)
                                    {
                                        //Data taken in transfer per 2 min intervals is converted into transfer per second values.
                                        eachChartEntry._count = Math.Round(chartDataPoint.Count / (DateTime.FromFileTime((long)chartDataPoint.TimeStamp) -
                                                                                                   DateTime.FromFileTime(((long)chartDataPoint.TimeStamp - dataInterval))).TotalSeconds, 2);
                                    }
                                    else if (selectedDurationType == Durations.Last5Mins)
                                    {
                                        // Last5Mins buckets have a fixed width of
                                        // chartUpdationAndIntervalInSeconds, so the rate is a
                                        // plain division: 250 files in a 10 s bucket give 25 per
                                        // second.
                                        eachChartEntry._count = Math.Round((chartDataPoint.Count / (double)chartUpdationAndIntervalInSeconds), 2);
                                    }
                                    ListChartEntry.Add(eachChartEntry);
                                }
                            }
                        }
                    }

                    //Chart population
                    // Generate chart series.

                    ListChartEntry.Reverse();
                    // A list with no points does not replace the label source, so an action type
                    // that returned nothing cannot blank the X axis.
                    if (ListChartEntry.Count > 0)
                    {
                        axisChartEntries = ListChartEntry;
                    }

                    // The series keeps this ChartValues collection. TimerOnTick later casts it
                    // back to ChartValues<ChartEntry> to append live points, so the element type
                    // must stay ChartEntry.
                    var values = ListChartEntry.ToArray().AsChartValues();

                    var name = MapActionTypeToString(statActionType);

                    var color = new SolidColorBrush();

                    bool bIsChecked = true;

                    // A fresh checkbox per action type. Its Tag is the index its series will get,
                    // since series are added in the same loop order.
                    box = new CheckBox();
                    box.Tag = dynamicIndex;
                    box.Text = MapActionTypeToString(statActionType);

                    // The text color matches the series stroke, so the checkboxes double as the
                    // legend. That is why the chart's own legend is switched off after the loop.
                    box.ForeColor = GetColorForCheckBox(statActionType);

                    box.AutoSize = true;
                    box.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
                    box.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    box.CheckAlign = ContentAlignment.TopLeft;
                    box.TextAlign = ContentAlignment.TopLeft;
                    // Placed 10 px right of the chart's right edge and stacked by index.
                    // RelocateCheckBoxes applies the same formula when the control is resized.
                    box.Location = new Point(cartesianChart1.Location.X + cartesianChart1.Size.Width + 10, cartesianChart1.Location.Y + 10 + dynamicIndex * dynamicCheckBoxVerticalSpacer);
                    // The first time a name is seen it is cached as checked. A name already in the
                    // cache restores its saved state, so a type the user unticked stays hidden
                    // after a redraw.
                    if (actionTypeSelectionCacheList.Count > 0)
                    {
                        if (!actionTypeSelectionCacheList.Any(t => t.ActionTypeName == box.Text))
                        {
                            actionTypeSelectionCacheList.Add(new ActionTypeCheckBoxDetail() { ActionTypeName = box.Text, IsChecked = true });
                            box.Checked = true;
                        }
                        else
                        {
                            // The Any test just above guarantees this lookup finds an entry.
                            box.Checked = actionTypeSelectionCacheList.FirstOrDefault(m => m.ActionTypeName == box.Text).IsChecked;
                        }
                    }
                    else
                    {
                        box.Checked = true;
                        actionTypeSelectionCacheList.Add(new ActionTypeCheckBoxDetail() { ActionTypeName = box.Text, IsChecked = true });
                    }



                    if (!box.Checked)
                    {
                        bIsChecked = false;
                    }
                    // The handler is subscribed only after Checked has been set, so restoring the
                    // cached state does not fire a visibility toggle.
                    box.CheckedChanged += new EventHandler(DynamicActionTypeCheckBox_Click);
                    Controls.Add(box);

                    // Hidden keeps the series in the collection, so indexes still match the Tags;
                    // it is only not drawn.
                    System.Windows.Visibility visibility = bIsChecked ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;

                    if (LineSeriesNeeded)
                    {
                        // Line series get a transparent fill, so only the stroke is drawn, in the
                        // action type's color. LineSmoothness 0.5 gives a partly curved line.
                        cartesianChart1.Series.Add(new LineSeries
                        {
                            Title = name,
                            Values = values,
                            Configuration = config,
                            Fill = System.Windows.Media.Brushes.Transparent,
                            Stroke = GetFillColorForSerie(statActionType),
                            LineSmoothness = 0.5,
                        });

                        ((LineSeries)cartesianChart1.Series[dynamicIndex]).Visibility = visibility;
                    }
                    else
                    {
                        // Column series take the action-type color as their fill instead of a
                        // stroke.
                        cartesianChart1.Series.Add(new ColumnSeries
                        {
                            Title = name,
                            Values = values,
                            Configuration = config,
                            Fill = GetFillColorForSerie(statActionType)
                        });

                        ((ColumnSeries)cartesianChart1.Series[dynamicIndex]).Visibility = visibility;
                    }
                    // dynamicIndex counts every action type, with or without data, so the Tags run
                    // from 0 to the number of types minus one.
                    dynamicIndex++;
                }
                // From here on ListChartEntry is the label source for the X axis, not the last
                // series built.
                ListChartEntry = axisChartEntries;
                cartesianChart1.LegendLocation = LegendLocation.None;
            }
            else // There are no action types. 
            {
                // With no action types, one untitled series of NaN points spans the window, so the
                // axis still shows the selected range. The loop runs from the later bound down to
                // the earlier one inclusive, giving noOfIntervals + 1 points when the span divides
                // evenly: 25 for OneDay.
                ListChartEntry = new List<ChartEntry>();

                for (long i = selectedStartDate; i >= selectedEndDate; i -= dataInterval)
                {
                    ChartEntry emptyChartEntry = new ChartEntry();
                    emptyChartEntry._timeStamp = DateTime.FromFileTime(i);
                    emptyChartEntry._count = Double.NaN;
                    ListChartEntry.Add(emptyChartEntry);
                }

                // Reversal makes index 0 the earliest timestamp, matching the left-to-right order
                // of the action-type series.
                ListChartEntry.Reverse();

                var values = ListChartEntry.ToArray().AsChartValues();

                var name = "";

                var color = new SolidColorBrush();

                if (LineSeriesNeeded)
                {
                    cartesianChart1.Series.Add(new LineSeries
                    {
                        Title = name,
                        Values = values,
                        Configuration = config,
                        Fill = System.Windows.Media.Brushes.Transparent,
                    });
                }
                else
                {
                    cartesianChart1.Series.Add(new ColumnSeries
                    {
                        Title = name,
                        Values = values,
                        Configuration = config,
                    });
                }
                // The placeholder series has an empty title. TimerOnTick's lookup accepts an empty
                // title as well as an action-type name.
                cartesianChart1.LegendLocation = LegendLocation.None;
            }
            // End of chart population.

            // Set the axis labels.
            List<string> labelList = ListChartEntry.Select(x => x._timeStamp.ToString()).ToList();

            // Make sure the chart is only white throughout.
            cartesianChart1.BackColor = System.Drawing.Color.White;

            // Conditionals setup the X - AXIS
            double axisDisplayGap = 1;
            
            // Labels default to each timestamp's full ToString form. The OneDay, OneWeek,
            // FourWeeks and OneYear branches below replace them with shorter forms, while
            // Last5Mins, LastHour and OneHour keep the full form.
            if (ListChartEntry.Count > 0)
            {
                var sections = new SectionsCollection();
                if (selectedDurationType == Durations.Last5Mins)
                {
                    // axisDisplayGap becomes the separator Step, the number of points between grid
                    // lines. With 10 s points, a step of 6 puts a line every minute.
                    axisDisplayGap = 6;
                }
                else if (selectedDurationType == Durations.LastHour)
                {
                    // LastHour points are two minutes wide, so a step of 5 places grid lines ten
                    // minutes apart.
                    axisDisplayGap = 5;
                }
                else if (selectedDurationType == Durations.OneHour)
                {
                    axisDisplayGap = 5;
                    // Adds dashed section lines every 5 points, ten minutes of two-minute points.
                    // A 31-entry list gets lines at indexes 0, 5, and so on up to 30.
                    for (int i = 0; i < ListChartEntry.Count; i += 5) //30 intervals.
                    {
                        var SectionsInside = new AxisSection
                        {
                            Value = i,
                            Stroke = System.Windows.Media.Brushes.YellowGreen,
                            StrokeThickness = 1,
                            StrokeDashArray = new DoubleCollection(new double[] { 10 })
                        };
                        sections.Add(SectionsInside);
                    }
                }
                else if (selectedDurationType == Durations.OneDay)
                {
                    // A step of 4 over hourly points gives a grid line every four hours.
                    axisDisplayGap = 4;

                    for (int i = 0; i < ListChartEntry.Count; i++)
                    {
                        // Hour 0 also passes the modulo test, so this marks every entry whose hour
                        // is 0, 4, 8, 12, 16 or 20, whatever its minutes.
                        if (ListChartEntry[i]._timeStamp.Value.TimeOfDay.Hours == 0 && ListChartEntry[i]._timeStamp.Value.TimeOfDay.Minutes == 0
                            || ListChartEntry[i]._timeStamp.Value.TimeOfDay.Hours % 4 == 0)
                        {
                            var SectionsInside = new AxisSection
                            {
                                Value = i,
                                Stroke = System.Windows.Media.Brushes.YellowGreen,
                                StrokeThickness = 1,
                                StrokeDashArray = new DoubleCollection(new double[] { 10 })
                            };
                            sections.Add(SectionsInside);
                        }
                    }
                    // Hourly points within one day share a date, so only the time is shown.
                    labelList = ListChartEntry.Select(x => x._timeStamp.Value.ToShortTimeString()).ToList();
                }
                else if (selectedDurationType == Durations.OneWeek)
                {
                    // A step of 4 over six-hour points is one day, and a dashed section marks each
                    // entry at exactly midnight.
                    axisDisplayGap = 4;
                    for (int i = 0; i < ListChartEntry.Count; i++)
                    {
                        if (ListChartEntry[i]._timeStamp.Value.TimeOfDay.Hours == 0 && ListChartEntry[i]._timeStamp.Value.TimeOfDay.Minutes == 0)
                        {
                            var SectionsInside = new AxisSection
                            {
                                Value = i,
                                Stroke = System.Windows.Media.Brushes.YellowGreen,
                                StrokeThickness = 1,
                                StrokeDashArray = new DoubleCollection(new double[] { 10 })
                            };
                            sections.Add(SectionsInside);
                        }
                    }
                    // Six-hour points are labelled by date only, so four consecutive labels repeat
                    // the same date.
                    labelList = ListChartEntry.Select(x => x._timeStamp.Value.ToShortDateString()).ToList();
                }
                else if (selectedDurationType == Durations.FourWeeks)
                {
                    // Daily points with a step of 7 give one grid line per week, and the dashed
                    // sections fall on each Monday.
                    axisDisplayGap = 7;
                    for (int i = 0; i < ListChartEntry.Count; i++)
                    {
                        if (ListChartEntry[i]._timeStamp.Value.DayOfWeek == DayOfWeek.Monday)
                        {
                            var SectionsInside = new AxisSection
                            {
                                Value = i,
                                Stroke = System.Windows.Media.Brushes.YellowGreen,
                                StrokeThickness = 1,
                                StrokeDashArray = new DoubleCollection(new double[] { 10 })
                            };
                            sections.Add(SectionsInside);
                        }
                    }
                    labelList = ListChartEntry.Select(x => x._timeStamp.Value.ToShortDateString()).ToList();
                }
                else if (selectedDurationType == Durations.OneYear)
                {
                    // OneYear points are about 15 days apart (12 months over 24 intervals), so a
                    // step of 2 spaces grid lines roughly a month apart. This view adds no
                    // sections.
                    axisDisplayGap = 2;
                    labelList = ListChartEntry.Select(x => x._timeStamp.Value.ToShortDateString()).ToList();
                }

                // Labels is read by point index, matching the index-based X mapping.
                // LabelsRotation 50 tilts the labels so longer date-time texts fit.
                cartesianChart1.AxisX.Add(new Axis
                {
                    Title = "",
                    Labels = labelList,
                    DisableAnimations = true,
                    LabelsRotation = 50,
                    Separator = new Separator 
                    { 
                        StrokeThickness = 2,
                        Step = axisDisplayGap,
                    },
                    Foreground = System.Windows.Media.Brushes.Black,
                });

                // Sections are attached only when a branch produced some, so Last5Mins, LastHour
                // and OneYear keep a plain axis.
                if (sections.Count > 0)
                {
                    cartesianChart1.AxisX[0].Sections = sections;
                }
            }



            // Request type 1 is transferred data. Values above 1024 go through BytesToString with
            // per-second units, truncated to whole bytes first; smaller values print unchanged. So
            // 2048 shows as 2 KByte/s and 512.5 as 512.5 Bytes/s.
            if (selectedChartRequestType == 1)
            {
                cartesianChart1.AxisY.Add(new Axis
                {
                    Title = "",
                    LabelFormatter = (value) => value > 1024 ? BytesToString((ulong)value, true) : value == 0 ? value.ToString() + " Byte/s" : value.ToString() + " Bytes/s",
                    MinValue = 0,
                    Separator = new Separator() { StrokeThickness = 2 },
                    Foreground = System.Windows.Media.Brushes.Black,
                });
            }
            else
            {
                // Request type 2 is the file count, labelled as files per second. The Y axis
                // starts at zero in both modes.
                cartesianChart1.AxisY.Add(new Axis
                {
                    Title = "",
                    LabelFormatter = (value) => value == 0 ? value.ToString() + " File/s" : value.ToString() + " Files/s",
                    MinValue = 0,
                    Separator = new Separator() { StrokeThickness = 2 },
                    Foreground = System.Windows.Media.Brushes.Black,
                });
            }


            // Only the live durations keep the timer running. Any other duration stops it and
            // removes the TimerOnTick subscription, so ticks do not append points to a fixed
            // chart.
            if (selectedDurationType == Durations.Last5Mins || selectedDurationType == Durations.LastHour)
            {
                // Start Timer
                Timer.Tick += new EventHandler(TimerOnTick);
                Timer.Start();
            }
            else
            {
                // Stop timer.
                Timer.Stop();
                Timer.Tick -= new EventHandler(TimerOnTick);
            }
            // Checkboxes are repositioned after layout resumes, using the chart's current size.
            ResumeLayout();

            //Relocate Checkboxes.
            RelocateCheckBoxes();
        }

        /// <summary>
        /// Updates the dynamic chart.
        /// </summary>
        private void TimerOnTick(object sender, EventArgs e)
        {
            // The duration is re-read on every tick, so once the combo box leaves a live view,
            // later ticks match neither branch and do nothing.
            selectedDurationType = StringToDurations(daysComboBox.SelectedItem.ToString());
            // Every 10 seconds:
            if (selectedDurationType == Durations.Last5Mins)
            {
                // The window advances by exactly one 10 s step, and only once the clock has passed
                // that step. With lastUpdatedTime at 12:00:00, a tick at 12:00:11 moves it to
                // 12:00:10 and fetches the bucket 12:00:00 to 12:00:10. A tick at 12:00:08 does
                // nothing.
                if (DateTime.Now > DateTime.FromFileTime(lastUpdatedTime).AddSeconds(chartUpdationAndIntervalInSeconds))
                {
                    lastUpdatedTime = DateTime.FromFileTime(lastUpdatedTime).AddSeconds(chartUpdationAndIntervalInSeconds).ToFileTime();
                    DateTime currentDateTime = DateTime.FromFileTime(lastUpdatedTime);


                    // Action types are fetched anew on each step, so a type that appeared since
                    // the last redraw can be detected.
                    List<StatActionType> ActionTypeList = new List<StatActionType>();
                    StatActionTypesEventArgs statActionType = new StatActionTypesEventArgs();

                    //Bring in the action types.
                    if (ActionTypesRequested != null)
                    {
                        ActionTypesRequested.Invoke(this, statActionType);
                        if (statActionType.ActionTypes != null && statActionType.ActionTypes.Count > 0)
                        {
                            foreach (ulong actionType in statActionType.ActionTypes)
                            {
                                ActionTypeList.Add((StatActionType)actionType);
                            }
                        }
                    }

                    // Looks for any returned action type whose name has no series yet. One such
                    // type is enough to rebuild the whole chart.
                    bool actionTypeNotFound = false;
                    foreach (StatActionType type in ActionTypeList)
                    {
                        if (!actionTypeNotFound)
                        {
                            if (!cartesianChart1.Series.Any(t => t.Title == MapActionTypeToString(type)))
                            {
                                actionTypeNotFound = true;
                            }
                        }
                    }

                    // The rebuild uses the same ChartParameters, PrepareDynamicChart,
                    // UpdateChartInfomationText order as the input handlers, with file-data mode
                    // forced because only live views reach here. It returns without appending
                    // points, since the rebuild has fetched the whole window.
                    if (actionTypeNotFound) // New action type has been added. Need to redraw chart.
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        selectedDurationType = StringToDurations(daysComboBox.SelectedItem.ToString());
                        summaryChartDatePicker.Enabled = false;

                        selectedTypeOfDataEntry = 2;

                        ChartParameters();
                        PrepareDynamicChart();
                        UpdateChartInfomationText();
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    // Appends the newest bucket to each existing series in place, so the chart
                    // scrolls without a full redraw.
                    foreach (StatActionType type in ActionTypeList)
                    {
                        LineSeries cacheLineSeriesRef = new LineSeries();
                        ColumnSeries cacheColumnSeriesRef = new ColumnSeries();
                        if (LineSeriesNeeded)
                        {
                            // Finds the series by its action-type title, or else the untitled
                            // placeholder series. The cast must match the series type that
                            // LineSeriesNeeded selected in PrepareDynamicChart.
                            cacheLineSeriesRef = (LineSeries)cartesianChart1.Series.Where(x => x.Title == MapActionTypeToString(type) || x.Title == "").First();
                        }
                        else
                        {
                            cacheColumnSeriesRef = (ColumnSeries)cartesianChart1.Series.Where(x => x.Title == MapActionTypeToString(type) || x.Title == "").First();
                        }
                        // Requests exactly one interval, covering the newest step from
                        // currentDateTime back chartUpdationAndIntervalInSeconds seconds.
                        StatFileDataEventArgs statFileDataEventArg = new StatFileDataEventArgs()
                        {
                            StartTimeStamp = (ulong)currentDateTime.ToFileTime(),
                            EndTimeStamp = (ulong)(currentDateTime.AddSeconds(-chartUpdationAndIntervalInSeconds).ToFileTime()),
                            ChartType = (ulong)selectedChartRequestType,
                            ActionType = (ulong)type,
                            IntervalCounts = (ulong)1,
                        };
                        if (FileDataRequested != null)
                        {
                            FileDataRequested.Invoke(this, statFileDataEventArg);
                            if (statFileDataEventArg.DataPoints != null && statFileDataEventArg.DataPoints.Count > 0)
                            {
                                foreach (ChartDataPoint chartDataPoint in statFileDataEventArg.DataPoints)
                                {
                                    ChartEntry eachChartEntry = new ChartEntry();
                                    // Only a point stamped exactly at the step's end gets a
                                    // timestamp and a rate (count divided by 10). Any other
                                    // returned point is still appended, with those fields left as
                                    // a new ChartEntry holds them.
                                    if (DateTime.FromFileTime((currentDateTime.ToFileTime())) == DateTime.FromFileTime((long)chartDataPoint.TimeStamp))
                                    {
                                        eachChartEntry._timeStamp = DateTime.FromFileTime((long)chartDataPoint.TimeStamp);
                                        eachChartEntry._count = Math.Round(chartDataPoint.Count / (double)chartUpdationAndIntervalInSeconds, 2);
                                    }
                                    if (LineSeriesNeeded)
                                    {
                                        ((ChartValues<ChartEntry>)cacheLineSeriesRef.Values).Add(eachChartEntry);
                                    }
                                    else
                                    {
                                        ((ChartValues<ChartEntry>)cacheColumnSeriesRef.Values).Add(eachChartEntry);
                                    }
                                }
                            }
                        }

                        if (LineSeriesNeeded)
                        {
                            // Keeps the series at 31 points by dropping the oldest at index 0. A
                            // five-minute window of 10 s points has the same 31 positions as the
                            // labels built below.
                            if (((ChartValues<ChartEntry>)cacheLineSeriesRef.Values).Count > 31)
                            {
                                ((ChartValues<ChartEntry>)cacheLineSeriesRef.Values).RemoveAt(0);
                            }
                        }
                        else
                        {
                            if (((ChartValues<ChartEntry>)cacheColumnSeriesRef.Values).Count > 31)
                            {
                                ((ChartValues<ChartEntry>)cacheColumnSeriesRef.Values).RemoveAt(0);
                            }
                        }
                    }
                    // Time Axis labels Management.  
                    long dataInterval = (currentDateTime.ToFileTime() - currentDateTime.AddMinutes(-chartDurationInMinutes).ToFileTime()) / noOfIntervals;
                    // Rebuilds the five-minute labels ending at currentDateTime, 10 s apart. They
                    // are generated newest first and then reversed to line up with the series,
                    // giving 31 labels for 30 intervals.
                    List<string> labelList = new List<string>();
                    for (long i = currentDateTime.ToFileTime(); i >= currentDateTime.AddMinutes(-chartDurationInMinutes).ToFileTime(); i -= dataInterval)
                    {
                        labelList.Add(DateTime.FromFileTime(i).ToString());
                    }
                    labelList.Reverse();
                    cartesianChart1.AxisX[0].Labels = labelList;

                }
            }
            else if (selectedDurationType == Durations.LastHour)
            {
                // LastHour steps every two minutes although the timer fires every 10 s, so most
                // ticks only compare times. With lastUpdatedTime at 12:00, nothing happens until a
                // tick after 12:02.
                if (DateTime.Now > DateTime.FromFileTime(lastUpdatedTime).AddMinutes(2))
                {
                    lastUpdatedTime = DateTime.FromFileTime(lastUpdatedTime).AddMinutes(2).ToFileTime();
                    DateTime currentDateTime = DateTime.FromFileTime(lastUpdatedTime);
                    List<StatActionType> ActionTypeList = new List<StatActionType>();
                    StatActionTypesEventArgs statActionType = new StatActionTypesEventArgs();

                    //Bring in the action types.
                    if (ActionTypesRequested != null)
                    {
                        ActionTypesRequested.Invoke(this, statActionType);
                        if (statActionType.ActionTypes != null && statActionType.ActionTypes.Count > 0)
                        {
                            foreach (ulong actionType in statActionType.ActionTypes)
                            {
                                ActionTypeList.Add((StatActionType)actionType);
                            }
                        }
                    }

                    // Same rule as the five-minute view: any action type without a series of its
                    // name forces a full rebuild.
                    bool actionTypeNotFound = false;
                    foreach (StatActionType type in ActionTypeList)
                    {
                        if (!actionTypeNotFound)
                        {
                            if (!cartesianChart1.Series.Any(t => t.Title == MapActionTypeToString(type)))
                            {
                                actionTypeNotFound = true;
                            }
                        }
                    }

                    if (actionTypeNotFound) // New action type has been added. Need to redraw chart.
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        selectedDurationType = StringToDurations(daysComboBox.SelectedItem.ToString());
                        summaryChartDatePicker.Enabled = false;

                        selectedTypeOfDataEntry = 2;

                        ChartParameters();
                        PrepareDynamicChart();
                        UpdateChartInfomationText();
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    foreach (StatActionType type in ActionTypeList)
                    {
                        LineSeries cacheLineSeriesRef = new LineSeries();
                        ColumnSeries cacheColumnSeriesRef = new ColumnSeries();
                        if (LineSeriesNeeded)
                        {
                            cacheLineSeriesRef = (LineSeries)cartesianChart1.Series.Where(x => x.Title == MapActionTypeToString(type) || x.Title == "").First();
                        }
                        else
                        {
                            cacheColumnSeriesRef = (ColumnSeries)cartesianChart1.Series.Where(x => x.Title == MapActionTypeToString(type) || x.Title == "").First();
                        }
                        // Requests one interval spanning the two minutes that end at
                        // currentDateTime.
                        StatFileDataEventArgs statFileDataEventArg = new StatFileDataEventArgs()
                        {
                            StartTimeStamp = (ulong)currentDateTime.ToFileTime(),
                            EndTimeStamp = (ulong)(currentDateTime.AddMinutes(-2).ToFileTime()),
                            ChartType = (ulong)selectedChartRequestType,
                            ActionType = (ulong)type,
                            IntervalCounts = (ulong)1,
                        };
                        if (FileDataRequested != null)
                        {
                            FileDataRequested.Invoke(this, statFileDataEventArg);
                            if (statFileDataEventArg.DataPoints != null && statFileDataEventArg.DataPoints.Count > 0)
                            {
                                foreach (ChartDataPoint chartDataPoint in statFileDataEventArg.DataPoints)
                                {
                                    ChartEntry eachChartEntry = new ChartEntry();
                                    if (DateTime.FromFileTime((currentDateTime.ToFileTime())) == DateTime.FromFileTime((long)chartDataPoint.TimeStamp))
                                    {
                                        eachChartEntry._timeStamp = DateTime.FromFileTime((long)chartDataPoint.TimeStamp);
                                        // A two-minute bucket is 120 s, so 24,000 bytes give 200
                                        // bytes per second.
                                        eachChartEntry._count = Math.Round(chartDataPoint.Count / 120.0, 2);        // 120 seconds are taken.
                                    }
                                    if (LineSeriesNeeded)
                                    {
                                        ((ChartValues<ChartEntry>)cacheLineSeriesRef.Values).Add(eachChartEntry);
                                    }
                                    else
                                    {
                                        ((ChartValues<ChartEntry>)cacheColumnSeriesRef.Values).Add(eachChartEntry);
                                    }
                                }
                            }
                        }

                        if (LineSeriesNeeded)
                        {
                            // Same 31-point cap: a 60-minute window of two-minute points has the
                            // 31 label positions built below.
                            if (((ChartValues<ChartEntry>)cacheLineSeriesRef.Values).Count > 31)
                            {
                                ((ChartValues<ChartEntry>)cacheLineSeriesRef.Values).RemoveAt(0);
                            }
                        }
                        else
                        {
                            if (((ChartValues<ChartEntry>)cacheColumnSeriesRef.Values).Count > 31)
                            {
                                ((ChartValues<ChartEntry>)cacheColumnSeriesRef.Values).RemoveAt(0);
                            }
                        }
                    }
                    // Time Axis labels Management.
                    long dataInterval = (currentDateTime.ToFileTime() - currentDateTime.AddMinutes(-60).ToFileTime()) / noOfIntervals;
                    // Sixty minutes over 30 intervals puts the labels two minutes apart, running
                    // from an hour before currentDateTime up to it after the reversal.
                    List<string> labelList = new List<string>();
                    for (long i = currentDateTime.ToFileTime(); i >= currentDateTime.AddMinutes(-60).ToFileTime(); i -= dataInterval)
                    {
                        labelList.Add(DateTime.FromFileTime(i).ToString());
                    }
                    labelList.Reverse();
                    cartesianChart1.AxisX[0].Labels = labelList;

                }
            }
        }

        /// <summary>
        /// Converts the bytes to a user friendly string.
        /// </summary>
        /// <param name="bytes">The bytes value.</param>
        /// <param name="perSecondsRequired">Check to confirm if seconds is required.</param>
        /// <returns>The bytes in a user friendly string.</returns>
        private string BytesToString(UInt64 bytes, bool perSecondsRequired = false)
        {
            // The suffixes rise in powers of 1024 from bytes to exabytes. A UInt64 tops out near
            // 16 exbibytes (its log base 1024 is about 6.4), so the index computed below stays
            // within the seven entries.
            string[] suf;
            if (perSecondsRequired)
            {
                suf = new string[] { "Byte/s", "KByte/s", "MByte/s", "GByte/s", "TByte/s", "PByte/s", "EByte/s" };
            }
            else
            {
                suf = new string[] { "Byte", "KByte", "MByte", "GByte", "TByte", "PByte", "EByte" };
            }

            // Zero is handled first because its logarithm is negative infinity, which cannot
            // become an index.
            if (bytes == 0)
            {
                if (perSecondsRequired)
                {
                    return "0 Byte/s";
                }
                return "0 Byte";
            }

            // place is the largest power of 1024 not above the value. 1,572,864 has a log base
            // 1024 of about 2.06, so place is 2 and the result is 1,572,864 / 1,048,576 = 1.5,
            // printed as 1.5 MByte or 1.5 MByte/s.
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));

            return Math.Round(bytes / Math.Pow(1024, place), 2).ToString() + " " + suf[place];
        }

        /// <summary>
        /// Handles the click event for the chart.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="p">The chart data for the point that was clicked.</param>
        private void ChartOnDataClick(object sender, ChartPoint p)
        {

            // A click either shows details for the clicked point or zooms to the next shorter
            // duration. Details apply when Ctrl is held, in the live and OneHour views, and in
            // OneDay when the hour view is not offered; every other click zooms.
            Cursor.Current = Cursors.WaitCursor;
            //Added to ensure a fool proof selection of comboBox index (a SelectedIndexChanged triggers an event that result in chart reset calls.
            daysComboBox.SelectedIndexChanged -= new EventHandler(daysComboBox_SelectedIndexChanged);

            // The clicked ChartEntry supplies the timestamp, which the ranges below treat as the
            // later end of the point's bucket.
            DateTime? p_timeOfMeasurement = ((ChartEntry)p.Instance)._timeStamp;

            Durations currentDurationType = StringToDurations(daysComboBox.SelectedItem.ToString());

            // Ctlr or not
            if ((ModifierKeys & Keys.Control) == Keys.Control || currentDurationType == Durations.OneHour || currentDurationType == Durations.Last5Mins ||
               currentDurationType == Durations.LastHour || (bShowHourInterval == false && currentDurationType == Durations.OneDay))
            {
                // In the coarse views the bucket width is recomputed from the full view span.
                // OneWeek spans 7 days over 28 intervals, so a point stamped Wednesday 18:00 gives
                // details for Wednesday 12:00 to 18:00.
                if (currentDurationType != Durations.OneHour && currentDurationType != Durations.Last5Mins && currentDurationType != Durations.LastHour)
                {
                    selectedDurationType = StringToDurations(daysComboBox.SelectedItem.ToString());
                    selectedTypeOfDataEntry = 1;
                    // noOfIntervals must be reset for the clicked view before it divides the span
                    // below.
                    NumberOfIntervalDecider(selectedDurationType);

                    // Only the difference of these two bounds is used, as the view's total span;
                    // the rounding does not change its length.
                    long intervalDataStartTime = 0, intervalDataEndTime = 0;

                    if (selectedDurationType == Durations.OneDay)
                    {
                        intervalDataStartTime = RoundUpDateTime(p_timeOfMeasurement.Value, TimeSpan.FromDays(1)).ToFileTime();
                        intervalDataEndTime = DateTime.FromFileTime(intervalDataStartTime).AddDays(-1).ToFileTime();
                    }
                    else if (selectedDurationType == Durations.OneWeek)
                    {
                        intervalDataStartTime = RoundUpDateTime(p_timeOfMeasurement.Value, TimeSpan.FromDays(1)).ToFileTime();
                        intervalDataEndTime = DateTime.FromFileTime(intervalDataStartTime).AddDays(-7).ToFileTime();
                    }
                    else if (selectedDurationType == Durations.FourWeeks)
                    {
                        intervalDataStartTime = RoundUpDateTime(p_timeOfMeasurement.Value, TimeSpan.FromDays(1)).ToFileTime();
                        intervalDataEndTime = DateTime.FromFileTime(intervalDataStartTime).AddDays(-28).ToFileTime();
                    }
                    else if (selectedDurationType == Durations.OneYear)
                    {
                        intervalDataStartTime = RoundUpDateTime(p_timeOfMeasurement.Value, TimeSpan.FromDays(1)).ToFileTime();
                        // AddYears makes the year 365 or 366 days long, so each of the 24 OneYear
                        // buckets is about 15.2 days.
                        intervalDataEndTime = DateTime.FromFileTime(intervalDataStartTime).AddYears(-1).ToFileTime();
                    }
                    selectedStartDate = p_timeOfMeasurement.Value.ToFileTime();
                    // For OneDay the span of one day over 24 intervals is one hour, so a point at
                    // 14:00 yields 13:00 to 14:00.
                    selectedEndDate = selectedStartDate - (intervalDataStartTime - intervalDataEndTime) / noOfIntervals;

                    // PreparePieChart queries the host for file groups and file entries in the
                    // range just set and shows them in a dialog.
                    PreparePieChart();
                }
                else
                {
                    selectedDurationType = StringToDurations(daysComboBox.SelectedItem.ToString());

                    // Live and OneHour points cover one bucket ending at the point: 10 s for
                    // Last5Mins, two minutes for LastHour and OneHour.
                    if (selectedDurationType == Durations.Last5Mins)
                    {
                        selectedStartDate = p_timeOfMeasurement.Value.ToFileTime();
                        selectedEndDate = p_timeOfMeasurement.Value.AddSeconds(-chartUpdationAndIntervalInSeconds).ToFileTime();
                    }
                    else if (selectedDurationType == Durations.LastHour)
                    {
                        selectedStartDate = p_timeOfMeasurement.Value.ToFileTime();
                        selectedEndDate = p_timeOfMeasurement.Value.AddMinutes(-2).ToFileTime();
                    }
                    else if (selectedDurationType == Durations.OneHour)
                    {
                        selectedStartDate = p_timeOfMeasurement.Value.ToFileTime();
                        selectedEndDate = p_timeOfMeasurement.Value.AddMinutes(-2).ToFileTime();
                    }
                    PreparePieChart();
                }
            }
            else
            {

                // Moves the combo box one entry back, which in enum order is the next shorter
                // duration: OneWeek becomes OneDay and OneYear becomes FourWeeks. The combo
                // handler was detached above, so this assignment does not redraw by itself.
                daysComboBox.SelectedIndex = daysComboBox.SelectedIndex - 1;
                selectedDurationType = StringToDurations(daysComboBox.SelectedItem.ToString());

                selectedTypeOfDataEntry = 1;
                // Interval mode and the new interval count are set before the per-duration
                // branches; OneHour then switches to file-data mode.
                NumberOfIntervalDecider(selectedDurationType);

                // Zooming from OneDay shows the clock hour containing the point: a point at 10:25
                // gives 10:00 to 11:00, and one at exactly 11:00 gives the same hour.
                if (selectedDurationType == Durations.OneHour)
                {
                    selectedTypeOfDataEntry = 2;
                    selectedStartDate = RoundUpDateTime(p_timeOfMeasurement.Value, TimeSpan.FromHours(1)).ToFileTime();
                    // Assigning the picker's Value raises its ValueChanged handler when the value
                    // changes, and that handler redraws from the picker alone. The range set here
                    // and the redraw at the end of this handler come after it and take effect
                    // last.
                    summaryChartDatePicker.Value = p_timeOfMeasurement.Value;
                    selectedEndDate = DateTime.FromFileTime(selectedStartDate).AddHours(-1).ToFileTime();
                }
                else if (selectedDurationType == Durations.OneDay)
                {
                    // A day that has already ended is taken from the click. If the clicked day is
                    // still running, today's chart up to the next midnight is shown instead.
                    if (RoundUpDateTime(p_timeOfMeasurement.Value, TimeSpan.FromDays(1)) < DateTime.Now)
                    {
                        // A point at hour 0 belongs to the day that ends at that midnight, so the
                        // picker moves one second back to show that earlier date. RoundUpDateTime
                        // returns an exact midnight unchanged, so the range still ends at the
                        // clicked midnight.
                        if (p_timeOfMeasurement.Value.Hour == 0)
                        {
                            summaryChartDatePicker.Value = p_timeOfMeasurement.Value.AddSeconds(-1);
                        }
                        else
                        {
                            summaryChartDatePicker.Value = p_timeOfMeasurement.Value;
                        }
                        selectedStartDate = RoundUpDateTime(p_timeOfMeasurement.Value, TimeSpan.FromDays(1)).ToFileTime();
                        selectedEndDate = DateTime.FromFileTime(selectedStartDate).AddDays(-1).ToFileTime();
                    }
                    else
                    {
                        summaryChartDatePicker.Value = DateTime.Now;
                        selectedStartDate = RoundUpDateTime(summaryChartDatePicker.Value, TimeSpan.FromDays(1)).ToFileTime();
                        selectedEndDate = DateTime.FromFileTime(selectedStartDate).AddDays(-1).ToFileTime();
                    }
                }
                else if (selectedDurationType == Durations.OneWeek)
                {
                    // The week is centred on the clicked day. A point on the 10th at 18:00 gives
                    // the 6th 00:00 to the 13th 00:00, unless the 13th is still in the future, in
                    // which case the latest week ending at the next midnight is shown.
                    DateTime dateTime1 = p_timeOfMeasurement.Value.Date; // truncate time.

                    if (dateTime1.AddDays(3) < DateTime.Now)
                    {
                        selectedStartDate = dateTime1.AddDays(3).ToFileTime();
                        summaryChartDatePicker.Value = dateTime1.AddDays(3);
                        selectedEndDate = dateTime1.AddDays(-4).ToFileTime();
                    }
                    else
                    {
                        summaryChartDatePicker.Value = DateTime.Now;
                        selectedStartDate = RoundUpDateTime(summaryChartDatePicker.Value, TimeSpan.FromDays(1)).ToFileTime();
                        selectedEndDate = DateTime.FromFileTime(selectedStartDate).AddDays(-7).ToFileTime();
                    }
                }
                else if (selectedDurationType == Durations.FourWeeks)
                {
                    // Zooming from OneYear shows 28 days centred on the point, 14 days either
                    // side, once a month after the point has passed. Otherwise the latest four
                    // weeks ending at the next midnight are shown.
                    if (p_timeOfMeasurement.Value.AddMonths(1) < DateTime.Now)
                    {
                        selectedStartDate = p_timeOfMeasurement.Value.AddDays(14).ToFileTime();
                        summaryChartDatePicker.Value = p_timeOfMeasurement.Value.AddDays(14);

                        selectedEndDate = p_timeOfMeasurement.Value.AddDays(-14).ToFileTime();
                    }
                    else
                    {
                        summaryChartDatePicker.Value = DateTime.Now;
                        selectedStartDate = RoundUpDateTime(summaryChartDatePicker.Value, TimeSpan.FromDays(1)).ToFileTime();
                        selectedEndDate = DateTime.FromFileTime(selectedStartDate).AddDays(-28).ToFileTime();
                    }
                }
                else if (selectedDurationType == Durations.OneYear)
                {
                    // A one-year window centred on the point, six months either side, once a year
                    // after the point has passed. Otherwise the latest year is shown.
                    if (p_timeOfMeasurement.Value.AddYears(1) < DateTime.Now)
                    {
                        selectedStartDate = p_timeOfMeasurement.Value.AddMonths(6).ToFileTime();
                        summaryChartDatePicker.Value = p_timeOfMeasurement.Value.AddMonths(6);
                        selectedEndDate = p_timeOfMeasurement.Value.AddMonths(-6).ToFileTime();
                    }
                    else
                    {
                        summaryChartDatePicker.Value = DateTime.Now;
                        selectedStartDate = RoundUpDateTime(summaryChartDatePicker.Value, TimeSpan.FromDays(1)).ToFileTime();
                        selectedEndDate = DateTime.FromFileTime(selectedStartDate).AddYears(-1).ToFileTime();
                    }
                }
                // Redraws with the range set above. Only the zoom path redraws the chart; the
                // details path leaves it unchanged.
                PrepareDynamicChart();
            }

            // Reattached on both paths, matching the removal at the start, so later user
            // selections redraw again.
            daysComboBox.SelectedIndexChanged += new EventHandler(daysComboBox_SelectedIndexChanged);
            UpdateChartInfomationText();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Creates the pie chart.
        /// </summary>
        private void PreparePieChart()
        {
            // The Table

            if (StorageVaultNameRequested != null)
            {
                // The vault name only titles the dialog. Without a subscriber the previously
                // fetched name, initially empty, is kept.
                StorageVaultEventArgs storageVaultEventArgs = new StorageVaultEventArgs();
                StorageVaultNameRequested.Invoke(this, storageVaultEventArgs);
                storageVaultName = storageVaultEventArgs.StorageVaultName;
            }
            selectedDurationType = StringToDurations(daysComboBox.SelectedItem.ToString());

            //File Group List
            List<FileGroupInfo> lstFileGroup = new List<FileGroupInfo>();
            List<StatisticsFileEntry> lstFileEntries = new List<StatisticsFileEntry>();
            // Every cached action type is queried, ticked or not, using its display name mapped
            // back to the enum. A name unknown to MapStringToActionType is sent as STAT_Unknown.
            foreach (ActionTypeCheckBoxDetail actionTypeInfo in actionTypeSelectionCacheList)
            {
                if (FileGroupInfoRequested != null)
                {
                    StatFileGroupInfoEventArgs fileGroupInfoEventArgs = new StatFileGroupInfoEventArgs();
                    fileGroupInfoEventArgs.StartTimeStamp = (ulong)selectedStartDate;
                    fileGroupInfoEventArgs.EndTimeStamp = (ulong)selectedEndDate;
                    fileGroupInfoEventArgs.ActionType = (ulong)MapStringToActionType(actionTypeInfo.ActionTypeName);

                    FileGroupInfoRequested.Invoke(this, fileGroupInfoEventArgs);

                    // File entries are requested only for action types that returned at least one
                    // file group.
                    if (fileGroupInfoEventArgs.FileGroupInfo != null && fileGroupInfoEventArgs.FileGroupInfo.Count > 0)
                    {
                        foreach (StatFileGroupInfo fileGroupInfo in fileGroupInfoEventArgs.FileGroupInfo)
                        {
                            FileGroupInfo eachFileInfo = new FileGroupInfo();
                            eachFileInfo._fileGroupName = fileGroupInfo.FileGroupName;
                            eachFileInfo._fileGroupSize = fileGroupInfo.FileGroupSize;
                            eachFileInfo._fileGroupActionType = MapActionTypeToString((StatActionType)fileGroupInfo.FileGroupActionType);
                            // Sizes are totals, so they are formatted without the per-second
                            // suffix: 2048 becomes 2 KByte.
                            eachFileInfo._fileGroupSizeStr = BytesToString(fileGroupInfo.FileGroupSize, false);
                            lstFileGroup.Add(eachFileInfo);
                        }
                        // The File List           
                        if (FileEntriesRequested != null)
                        {
                            StatFileEntryEventArgs fileEntryEventArgs = new StatFileEntryEventArgs();
                            fileEntryEventArgs.StartTimeStamp = (ulong)selectedStartDate;
                            fileEntryEventArgs.EndTimeStamp = (ulong)selectedEndDate;
                            fileEntryEventArgs.ActionType = (ulong)MapStringToActionType(actionTypeInfo.ActionTypeName);
                            FileEntriesRequested.Invoke(this, fileEntryEventArgs);
                            if (fileEntryEventArgs.FileEntries != null && fileEntryEventArgs.FileEntries.Count > 0)
                            {
                                foreach (StatFileEntry fileEntry in fileEntryEventArgs.FileEntries)
                                {
                                    StatisticsFileEntry statisticsFileEntry = new StatisticsFileEntry();
                                    statisticsFileEntry._action = MapActionTypeToString((StatActionType)fileEntry.FileAction);
                                    statisticsFileEntry._fileGroup = fileEntry.FileGroupName;
                                    statisticsFileEntry._fileId = fileEntry.FileID;
                                    statisticsFileEntry._fileName = fileEntry.FileName;
                                    statisticsFileEntry._fileSize = fileEntry.FileSize;
                                    statisticsFileEntry._fileSizeStr = BytesToString(fileEntry.FileSize, false);

                                    lstFileEntries.Add(statisticsFileEntry);
                                }
                            }
                        }
                    }
                }
            }
            // The dialog gets the later bound first and the earlier second, as stored, and Show
            // opens it without blocking the chart. With no file groups at all, only a message box
            // appears.
            if (lstFileGroup.Count > 0)
            {
                // The file summary
                FileSummaryModal fileSummaryModal = new FileSummaryModal(DateTime.FromFileTime(selectedStartDate), DateTime.FromFileTime(selectedEndDate), lstFileGroup, lstFileEntries);
                fileSummaryModal.Text = "Details for " + storageVaultName;
                fileSummaryModal.Show();

            }
            else
            {
                MessageBox.Show("There is no activity information available for this time range.", "Performance Chart",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Decides the number of intervals.
        /// </summary>
        /// <param name="durationType">The duration type.</param>
        private void NumberOfIntervalDecider(Durations durationType)
        {
            // The interval count fixes each point's width: OneWeek's 7 days over 28 gives 6 hours,
            // and FourWeeks' 28 days over 28 gives 1 day. These widths must agree with
            // UpdateChartInfomationText and with the steps and sections in PrepareDynamicChart. A
            // value with no case leaves noOfIntervals unchanged.
            switch (durationType)
            {
                case Durations.Last5Mins:
                    // 5 * 60 / 10 = 30 intervals of 10 s. This is integer division, so a period
                    // that does not divide 300 evenly would be truncated.
                    noOfIntervals = chartDurationInMinutes * 60 / chartUpdationAndIntervalInSeconds;
                    break;
                case Durations.LastHour:
                    noOfIntervals = 30;
                    break;
                case Durations.OneHour:
                    noOfIntervals = 30; //2 mins
                    break;
                case Durations.OneDay:
                    noOfIntervals = 24; //1 hour
                    break;
                case Durations.OneWeek:
                    noOfIntervals = 28; //6 hours
                    break;
                case Durations.FourWeeks:
                    noOfIntervals = 28; //1 day
                    break;
                case Durations.OneYear:
                    noOfIntervals = 24; //15 days
                    break;
            }
        }

        /// <summary>
        /// Dynamically created checkbox click event.
        /// </summary>
        /// <param name="sender">The checkbox object.</param>
        /// <param name="e">Event arguments.</param>
        private void DynamicActionTypeCheckBox_Click(object sender, EventArgs e)
        {
            // Tag holds the series index assigned when the box was created.
            CheckBox clickedBox = (CheckBox)sender;
            int tag = (int)clickedBox.Tag;

            // The cache is keyed by box text, so the choice survives the next redraw. An index of
            // -1, meaning no entry, skips the update.
            int cachedCBOXIndex = actionTypeSelectionCacheList.FindIndex(m => m.ActionTypeName == clickedBox.Text);

            if (cachedCBOXIndex >= 0)
            {
                actionTypeSelectionCacheList[cachedCBOXIndex].IsChecked = clickedBox.Checked;
            }

            if (LineSeriesNeeded)
            {
                // Visibility is flipped rather than set from Checked. It stays in step with the
                // box only because PrepareDynamicChart set both from the same cached state.
                System.Windows.UIElement lineSeries = (LineSeries)cartesianChart1.Series[tag];
                lineSeries.Visibility = lineSeries.Visibility == System.Windows.Visibility.Visible ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
            }
            else
            {
                System.Windows.UIElement columnSeries = (ColumnSeries)cartesianChart1.Series[tag];
                columnSeries.Visibility = columnSeries.Visibility == System.Windows.Visibility.Visible ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Maps the action type to a string.
        /// </summary>
        /// <param name="type">The action type.</param>
        /// <returns>The string the action type was mapped to.</returns>
        private string MapActionTypeToString(StatActionType type)
        {
            // STAT_Unknown and any unlisted value map to an empty string. The texts must mirror
            // MapStringToActionType, because checkbox text, cache keys and series titles pass
            // through both.
            string retName = string.Empty;

            switch (type)
            {
                case StatActionType.STAT_T1_Read:
                    retName = "T1 Read";
                    break;
                case StatActionType.STAT_T2_Read:
                    retName = "T2 Read";
                    break;
                case StatActionType.STAT_T3_Read:
                    retName = "T3 Read";
                    break;
                case StatActionType.STAT_T1_Write:
                    retName = "T1 Write";
                    break;
                case StatActionType.STAT_T2_Write:
                    retName = "T2 Write";
                    break;
                case StatActionType.STAT_T3_Write:
                    retName = "T3 Write";
                    break;
                case StatActionType.STAT_Unknown:
                    break;
            }

            return retName;
        }

        /// <summary>
        /// Maps the action type from a string.
        /// </summary>
        /// <param name="actionTypeStr">The action type string.</param>
        /// <returns>The action type that the string was mapped to.</returns>
        private StatActionType MapStringToActionType(string actionTypeStr)
        {
            // Strings matching no name, an empty one included, yield STAT_Unknown.
            StatActionType retType = StatActionType.STAT_Unknown;

            switch (actionTypeStr)
            {
                case "T1 Read":
                    retType = StatActionType.STAT_T1_Read;
                    break;
                case "T2 Read":
                    retType = StatActionType.STAT_T2_Read;
                    break;
                case "T3 Read":
                    retType = StatActionType.STAT_T3_Read;
                    break;
                case "T1 Write":
                    retType = StatActionType.STAT_T1_Write;
                    break;
                case "T2 Write":
                    retType = StatActionType.STAT_T2_Write;
                    break;
                case "T3 Write":
                    retType = StatActionType.STAT_T3_Write;
                    break;
                default:
                    retType = StatActionType.STAT_Unknown;
                    break;
            }

            return retType;
        }

        /// <summary>
        /// Fills the day combobox.
        /// </summary>
        private void FillDaysComboBox()
        {
            // Items are added in enum declaration order, which ChartOnDataClick relies on when it
            // steps the selection back one entry to zoom. OneHour is left out unless
            // bShowHourInterval is set, so without it the entry before OneDay is LastHour.
            foreach (Durations duration in Enum.GetValues(typeof(Durations)))
            {
                if (bShowHourInterval)
                {
                    daysComboBox.Items.Add(DurationToString(duration));
                }
                else
                {
                    if (duration != Durations.OneHour)
                    {
                        daysComboBox.Items.Add(DurationToString(duration));
                    }
                }
            }
        }

        /// <summary>
        /// Derives the request window for the selected duration from the picker or the clock.
        /// selectedStartDate is the later bound and selectedEndDate the earlier, and noOfIntervals
        /// is set last so PrepareDynamicChart divides the right span. For OneDay, a picker value of
        /// 14:30 on the 10th gives the 10th 00:00 to the 11th 00:00.
        /// </summary>
        private void ChartParameters()
        {
            // File-data mode is forced for the three fine-grained durations. For the others the
            // mode is left as the caller set it.
            if (selectedDurationType == Durations.OneHour || selectedDurationType == Durations.Last5Mins || selectedDurationType == Durations.LastHour)
            {
                selectedTypeOfDataEntry = 2;
            }
            // The default later bound is the next midnight after the picker value. The week,
            // four-week and year cases below only set the earlier bound from it.
            selectedStartDate = RoundUpDateTime(summaryChartDatePicker.Value, TimeSpan.FromDays(1)).ToFileTime();

            switch (selectedDurationType)
            {
                case Durations.Last5Mins:
                    // Rounds now up to the next 10 s mark and steps back one, giving the last
                    // completed mark. At 12:00:07 that is 12:00:00, with a window of 11:55:00 to
                    // 12:00:00. lastUpdatedTime starts here, so the first qualifying tick fetches
                    // the following bucket.
                    selectedStartDate = RoundUpDateTime(DateTime.Now, TimeSpan.FromSeconds(chartUpdationAndIntervalInSeconds)).AddSeconds(-chartUpdationAndIntervalInSeconds).ToFileTime();
                    lastUpdatedTime = selectedStartDate;
                    selectedEndDate = DateTime.FromFileTime(selectedStartDate).AddMinutes(-chartDurationInMinutes).ToFileTime();
                    break;

                case Durations.LastHour:
                    // LastHour rounds up to the next whole minute, so the window can end up to a
                    // minute ahead of now: at 12:00:30 it runs from 11:01 to 12:01.
                    selectedStartDate = RoundUpDateTime(DateTime.Now, TimeSpan.FromMinutes(1)).ToFileTime();
                    lastUpdatedTime = selectedStartDate;
                    selectedEndDate = DateTime.FromFileTime(selectedStartDate).AddMinutes(-60).ToFileTime();
                    break;

                case Durations.OneHour:
                    // OneHour uses the picker's time rounded up to the hour, so 10:25 gives 10:00
                    // to 11:00.
                    selectedStartDate = RoundUpDateTime(summaryChartDatePicker.Value, TimeSpan.FromHours(1)).ToFileTime();
                    selectedEndDate = DateTime.FromFileTime(selectedStartDate).AddHours(-1).ToFileTime();
                    break;
                case Durations.OneDay:
                    selectedEndDate = DateTime.FromFileTime(selectedStartDate).AddDays(-1).ToFileTime();
                    break;
                case Durations.OneWeek:
                    selectedEndDate = DateTime.FromFileTime(selectedStartDate).AddDays(-7).ToFileTime();
                    break;
                case Durations.FourWeeks:
                    selectedEndDate = DateTime.FromFileTime(selectedStartDate).AddDays(-28).ToFileTime();
                    break;
                case Durations.OneYear:
                    // Twelve calendar months back, so the span is 365 or 366 days.
                    selectedEndDate = DateTime.FromFileTime(selectedStartDate).AddMonths(-12).ToFileTime();
                    break;
                default:
                    break;
            }
            NumberOfIntervalDecider(selectedDurationType);
        }
        /// <summary>
        /// Load event handler for the summary chart.
        /// </summary>
        /// <param name="sender">The UI widget that triggered the event.</param>
        /// <param name="e">The UI event.</param>
        private void StatisticsSummary_Load(object sender, EventArgs e)
        {
            //Added to ensure a fool proof selection of comboBox index (a SelectedIndexChanged triggers an event that result in chart reset calls.
            fileCountRadioButton.CheckedChanged -= new EventHandler(fileCountRadioButton_CheckedChanged);
            // No chart is drawn in Load; the first drawing waits until the host assigns
            // IsLoadingRequested.
            daysComboBox.SelectedIndexChanged -= new EventHandler(daysComboBox_SelectedIndexChanged);

            Dock = DockStyle.Fill; //Neccessary for the widget load.
            // The timer must exist before any redraw, because PrepareDynamicChart and the input
            // handlers call it directly.
            Timer = new System.Windows.Forms.Timer
            {
                Interval = chartUpdationAndIntervalInSeconds * 1000,
            };

            

            // Point clicks go to ChartOnDataClick, which either shows details or zooms.
            cartesianChart1.DataClick += ChartOnDataClick;

            // The designer checks the transferred-data button by default, so this normally yields
            // 1, bytes.
            selectedChartRequestType = fileCountRadioButton.Checked ? 2 : 1;

            //Fill days and total transfers
            FillDaysComboBox();
            // Selecting by text works because the items are exactly the strings DurationToString
            // produced.
            daysComboBox.SelectedItem = DurationToString(Durations.OneWeek);
            selectedDurationType = Durations.OneWeek;

            fileCountRadioButton.CheckedChanged += new EventHandler(fileCountRadioButton_CheckedChanged);
            daysComboBox.SelectedIndexChanged += new EventHandler(daysComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Handles the repopulation of the chart after the request type has been changed.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event data.</param>
        private void fileCountRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            RadioButton radioButton = (RadioButton)sender;
            // This handler is attached only to the file-count button, but it runs on both checking
            // and unchecking, so choosing either button lands here. Checked means file counts (2);
            // unchecked means bytes (1).
            if (radioButton.Checked)
            {
                 selectedChartRequestType = 2;
            }
            else
            {
                 selectedChartRequestType = 1;
            }

            selectedDurationType = StringToDurations(daysComboBox.SelectedItem.ToString());
            // Live views disable the date picker because their window follows the clock.
            if (selectedDurationType == Durations.Last5Mins || selectedDurationType == Durations.LastHour)
            {
                summaryChartDatePicker.Enabled = false;
                selectedTypeOfDataEntry = 2;
            }
            else
            {
                selectedTypeOfDataEntry = 1;
                summaryChartDatePicker.Enabled = true;

                Timer.Tick -= new EventHandler(TimerOnTick);
            }

            ChartParameters();
            PrepareDynamicChart();
            UpdateChartInfomationText();

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Rounds up datetime to a time span.
        /// </summary>
        /// <param name="dt">The date to round.</param>
        /// <param name="d">The time span.</param>
        /// <returns>Returns the rounded date time.</returns>
        private DateTime RoundUpDateTime(DateTime dt, TimeSpan d)
        {
            // Adds whatever is missing to reach the next multiple of d, counted in ticks from
            // DateTime.MinValue. 10:25 with one hour gives 11:00, and a value already on a
            // boundary comes back unchanged. MinValue is a midnight, so rounding to one day always
            // lands on a midnight; the Kind is kept.
            var modTicks = dt.Ticks % d.Ticks;
            var delta = modTicks != 0 ? d.Ticks - modTicks : 0;
            return new DateTime(dt.Ticks + delta, dt.Kind);
        }

        /// <summary>
        /// Event handler for changes made to the duration combo box.
        /// </summary>
        /// <param name="sender">The UI object that sent the event.</param>
        /// <param name="e">The UI event data.</param>
        private void daysComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Unlike the other input handlers, this one also enables or disables the previous and
            // next buttons, which have no effect in the live views.
            selectedDurationType = StringToDurations(daysComboBox.SelectedItem.ToString());



            // Get query type.
            if (selectedDurationType == Durations.Last5Mins || selectedDurationType == Durations.LastHour)
            {
                summaryChartDatePicker.Enabled = false;
                button_previousDay.Enabled = false;
                button_nextDay.Enabled = false;
                selectedTypeOfDataEntry = 2;
            }
            else
            {
                selectedTypeOfDataEntry = 1;
                summaryChartDatePicker.Enabled = true;

                button_previousDay.Enabled = true;
                button_nextDay.Enabled = true;

                Timer.Tick -= new EventHandler(TimerOnTick);
            }

            ChartParameters();
            PrepareDynamicChart();
            UpdateChartInfomationText();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Create and load initial chart.
        /// </summary>
        private void LoadInitial()
        {
            // Same three-step order as the input handlers. The first chart uses the Load defaults,
            // OneWeek and transferred data.
            ChartParameters();
            PrepareDynamicChart();
            UpdateChartInfomationText();

        }

        /// <summary>
        /// Explicit interface implementation forwarding to the public property, so a set made
        /// through the interface also triggers loading.
        /// </summary>
        bool IStatisticsLibraryAccessor.IsLoadingRequested
        {
            get { return IsLoadingRequested; }
            set { IsLoadingRequested = value; }
        }

        /// <summary>
        /// Gets/Sets a value indicating if the control needs to load.
        /// </summary>
        [Browsable(false)]
        public bool IsLoadingRequested
        {
            get
            {
                return isInitialLoadingRequested;
            }
            set
            {
                // Any assignment, true or false, redraws through LoadInitial. The stored flag is
                // only returned by the getter.
                isInitialLoadingRequested = value;
                LoadInitial();              // Loads the initial chart with default data.
            }
        }

        /// <summary>
        /// Event handler for when the chart datapicker has changed.
        /// </summary>
        /// <param name="sender">The UI control sending the event.</param>
        /// <param name="e">The UI event.</param>
        private void summaryChartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            // Also runs when code assigns the picker, as the previous/next buttons and the zoom
            // path do, so those paths redraw through here.
            Cursor.Current = Cursors.WaitCursor;
            selectedDurationType = StringToDurations(daysComboBox.SelectedItem.ToString());
            if (selectedDurationType == Durations.Last5Mins || selectedDurationType == Durations.LastHour)
            {
                summaryChartDatePicker.Enabled = false;
                selectedTypeOfDataEntry = 2;
            }
            else
            {
                selectedTypeOfDataEntry = 1;
                summaryChartDatePicker.Enabled = true;

                Timer.Tick -= new EventHandler(TimerOnTick);
            }

            ChartParameters();
            PrepareDynamicChart();
            UpdateChartInfomationText();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Gets the brush color based on the passed in action type.
        /// </summary>
        /// <param name="ActionType">The UI action type.</param>
        /// <returns>The user interface brush to use.</returns>
        private System.Windows.Media.Brush GetFillColorForSerie(StatActionType ActionType)
        {
            // Colors must stay in step with GetColorForCheckBox, because the checkbox text color
            // serves as the legend for these series.
            System.Windows.Media.Brush retColor = System.Windows.Media.Brushes.Black;
            switch (ActionType)
            {
                case StatActionType.STAT_T1_Read:
                    retColor = System.Windows.Media.Brushes.Red;
                    break;
                case StatActionType.STAT_T2_Read:
                    retColor = System.Windows.Media.Brushes.Blue;
                    break;
                case StatActionType.STAT_T3_Read:
                    retColor = System.Windows.Media.Brushes.YellowGreen;
                    break;
                case StatActionType.STAT_T1_Write:
                    retColor = System.Windows.Media.Brushes.Purple;
                    break;
                case StatActionType.STAT_T2_Write:
                    retColor = System.Windows.Media.Brushes.DarkGreen;
                    break;
                case StatActionType.STAT_T3_Write:
                    retColor = System.Windows.Media.Brushes.DarkCyan;
                    break;
                case StatActionType.STAT_Unknown:
                default:
                    retColor = System.Windows.Media.Brushes.Black;
                    break;
            }

            return retColor;
        }

        /// <summary>
        /// Gets the color based on the passed in action type.
        /// </summary>
        /// <param name="ActionType">The UI action type.</param>
        /// <returns>The user interface color.</returns>
        private System.Drawing.Color GetColorForCheckBox(StatActionType ActionType)
        {
            // Named colors matching the series brushes, with Black for unknown or unlisted types.
            System.Drawing.Color retColor = System.Drawing.Color.FromName("Black");
            switch (ActionType)
            {
                case StatActionType.STAT_T1_Read:
                    retColor = System.Drawing.Color.FromName("Red");
                    break;
                case StatActionType.STAT_T2_Read:
                    retColor = System.Drawing.Color.FromName("Blue");
                    break;
                case StatActionType.STAT_T3_Read:
                    retColor = System.Drawing.Color.FromName("YellowGreen");
                    break;
                case StatActionType.STAT_T1_Write:
                    retColor = System.Drawing.Color.FromName("Purple");
                    break;
                case StatActionType.STAT_T2_Write:
                    retColor = System.Drawing.Color.FromName("DarkGreen");
                    break;
                case StatActionType.STAT_T3_Write:
                    retColor = System.Drawing.Color.FromName("DarkCyan");
                    break;
                case StatActionType.STAT_Unknown:
                default:
                    retColor = System.Drawing.Color.FromName("Black");
                    break;
            }

            return retColor;
        }

        /// <summary>
        /// Handles the refresh button click that commands to repopulate the chart.
        /// </summary>
        /// <param name="sender">The button object that triggered the event.</param>
        /// <param name="e">The event argument for th push action.</param>
        private void Refresh_Button_Click(object sender, EventArgs e)
        {
            // Re-runs the full redraw for the current settings. The window is recomputed, so a
            // live view snaps to the current clock and lastUpdatedTime restarts.
            Cursor.Current = Cursors.WaitCursor;
            selectedDurationType = StringToDurations(daysComboBox.SelectedItem.ToString());
            if (selectedDurationType == Durations.Last5Mins || selectedDurationType == Durations.LastHour)
            {
                summaryChartDatePicker.Enabled = false;
                selectedTypeOfDataEntry = 2;
            }
            else
            {
                selectedTypeOfDataEntry = 1;
                summaryChartDatePicker.Enabled = true;

                Timer.Tick -= new EventHandler(TimerOnTick);
            }

            ChartParameters();
            PrepareDynamicChart();
            UpdateChartInfomationText();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Updates the labels above the chart with relevent user information.
        /// </summary>
        private void UpdateChartInfomationText()
        {
            // The point-size texts restate the widths from NumberOfIntervalDecider, such as 24
            // hourly points for OneDay, and must be kept in step with it. The OneDay click hint
            // depends on whether the hour view exists.
            string DataPointInfo = "Data point information is currently not available.";
            string MiscInfo = "Other information is not available.";
            Durations durationType = StringToDurations(daysComboBox.SelectedItem.ToString());

            switch (durationType)
            {
                case Durations.Last5Mins:
                    DataPointInfo = "Data point size: 10 seconds";
                    MiscInfo = "Click on data point to view details.";
                    break;
                case Durations.LastHour:
                    DataPointInfo = "Data point size: 2 minutes";
                    MiscInfo = "Click on data point to view details.";
                    break;
                case Durations.OneHour:
                    DataPointInfo = "Data point size: 2 minutes";
                    MiscInfo = "Click on data point to view details.";
                    break;
                case Durations.OneDay:
                    DataPointInfo = "Data point size: 1 hour";
                    if (bShowHourInterval)
                    {
                        MiscInfo = "Click on data point to zoom in or keep CTRL pressed to view details.";
                    }
                    else
                    {
                        MiscInfo = "Click on data point to view detail statistics.";
                    }
                    break;
                case Durations.OneWeek:
                    DataPointInfo = "Data point size: 6 hours";
                    MiscInfo = "Click on data point to zoom in or keep CTRL pressed to view details.";
                    break;
                case Durations.FourWeeks:
                    DataPointInfo = "Data point size: 1 day";
                    MiscInfo = "Click on data point to zoom in or keep CTRL pressed to view details.";
                    break;
                case Durations.OneYear:
                    DataPointInfo = "Data point size: 15 days";
                    MiscInfo = "Click on data point to zoom in or keep CTRL pressed to view details.";
                    break;
                default:
                    DataPointInfo = "Data point information is currently not available.";
                    MiscInfo = "Other information is not available.";
                    break;
            }

            DataPointInfo_Label.Text = DataPointInfo;
            MiscInfo_Label.Text = MiscInfo;
        }

        /// <summary>
        /// The chart is anchored on all four sides, so its width changes with the control and the
        /// checkboxes must follow its right edge.
        /// </summary>
        private void StatisticsSummary_Resize(object sender, EventArgs e)
        {
            RelocateCheckBoxes();
        }

        private void RelocateCheckBoxes()
        {
            foreach (Control item in Controls)
            {
                if(item is CheckBox)
                {
                    // Same formula as at creation. With the designer's chart at x 33 and width
                    // 1305, the boxes sit at x 1348, Tag 0 at y 106 and Tag 1 at y 131.
                    item.Location = new Point(cartesianChart1.Location.X + cartesianChart1.Size.Width + 10, cartesianChart1.Location.Y + 10 + ((int)item.Tag) * dynamicCheckBoxVerticalSpacer);
                }
            }
        }


        /// <summary>
        /// Event handler for when the previous day button is clicked.
        /// </summary>
        /// <param name="sender">The UI control object sending the event.</param>
        /// <param name="e">The UI event.</param>
        private void button_previousDay_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Moves the picker back by one view width; the picker's ValueChanged handler then
            // redraws.
            BackwardForwardButtonAction();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Event handler for the next day button click.
        /// </summary>
        /// <param name="sender">The UI control sending the event.</param>
        /// <param name="e">The UI event.</param>
        private void button_nextDay_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Moves the picker forward by one view width; the redraw again comes from
            // ValueChanged.
            BackwardForwardButtonAction(true);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Triggers when either of Forward or Backward button is pressed.
        /// </summary>
        /// <param name="bIsForwardButtonPressed">If true, indicates that user has pressed the forward button.</param>
        private void BackwardForwardButtonAction(bool bIsForwardButtonPressed = false)
        {
            // Only the picker changes here, and ValueChanged recomputes the window and redraws.
            // OneWeek on the 17th moves to the 10th, whose week then ends at the midnight after
            // the 10th. The live durations match no branch, so the buttons do nothing there.
            selectedDurationType = StringToDurations(daysComboBox.SelectedItem.ToString());
            DateTime summaryChartDateValueCache = summaryChartDatePicker.Value;
            if (selectedDurationType == Durations.OneHour)
            {
                if (bIsForwardButtonPressed)
                {
                    summaryChartDatePicker.Value = summaryChartDateValueCache.AddHours(1);
                }
                else
                {
                    summaryChartDatePicker.Value = summaryChartDateValueCache.AddHours(-1);
                }
            }
            else if (selectedDurationType == Durations.OneDay)
            {
                if (bIsForwardButtonPressed)
                {
                    summaryChartDatePicker.Value = summaryChartDateValueCache.AddDays(1);
                }
                else
                {
                    summaryChartDatePicker.Value = summaryChartDateValueCache.AddDays(-1);
                }
            }
            else if (selectedDurationType == Durations.OneWeek)
            {
                if (bIsForwardButtonPressed)
                {
                    summaryChartDatePicker.Value = summaryChartDateValueCache.AddDays(7);
                }
                else
                {
                    summaryChartDatePicker.Value = summaryChartDateValueCache.AddDays(-7);
                }
            }
            else if (selectedDurationType == Durations.FourWeeks)
            {
                if (bIsForwardButtonPressed)
                {
                    summaryChartDatePicker.Value = summaryChartDateValueCache.AddDays(28);
                }
                else
                {
                    summaryChartDatePicker.Value = summaryChartDateValueCache.AddDays(-28);
                }
            }
            else if (selectedDurationType == Durations.OneYear)
            {
                if (bIsForwardButtonPressed)
                {
                    // AddMonths(12) keeps the day of the month, except that 29 February becomes 28
                    // February in a year that is not a leap year.
                    summaryChartDatePicker.Value = summaryChartDateValueCache.AddMonths(12);
                }
                else
                {
                    summaryChartDatePicker.Value = summaryChartDateValueCache.AddMonths(-12);
                }
            }
        }
    }
}
