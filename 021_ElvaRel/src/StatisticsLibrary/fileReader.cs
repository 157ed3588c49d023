/*
 * Reads a comma-separated history of import runs and turns it into chart series for a detail
 * report. csvDataExtracter loads each row into importdata and sorts the rows newest first.
 * rangeCalculator then measures the span in days and in calendar months. recentHistory and
 * completeHistory use that span to choose which grouping methods fill groupdataChart1 and
 * groupdataChart2. Each filled series goes to chartGenerator.drawingDetailedChart, and the chart
 * path is read back from the shared chartpath field and collected for createHTMLForDetailPage.
 * Every grouping method expects index 0 to be the newest record. The Incremental ones also insert
 * padding records at the head of the shared list, so the order recentHistory then completeHistory
 * matters.
 */
using System;
using System.Linq;
using System.IO;
using LiveCharts;

namespace StatisticsLibrary
{
    ///////////////////////////////////////////
    //for assisting in calculation of display data
    ///////////////////////////////////////////
    class fileReader
    {
        ///////////////////////////////////////////
        //object of class to store all import data
        ///////////////////////////////////////////
        private importDataBundle importdata = new importDataBundle();

        ///////////////////////////////////////////
        //object of class to store data grouped on basis of days/months
        ///////////////////////////////////////////
        private groupedDataBundle groupdataChart1 = new groupedDataBundle();

        ///////////////////////////////////////////
        //object of class to store data grouped on basis of days/months
        ///////////////////////////////////////////
        private groupedDataBundle groupdataChart2 = new groupedDataBundle();

        ///////////////////////////////////////////
        //object of class to store chart paths
        ///////////////////////////////////////////
        private pathForHTML chartpath = new pathForHTML();

        ///////////////////////////////////////////
        //object of class to use its support functions to generate html
        ///////////////////////////////////////////
        private htmlGenerator generateHTML = new htmlGenerator();

        ///////////////////////////////////////////
        //object to store duration of data in days for which calculation have to be done
        ///////////////////////////////////////////
        private double durationOfDataDays;

        ///////////////////////////////////////////
        //object to store duration of data in months for which calculation have to be done
        ///////////////////////////////////////////
        private double durationOfDataMonths;

        ///////////////////////////////////////////
        //filenames for seperation of charts
        ///////////////////////////////////////////
        string recentDaysCummulativeChartName = "recent_days_summary_cummulative_chart.png";
        /// <summary>
        /// Used for the 12-month chart; it differs from the daily chart's name so that both images
        /// can be written in the same run when the data spans more than a year.
        /// </summary>
        string recentMonthsChartName = "recent_months_summary_chart.png";
        /// <summary>
        /// Shared by every completeHistory branch, since only one of those branches runs per call.
        /// </summary>
        string historyChartName = "history_summary_chart.png";

        ///////////////////////////////////////////
        // function to extract data from provided file and call subsequent function to draw graph
        ///////////////////////////////////////////
        public void csvDataExtracter(string fileName, String reportGeneratePath, string vaultName, string vaultID, basicInfo baseinfo, basicVariables variables)
        {
            //object to store path of charts to be put in html detail page
            pathForHTMLBundle pathToHTML = new pathForHTMLBundle();

            //extracting all available data from import historical files into importdata instance
            using (StreamReader sr = new StreamReader(fileName))
            {
                string currentLine;
                // The first line is read and dropped as a header, and the loop starts with the
                // second line. A file that holds only the header yields no records.
                currentLine = sr.ReadLine();

                // Reads one line per pass until the stream ends; if no data rows follow the
                // header, importDataBundleList stays empty and all chart work below is skipped.
                while (!sr.EndOfStream)
                {
                    currentLine = sr.ReadLine();
                    // Columns are positional: 0 is the date as a tick count, 1 the file count, 2
                    // the total size. A line with fewer than three fields or a non-numeric value
                    // makes the indexing or Convert.ToInt64 throw.
                    string[] values = currentLine.Split(',');

                    //converting Ticks to date
                    TimeSpan ts = new TimeSpan(Convert.ToInt64(values[0]));
                    // The tick count is read as 100-nanosecond units and only whole days (ts.Days)
                    // are added to 1 January 1601, so every executionDate falls at midnight.
                    // Example: 864000000000 ticks is one day, giving 2 January 1601. Because all
                    // dates are midnight, later code can group and compare by date with plain
                    // equality.
                    DateTime ValueToWrite = DateTime.Parse("01/01/1601").AddDays(ts.Days);


                    // Rows are appended in file order; sorting happens only after the whole file
                    // has been read.
                    importdata.importDataBundleList.Add(new importDataInfo()
                    {
                        executionDate = ValueToWrite,
                        totalFileCount = Convert.ToInt64(values[1]),
                        totalFileSize = Convert.ToInt64(values[2])
                    });
                }

                // The reader is closed here before the using block ends; by this point all records
                // are already held in memory.
                sr.Close();
                sr.Dispose();
            }

            // With no data rows no grouping or chart runs, but the detail page is still built
            // below with an empty path list.
            if (importdata.importDataBundleList.Count>0)
            { 
                //ORDERING BY DATE IN DESCENDING ORDER
                importdata.importDataBundleList = importdata.importDataBundleList.OrderByDescending(o => o.executionDate).ToList();

                //getting the x axis range of data
                rangeCalculator();

                // Must run before completeHistory, because the Incremental groupings called from
                // completeHistory can insert padding records at the head of importDataBundleList
                // and so move the newest date that the recent charts read.
                recentHistory(reportGeneratePath, pathToHTML,variables);
                // Adds at most one whole-history chart after any recent ones, so paths end up in
                // the order daily chart, 12-month chart, history chart.
                completeHistory(reportGeneratePath, pathToHTML,variables);
            }

            //creation of html detail page
            generateHTML.createHTMLForDetailPage(pathToHTML, vaultName, vaultID, baseinfo.reportGeneratePath, variables);
        }

        ///////////////////////////////////////////
        // function to calculate the range of x axis and whether it represents month or day or year
        ///////////////////////////////////////////
        private void rangeCalculator()
        {
            // After the descending sort, index 0 is the newest record and the last index the
            // oldest, so the difference is the span and is never negative. Because all dates are
            // midnight, TotalDays is a whole number: 1 Mar to 31 Mar gives 30.
            TimeSpan t = importdata.importDataBundleList[0].executionDate - importdata.importDataBundleList[importdata.importDataBundleList.Count() - 1].executionDate;
            durationOfDataDays = t.TotalDays;

            DateTime firstDate = importdata.importDataBundleList[0].executionDate;
            DateTime lastDate = importdata.importDataBundleList[importdata.importDataBundleList.Count() - 1].executionDate;
            // Counts the calendar months touched, with both ends included, by mapping each date to
            // Year*12+Month. Example: newest March 2024 (24291) and oldest November 2023 (24287)
            // give 24291-24287+1 = 5. Data within one month gives 1.
            durationOfDataMonths = (firstDate.Month + (firstDate.Year * 12)) - (lastDate.Month + (lastDate.Year * 12)) + 1;
        }

        ///////////////////////////////////////////
        // function to group data for last 31 days
        ///////////////////////////////////////////
        private void recentHistory(string folderPath, pathForHTMLBundle pathToHTML, basicVariables variables)
        {
            // Chooses the recent charts by span in days. Up to 31 days gives only the daily chart,
            // and over 365 days gives the daily chart followed by the 12-month chart. A span of 32
            // to 365 days adds no recent chart at all.
            string divisionUnit;
            //////////////////////////////GROUPING FOR DAYS//////////////////////////////////
            //If DATA available for last 31 days
            if (durationOfDataDays <= 31)
            {
                //data for 31 days
                chartGenerator cg = new chartGenerator();
                // Fills groupdataChart1 with 31 daily running totals and returns the size unit
                // name, which is passed on as divisionUnit.
                divisionUnit = last31DaysDataGroupingIncremental();
                // The title travels inside variables, so it has to be set before the draw call
                // reads it.
                variables.detailChartTitle = variables.last31DaysChartTitle;
                cg.drawingDetailedChart(groupdataChart1, divisionUnit, recentDaysCummulativeChartName, folderPath, chartpath, variables);

                // The path is copied out of the shared chartpath field straight after drawing,
                // into a new pathForHTML, so drawing the next chart does not change this entry.
                pathToHTML.pathList.Add(new pathForHTML()
                {
                    chartFullPath = chartpath.chartFullPath

                });

            }
            //else If Data available for more than a year
            else if(durationOfDataDays > 365)
            {
                chartGenerator cg = new chartGenerator();
                // Same daily chart as in the short-span case; the window is always the 31 days
                // ending at the newest record, whatever the total span.
                divisionUnit = last31DaysDataGroupingIncremental();
                variables.detailChartTitle = variables.last31DaysChartTitle;
                cg.drawingDetailedChart(groupdataChart1, divisionUnit, recentDaysCummulativeChartName, folderPath, chartpath, variables);

                pathToHTML.pathList.Add(new pathForHTML()
                {
                    chartFullPath = chartpath.chartFullPath

                });

                //////////////////////////////GROUPING FOR MONTHS//////////////////////////////////
                
                chartGenerator cg1 = new chartGenerator();
                // last12MonthsDataGrouping replaces groupdataChart1 with a fresh bundle before
                // filling it, so the daily series drawn above does not mix into the monthly one.
                divisionUnit = last12MonthsDataGrouping();
                variables.detailChartTitle = variables.lastYearChartTitle;
                // Drawn under a different file name from the daily chart, so both images exist
                // side by side.
                cg1.drawingDetailedChart(groupdataChart1, divisionUnit, recentMonthsChartName, folderPath, chartpath, variables);

                pathToHTML.pathList.Add(new pathForHTML()
                {
                    chartFullPath = chartpath.chartFullPath

                });
            }
        }

        ///////////////////////////////////////////
        // function to group data for all months
        ///////////////////////////////////////////
        private void completeHistory(string folderPath, pathForHTMLBundle pathToHTML, basicVariables variables)
        {
            // Picks exactly one grouping from the span in calendar months: 1-12 monthly, 13-24
            // two-month, 25-36 quarterly, 37-60 half-yearly, 61-120 yearly. durationOfDataMonths
            // is always a whole number of at least 1, so these ranges leave no gaps. A span over
            // 120 months matches no branch and adds no history chart.
            string divisionUnit;
            chartGenerator cg2 = new chartGenerator();
            // One title serves every branch and is set once, before whichever grouping runs.
            variables.detailChartTitle = variables.completeHistoryChartTitle;
            if (durationOfDataMonths <= 12)
            {
                // The groupings here append to groupdataChart2, which is not cleared first; a
                // single call fills it once.
                divisionUnit = monthlyDataGroupingIncremental();
                cg2.drawingDetailedChart(groupdataChart2, divisionUnit, historyChartName, folderPath, chartpath, variables);

                pathToHTML.pathList.Add(new pathForHTML()
                {
                    chartFullPath = chartpath.chartFullPath

                });
            }
            else if (durationOfDataMonths >= 13 && durationOfDataMonths <= 24)
            {
                // May first insert a padding record so the newest month is even, then builds
                // two-month running totals.
                divisionUnit = biMonthlyDataGroupingIncremental();
                cg2.drawingDetailedChart(groupdataChart2, divisionUnit, historyChartName, folderPath, chartpath, variables);

                pathToHTML.pathList.Add(new pathForHTML()
                {
                    chartFullPath = chartpath.chartFullPath

                });
            }
            else if (durationOfDataMonths >= 25 && durationOfDataMonths <= 36)
            {
                // May insert up to two padding records so the newest month ends a quarter, then
                // builds quarterly running totals.
                divisionUnit = quarterlyDataGroupingIncremental();
                cg2.drawingDetailedChart(groupdataChart2, divisionUnit, historyChartName,folderPath, chartpath, variables);

                pathToHTML.pathList.Add(new pathForHTML()
                {
                    chartFullPath = chartpath.chartFullPath

                });
            }
            else if (durationOfDataMonths >= 37 && durationOfDataMonths <= 60)
            {
                // May insert up to five padding records so the newest month is June or December,
                // then builds ten half-year running totals.
                divisionUnit = halfYearlyDataGroupingIncremental();
                cg2.drawingDetailedChart(groupdataChart2, divisionUnit, historyChartName, folderPath, chartpath, variables);

                pathToHTML.pathList.Add(new pathForHTML()
                {
                    chartFullPath = chartpath.chartFullPath

                });
            }
            else if (durationOfDataMonths >= 61 && durationOfDataMonths <= 120)
            {
                // May insert up to eleven padding records so the newest month is December, then
                // builds ten yearly running totals.
                divisionUnit = yearlyDataGroupingIncremental();
                cg2.drawingDetailedChart(groupdataChart2, divisionUnit, historyChartName, folderPath, chartpath, variables);

                pathToHTML.pathList.Add(new pathForHTML()
                {
                    chartFullPath = chartpath.chartFullPath

                });
            }
        }

        ///////////////////////////////////////////
        // function to calculate the div factor for size
        ///////////////////////////////////////////
        sizeOfDataInfo calculateDivisionFactor(float maximumSize)
        {
            // Chooses the largest binary unit that the maximum size exceeds: 2^40 bytes for TByte,
            // 2^30 for GByte, otherwise 2^20 for MByte. The test is strictly greater than 1, so
            // exactly 1073741824 bytes stays in MByte as 1024. Example: 5,000,000,000 / 2^30 ≈
            // 4.66, so the unit is GByte.
            sizeOfDataInfo a = new sizeOfDataInfo();
            
            //if size of data is in TBytes
            if ((maximumSize / (float)1099511627776) > 1)
            {
                //SIZE UNIT CALCULATION
                a.sizeDivisor = 1099511627776;
                a.sizeUnit = "TByte";
            }
            //if size of data is in GBytes
            else if ((maximumSize / (float)1073741824) > 1)
            {
                //SIZE UNIT CALCULATION
                a.sizeDivisor = 1073741824;
                a.sizeUnit = "GByte";
            }
            //if size of data is in MBytes
            else
            {
                //SIZE UNIT CALCULATION
                a.sizeDivisor = 1048576;
                // MByte is the floor. Anything at or below 2^30 bytes, including zero or a value
                // far under one megabyte, is scaled to megabytes.
                a.sizeUnit = "MByte";
            }

            return a;
        }

        ///////////////////////////////////////////
        // function to group data of 31 days
        ///////////////////////////////////////////
        private string last31DaysDataGrouping()
        {
            // Index 0 is the newest record after the descending sort. This method yields 31
            // per-day values, not running totals, taken row by row newest first and without
            // grouping by date.
            DateTime lastday = importdata.importDataBundleList.First().executionDate;
            DateTime firstday = importdata.importDataBundleList.Last().executionDate;

            //TO GET DATA OF LAST 31 DAYS
            var dataGrouping = importdata.importDataBundleList
            .Where(p => p.executionDate > lastday.AddDays(-31) && p.executionDate <= lastday)
            .Select(p => new { Count = p.totalFileCount, Size = p.totalFileSize });

            // The list and the count come from the same query, so padding below starts right after
            // the last real row.
            var dataGrouping1 = dataGrouping.ToList();
            int count = dataGrouping.Count();

            if (dataGrouping1.Count() != 31)
            {
                // Zero rows are appended at the end until there are 31. With more than 31 rows
                // nothing is appended, and the loop below reads only the first 31.
                for (int i = count; i < 31;i++)
                {
                    dataGrouping1.Insert(i,new { Count = (long)0, Size = (float)0 });
                }
            }

            //VALUE OF MAXIMUM SIZE
            float maxSize = (from x in importdata.importDataBundleList select x.totalFileSize).Max<float>();

            sizeOfDataInfo z = new sizeOfDataInfo();
            // The divisor is chosen from the largest single record among all imports, not only
            // those in the 31-day window.
            z = calculateDivisionFactor(maxSize);

            int count1 = 0;
            
            // Builds entries newest first. Row i is paired by position with the label lastday
            // minus i days, in the culture's short date form, and its size is divided by the
            // divisor and rounded to two decimals.
            for (int i=0;i<31;i++)
            {
                //String limit calculation for x axis
                DateTime xaxis = lastday.AddDays(-i);

                groupdataChart1.groupedDataBundleList.Add(new groupedDataInfo()
                {
                    groupDuration = xaxis.ToString("d"),
                    //String limit calculation for x axis

                    groupFileCount = Convert.ToInt64(dataGrouping1[count1].Count),
                    groupFileSize = Math.Round(Convert.ToDecimal(dataGrouping1[count1].Size / z.sizeDivisor), 2)
                });
                count1++;


            }

            // Reversed so the chart reads oldest to newest. Entries are appended to
            // groupdataChart1 without clearing it first.
            groupdataChart1.groupedDataBundleList.Reverse();

            return z.sizeUnit;

        }

        ///////////////////////////////////////////
        // function to group data of 12 months
        ///////////////////////////////////////////
        private string last12MonthsDataGrouping()
        {
            // Builds 12 monthly running totals that end at the newest record's month.
            DateTime lastday = importdata.importDataBundleList.First().executionDate;
            DateTime firstday = importdata.importDataBundleList.Last().executionDate;

            //TO GET DATA OF LAST 12 MONTHS
            var dataGrouping = importdata.importDataBundleList
            .Where(p => p.executionDate >= new DateTime(lastday.Year, lastday.Month, 1).AddMonths(-11) && p.executionDate <= lastday)
            .GroupBy(p => new { Month = p.executionDate.Month, Year = p.executionDate.Year })
            .Select(d => new
            {
                Date = d.FirstOrDefault().executionDate.Month,
                Count = d.Sum(i => i.totalFileCount),
                Size = d.Sum(i => i.totalFileSize)
            });

            // The window starts on the first day of the month eleven months before the newest one.
            // Newest 15 Mar 2024 gives 1 Apr 2023, so April 2023 to March 2024 make up the 12
            // months. GroupBy keeps the order in which groups first appear, so with newest-first
            // input the groups come newest month first, each tagged with its month number.
            var dataGrouping1 = dataGrouping.ToList();

            int count = dataGrouping.Count();

            //For Inserting value for month which is not present in between
            if (dataGrouping1.Count() != 12)
            {
                // Walks the expected months newest first, and wherever position i does not hold
                // lastday's month minus i, inserts a zero entry that shifts later groups down.
                // Example with newest in March and groups for Mar and Jan: i=1 expects Feb, finds
                // Jan and inserts Feb, then i=2 finds Jan and matches.
                for (int i = 0; i < 12; i++)
                {
                    if (dataGrouping1.ElementAtOrDefault(i) != null)
                    {
                        if (dataGrouping1[i].Date != lastday.Date.AddMonths(-i).Month)
                        {
                            dataGrouping1.Insert(i, new { Date = lastday.Date.AddMonths(-i).Month, Count = (long)0, Size = (float)0 });
                        }
                    }
                    else
                    {
                        // ElementAtOrDefault returns null past the end because the anonymous type
                        // is a reference type; in that case the missing month is added at the end.
                        dataGrouping1.Insert(i, new { Date = lastday.Date.AddMonths(-i).Month, Count = (long)0, Size = (float)0 });
                    }
                }
            }

            //For removing the year overlaping month
            if (dataGrouping1.Count() > 12)
            {
                // Keeps only the first 12 positions, the newest months, if inserts pushed the list
                // past 12.
                dataGrouping1.RemoveRange(12, dataGrouping1.Count() - 12);
            }

            // Now oldest month first, which matches the loop below that walks from eleven months
            // back to the newest.
            dataGrouping1.Reverse();

            //VALUE OF MAXIMUM SIZE
            float maxSize = (from x in dataGrouping select x.Size).Max<float>();

            sizeOfDataInfo z = new sizeOfDataInfo();
            // The divisor comes from the largest single-month sum, while the values plotted below
            // are running totals and can be larger.
            z = calculateDivisionFactor(maxSize);

            int count1 = 0;

            //FOR MISSING DATA IN INITIAL PHASE
            groupdataChart1 = new groupedDataBundle();

            // The running totals start from everything dated before the window, so the first
            // month's value already includes all older imports.
            var initialData = importdata.importDataBundleList.Where(a => a.executionDate < new DateTime(lastday.Year, lastday.Month, 1).AddMonths(-11)).Sum(b => b.totalFileCount);
            var initialDataSize = importdata.importDataBundleList.Where(a => a.executionDate < new DateTime(lastday.Year, lastday.Month, 1).AddMonths(-11)).Sum(b => b.totalFileSize);

            // i runs from 11 down to 0, so entries go oldest month first with labels such as 'Apr
            // 2023'. Each value is the earlier running total plus this month. Example: 100 files
            // before the window and months with 5, 0 and 7 give 105, 105 and 112.
            for (int i = 11; i >= 0; i--)
            {
                groupdataChart1.groupedDataBundleList.Add(new groupedDataInfo()
                {
                    groupDuration = lastday.AddMonths(-i).ToString("MMM yyyy"),
                    groupFileCount = Convert.ToInt64(initialData + dataGrouping1[count1].Count),
                    groupFileSize = Math.Round(Convert.ToDecimal((initialDataSize + dataGrouping1[count1].Size) / z.sizeDivisor), 2)
                });

                // The running totals are advanced only after the entry is written, so each month
                // includes itself and everything before it.
                initialData = initialData + dataGrouping1[count1].Count;
                initialDataSize = initialDataSize + dataGrouping1[count1].Size;
                count1++;
            }

            return z.sizeUnit;
        }

        ///////////////////////////////////////////
        // function to group data of months
        ///////////////////////////////////////////
        private string monthlyDataGroupingAbsolute()
        {
            // Here firstday is the newest date (index 0) and lastday the oldest, the reverse of
            // the Incremental methods. The result is 12 per-month sums, not running totals.
            DateTime firstday = importdata.importDataBundleList.First().executionDate;
            DateTime lastday = importdata.importDataBundleList.Last().executionDate;

            //FOR GROUPING DATA OF 12 MONTHS
            var dataGrouping = importdata.importDataBundleList
            .GroupBy(p => new { Month = p.executionDate.Month, Year = p.executionDate.Year })
            .Select(d => new
            {
                Count = d.Sum(i => i.totalFileCount),
                Size = d.Sum(i => i.totalFileSize)
            });

            // All records are grouped by calendar month with no date window, newest month first;
            // with more than 12 months only the first 12 groups are read below.
            var dataGrouping1 = dataGrouping.ToList();

            int count = dataGrouping.Count();

            //For Inserting value for month which is not present in between
            if (dataGrouping1.Count() != 12)
            {
                // Only the tail is padded with zeros up to 12 entries. A month with no records in
                // the middle of the range gets no zero entry of its own.
                for (int i = count; i < 12; i++)
                {
                    dataGrouping1.Insert(i, new { Count = (long)0, Size = (float)0 });
                }
            }

            //VALUE OF MAXIMUM SIZE
            float maxSize = (from x in dataGrouping select x.Size).Max<float>();

            sizeOfDataInfo z = new sizeOfDataInfo();
            // Divisor from the largest single-month sum.
            z = calculateDivisionFactor(maxSize);

            int count1 = 0;
            // Labels count back from the newest month ('Mar 2024', 'Feb 2024', ...) and take group
            // i by position.
            for (int i = 0; i < 12; i++)
            {
                groupdataChart2.groupedDataBundleList.Add(new groupedDataInfo()
                {
                    groupDuration = firstday.AddMonths(-i).ToString("MMM") + " " + firstday.AddMonths(-i).ToString("yyyy"),
                    groupFileCount = Convert.ToInt64(dataGrouping1[count1].Count),
                    groupFileSize = Math.Round(Convert.ToDecimal(dataGrouping1[count1].Size / z.sizeDivisor), 2)
                });
                count1++;
            }

            // Reversed to oldest first; results are appended to groupdataChart2.
            groupdataChart2.groupedDataBundleList.Reverse();

            return z.sizeUnit;
        }

        /// <summary>
        /// Builds 12 two-month sums, labelled back from the newest month, out of groups keyed by
        /// month only. When the newest month is odd it first inserts a padding record into
        /// importDataBundleList, which changes the shared list for every later reader.
        /// </summary>
        private string biMonthlyDataGroupingAbsolute()
        {
            DateTime firstday = importdata.importDataBundleList.First().executionDate;
            DateTime lastday = importdata.importDataBundleList.Last().executionDate;

            //INSERTED EXTRA DATA TO MAKE IT DIVISIBLE BY TWO
            if (firstday.Month % 2 != 0)
            {
                // The padding record carries only a date, one month after the newest, so the
                // newest month becomes even: November becomes December.
                importdata.importDataBundleList.Insert(0, new importDataInfo()
                {
                    executionDate = firstday.AddMonths(1)
                });

                // Re-read so the labels below start from the padded month.
                firstday = importdata.importDataBundleList.First().executionDate;
            }

            //FOR GROUPING DATA OF 12 MONTHS
            var dataGrouping = importdata.importDataBundleList
                .GroupBy(p => (p.executionDate.Month) / 2).OrderBy(groupmonths => groupmonths.Key)
                .Select(groupmonths => new
                {
                    Count = groupmonths.Sum(i => i.totalFileCount),
                    Size = groupmonths.Sum(i => i.totalFileSize)
                });

            // The key Month/2 uses integer division and ignores the year: Jan is 0, Feb and Mar
            // are 1, Apr and May 2, up to Oct and Nov 5, and Dec alone 6. That gives at most 7
            // groups, in ascending key order, and the same months of different years are summed
            // together.
            var dataGrouping1 = dataGrouping.ToList();

            int count = dataGrouping.Count();

            //FOR INSERTING MISSING ENTRIES IN BETWEEN
            if (dataGrouping1.Count() != 12)
            {
                // Zero entries are appended until there are 12.
                for (int i = count; i < 12; i++)
                {
                    dataGrouping1.Insert(i, new { Count = (long)0, Size = (float)0 });
                }
            }

            //VALUE OF MAXIMUM SIZE
            float maxSize = (from x in dataGrouping select x.Size).Max<float>();

            sizeOfDataInfo z = new sizeOfDataInfo();
            z = calculateDivisionFactor(maxSize);

            int count1 = 0;
            // i steps 0, 2, ..., 22 for 12 entries. Each label spans the month before firstday-i
            // up to firstday-i, with the earlier month's year; firstday Dec 2024 and i=0 give
            // 'Nov-Dec 2024'. Group values are taken by position in key order.
            for (int i = 0; i < 24; i = i + 2)
            {
                groupdataChart2.groupedDataBundleList.Add(new groupedDataInfo()
                {
                    groupDuration = firstday.AddMonths(-i - 1).ToString("MMM") + "-" + firstday.AddMonths(-i).ToString("MMM") + " " + firstday.AddMonths(-i - 1).ToString("yyyy"),
                    groupFileCount = Convert.ToInt64(dataGrouping1[count1].Count),
                    groupFileSize = Math.Round(Convert.ToDecimal(dataGrouping1[count1].Size / z.sizeDivisor), 2)
                });
                count1++;
            }

            // Reversed before returning; results are appended to groupdataChart2.
            groupdataChart2.groupedDataBundleList.Reverse();

            return z.sizeUnit;
        }

        /// <summary>
        /// Builds 12 three-month sums, labelled back from the newest month, out of groups keyed by
        /// the quarter of the year only. It first inserts padding records into the shared list
        /// until the newest month is March, June, September or December.
        /// </summary>
        private string quarterlyDataGroupingAbsolute()
        {
            DateTime firstday = importdata.importDataBundleList.First().executionDate;
            DateTime lastday = importdata.importDataBundleList.Last().executionDate;

            //INSERTED EXTRA DATA TO MAKE IT DIVISIBLE BY THREE
            if (firstday.Month % 3 != 0)
            {
                // Each pass inserts one record dated a month after the current head. From January
                // it adds February, then March, and stops, so at most two are added.
                while (firstday.Month % 3 != 0)
                {
                    importdata.importDataBundleList.Insert(0, new importDataInfo()
                    {
                        executionDate = firstday.AddMonths(1)
                    });

                    firstday = importdata.importDataBundleList.First().executionDate;
                }
            }

            //FOR GROUPING DATA OF 12 MONTHS
            var dataGrouping = importdata.importDataBundleList
            .GroupBy(p => (p.executionDate.Month-1) / 3)
            .Select(groupmonths => new
            {
                Count = groupmonths.Sum(i => i.totalFileCount),
                Size = groupmonths.Sum(i => i.totalFileSize)
            });

            // (Month-1)/3 maps Jan-Mar to 0, Apr-Jun to 1, Jul-Sep to 2 and Oct-Dec to 3 with no
            // year. There are at most 4 groups, in order of first appearance, so the newest
            // quarter comes first.
            var dataGrouping1 = dataGrouping.ToList();

            int count = dataGrouping.Count();

            //FOR INSERTING MISSING ENTRIES IN BETWEEN
            if (dataGrouping1.Count() != 12)
            {
                // Zero entries are appended until there are 12.
                for (int i = count; i < 12; i++)
                {
                    dataGrouping1.Insert(i, new { Count = (long)0, Size = (float)0 });
                }
            }

            //VALUE OF MAXIMUM SIZE
            float maxSize = (from x in dataGrouping select x.Size).Max<float>();

            sizeOfDataInfo z = new sizeOfDataInfo();
            z = calculateDivisionFactor(maxSize);

            int count1 = 0;
            // i steps 0, 3, ..., 33 for 12 entries. Each label runs from two months before
            // firstday-i to firstday-i; firstday Dec 2024 gives 'Oct-Dec 2024' first.
            for (int i = 0; i < 36; i = i + 3)
            {
                groupdataChart2.groupedDataBundleList.Add(new groupedDataInfo()
                {
                    groupDuration = firstday.AddMonths(-i - 2).ToString("MMM") + "-" + firstday.AddMonths(-i).ToString("MMM") + " " + firstday.AddMonths(-i - 2).ToString("yyyy"),
                    groupFileCount = Convert.ToInt64(dataGrouping1[count1].Count),
                    groupFileSize = Math.Round(Convert.ToDecimal(dataGrouping1[count1].Size / z.sizeDivisor), 2)
                });
                count1++;
            }

            groupdataChart2.groupedDataBundleList.Reverse();

            return z.sizeUnit;
        }

        /// <summary>
        /// Builds 10 six-month sums, labelled back from the newest month, out of groups keyed by
        /// half of the year only. It first pads the shared list until the newest month is June or
        /// December.
        /// </summary>
        private string halfYearlyDataGroupingAbsolute()
        {
            DateTime firstday = importdata.importDataBundleList.First().executionDate;
            DateTime lastday = importdata.importDataBundleList.Last().executionDate;

            //INSERTED EXTRA DATA TO MAKE IT DIVISIBLE BY SIX
            if (firstday.Month % 6 != 0)
            {
                // From January this adds five records, February to June; from July it adds five,
                // August to December.
                while (firstday.Month % 6 != 0)
                {
                    importdata.importDataBundleList.Insert(0, new importDataInfo()
                    {
                        executionDate = firstday.AddMonths(1)
                    });

                    firstday = importdata.importDataBundleList.First().executionDate;
                }
            }

            //FOR GROUPING DATA OF 12 MONTHS
            var dataGrouping = importdata.importDataBundleList
            .GroupBy(p => (p.executionDate.Month-1) / 6)
            .Select(groupmonths => new
            {
                Count = groupmonths.Sum(i => i.totalFileCount),
                Size = groupmonths.Sum(i => i.totalFileSize)
            });

            // (Month-1)/6 gives 0 for Jan-Jun and 1 for Jul-Dec with no year, so at most 2 groups
            // are real and the rest of the 10 entries are zero padding.
            var dataGrouping1 = dataGrouping.ToList();

            int count = dataGrouping.Count();

            //FOR INSERTING MISSING ENTRIES IN BETWEEN
            if (dataGrouping1.Count() != 10)
            {
                for (int i = count; i < 10; i++)
                {
                    dataGrouping1.Insert(i, new { Count = (long)0, Size = (float)0 });
                }
            }

            //VALUE OF MAXIMUM SIZE
            float maxSize = (from x in dataGrouping select x.Size).Max<float>();

            sizeOfDataInfo z = new sizeOfDataInfo();
            z = calculateDivisionFactor(maxSize);

            int count1 = 0;
            // i steps 0, 6, ..., 54 for 10 entries, and each label spans firstday-i-5 to
            // firstday-i, such as 'Jul-Dec 2024'.
            for (int i = 0; i < 60; i = i + 6)
            {
                groupdataChart2.groupedDataBundleList.Add(new groupedDataInfo()
                {
                    groupDuration = firstday.AddMonths(-i - 5).ToString("MMM") + "-" + firstday.AddMonths(-i).ToString("MMM") + " " + firstday.AddMonths(-i - 5).ToString("yyyy"),
                    groupFileCount = Convert.ToInt64(dataGrouping1[count1].Count),
                    groupFileSize = Math.Round(Convert.ToDecimal(dataGrouping1[count1].Size / z.sizeDivisor), 2)
                });
                count1++;
            }

            groupdataChart2.groupedDataBundleList.Reverse();

            return z.sizeUnit;
        }

        /// <summary>
        /// Builds 10 per-year sums labelled back from the newest year, after padding the shared
        /// list until the newest month is December.
        /// </summary>
        private string yearlyDataGroupingAbsolute()
        {
            DateTime firstday = importdata.importDataBundleList.First().executionDate;
            DateTime lastday = importdata.importDataBundleList.Last().executionDate;

            //INSERTED EXTRA DATA TO MAKE IT DIVISIBLE BY TWEFLVE
            if (firstday.Month % 12 != 0)
            {
                // Month % 12 is 0 only for December, so starting from January this loop inserts
                // eleven records.
                while (firstday.Month % 12 != 0)
                {
                    importdata.importDataBundleList.Insert(0, new importDataInfo()
                    {
                        executionDate = firstday.AddMonths(1)
                    });

                    firstday = importdata.importDataBundleList.First().executionDate;
                }
            }

            //FOR GROUPING DATA OF 12 MONTHS
            var dataGrouping = importdata.importDataBundleList
            .GroupBy(i => i.executionDate.Year)
            .Select(grp => new
            {
                Count = grp.Sum(i => i.totalFileCount),
                Size = grp.Sum(i => i.totalFileSize)
            });

            // Grouped by year in order of first appearance, newest year first; beyond 10 years
            // only the first 10 groups are read.
            var dataGrouping1 = dataGrouping.ToList();

            int count = dataGrouping.Count();

            //FOR INSERTING MISSING ENTRIES IN BETWEEN
            if (dataGrouping1.Count() != 10)
            {
                for (int i = count; i < 10; i++)
                {

                    dataGrouping1.Insert(i, new { Count = (long)0, Size = (float)0 });
                }
            }

            //VALUE OF MAXIMUM SIZE
            float maxSize = (from x in dataGrouping select x.Size).Max<float>();

            sizeOfDataInfo z = new sizeOfDataInfo();
            z = calculateDivisionFactor(maxSize);

            int count1 = 0;
            // i steps 0, 12, ..., 108 for 10 entries. With the newest month now December, each
            // label reads 'Jan-Dec' of one year, newest year first before the reverse.
            for (int i = 0; i < 120; i = i + 12)
            {
                groupdataChart2.groupedDataBundleList.Add(new groupedDataInfo()
                {
                    groupDuration = firstday.AddMonths(-i - 11).ToString("MMM") + "-" + firstday.AddMonths(-i).ToString("MMM") + " " + firstday.AddMonths(-i - 11).ToString("yyyy"),
                    groupFileCount = Convert.ToInt64(dataGrouping1[count1].Count),
                    groupFileSize = Math.Round(Convert.ToDecimal(dataGrouping1[count1].Size / z.sizeDivisor), 2)
                });
                count1++;
            }

            groupdataChart2.groupedDataBundleList.Reverse();

            return z.sizeUnit;
        }

        /// <summary>
        /// Builds 31 daily running totals ending on the newest date. Every calendar day in the
        /// window gets an entry, with gaps filled by zeros. groupdataChart1 is reset before it is
        /// filled.
        /// </summary>
        private string last31DaysDataGroupingIncremental()
        {
            // Index 0 is the newest record after the descending sort.
            DateTime lastday = importdata.importDataBundleList.First().executionDate;
            DateTime firstday = importdata.importDataBundleList.Last().executionDate;

            //TO GET DATA OF LAST 31 DAYS
            var dataGrouping = importdata.importDataBundleList
            .Where(p => p.executionDate > lastday.AddDays(-31) && p.executionDate <= lastday)
            .GroupBy(p => p.executionDate)
            .Select(d => new { Date = d.Key, Count = d.Sum(i => i.totalFileCount), Size = d.Sum(i => i.totalFileSize) });

            // The window (lastday-31, lastday] holds exactly 31 calendar days, lastday-30 through
            // lastday. Because every date is midnight, grouping by executionDate gives one group
            // per day, in newest-first order.
            var dataGrouping1 = dataGrouping.ToList();
            int count = dataGrouping.Count();

            //FOR MISSING OR INSERTING DAY IN BETWEEN
            if (dataGrouping1.Count() != 31)
            {
                // Walks the expected dates newest first and inserts a zero entry wherever position
                // i does not hold lastday minus i days. Example with newest 10 Mar and data on 10
                // and 7 Mar: i=1 finds 7 Mar and inserts 9 Mar, i=2 inserts 8 Mar, i=3 matches 7
                // Mar, and i=4 to 30 append zeros past the end.
                for (int i = 0; i < 31;i++)
                {
                    if (dataGrouping1.ElementAtOrDefault(i) != null)
                    {
                        if (dataGrouping1[i].Date != lastday.Date.AddDays(-i))
                        {
                            dataGrouping1.Insert(i, new { Date = lastday.Date.AddDays(-i), Count = (long)0, Size = (float)0 });
                        }
                    }
                    else
                    {
                        // Past the end of the list the missing day is appended.
                        dataGrouping1.Insert(i, new { Date = lastday.AddDays(-i), Count = (long)0, Size = (float)0 });
                    }
                }
            }

            //VALUE OF MAXIMUM SIZE
            float maxSize = (from x in importdata.importDataBundleList select x.totalFileSize).Max<float>();

            sizeOfDataInfo z = new sizeOfDataInfo();
            // Divisor from the largest single record in all the data.
            z = calculateDivisionFactor(maxSize);

            int count1 = 0;

            //FOR MISSING DATA IN INITIAL PHASE
            groupdataChart1 = new groupedDataBundle();

            // "On or before lastday-31" is the exact complement of the window, so the running
            // total starts at the sum of all older imports. With a span of exactly 31 days, the
            // oldest record lands here and not in the window.
            var initialData = importdata.importDataBundleList.Where(a => a.executionDate <= lastday.AddDays(-31)).Sum(b => b.totalFileCount);
            var initialDataSize = importdata.importDataBundleList.Where(a => a.executionDate <= lastday.AddDays(-31)).Sum(b => b.totalFileSize);

            // Reversed so index 0 is the oldest day, to match i counting down from 30 below.
            dataGrouping1.Reverse();
            // Each entry is labelled lastday-i in short date form and holds the running total
            // through that day. Example: 1,000 files before the window and days with 0, 20 and 5
            // give 1000, 1020 and 1025.
            for (int i = 30; i >= 0; i--)
            {
                //String limit calculation for x axis
                DateTime xaxis = lastday.AddDays(-i);
                groupdataChart1.groupedDataBundleList.Add(new groupedDataInfo()
                {
                    groupDuration = xaxis.ToString("d"),
                    groupFileCount = Convert.ToInt64(initialData + dataGrouping1[count1].Count),
                    groupFileSize = Math.Round(Convert.ToDecimal((initialDataSize + dataGrouping1[count1].Size) / z.sizeDivisor), 2)
                });

                // Running totals are advanced after each entry, so the next day builds on this
                // one.
                initialData = initialData + dataGrouping1[count1].Count;
                initialDataSize = initialDataSize + dataGrouping1[count1].Size;
                count1++;

            }

            return z.sizeUnit;
        }

        /// <summary>
        /// Builds 12 monthly running totals ending at the newest month, with gaps filled by zeros.
        /// completeHistory calls it when the whole span is at most 12 calendar months.
        /// </summary>
        private string monthlyDataGroupingIncremental()
        {
            DateTime lastday = importdata.importDataBundleList.First().executionDate;
            DateTime firstday = importdata.importDataBundleList.Last().executionDate;

            //FOR GROUPING DATA OF 12 MONTHS
            var dataGrouping = importdata.importDataBundleList
            .GroupBy(p => new { Month = p.executionDate.Month, Year = p.executionDate.Year })
            .Select(d => new
            {
                Date = d.FirstOrDefault().executionDate.Month,
                Count = d.Sum(i => i.totalFileCount),
                Size = d.Sum(i => i.totalFileSize)
            });

            // All records are grouped by month and year with no window, newest month first; a span
            // of at most 12 months gives at most 12 groups.
            var dataGrouping1 = dataGrouping.ToList();

            int count = dataGrouping.Count();

            //For Inserting value for month which is not present in between
            if (dataGrouping1.Count() != 12)
            {
                // Same gap filling as in the 12-month recent chart: any month missing at position
                // i, lastday's month minus i, gets a zero entry.
                for (int i = 0; i < 12; i++)
                {
                    if (dataGrouping1.ElementAtOrDefault(i) != null)
                    {
                        if (dataGrouping1[i].Date != lastday.Date.AddMonths(-i).Month)
                        {
                            dataGrouping1.Insert(i, new { Date = lastday.Date.AddMonths(-i).Month, Count = (long)0, Size = (float)0 });
                        }
                    }
                    else
                    {
                        dataGrouping1.Insert(i, new { Date = lastday.Date.AddMonths(-i).Month, Count = (long)0, Size = (float)0 });
                    }
                }
            }

            //For removing the year overlaping month
            if (dataGrouping1.Count() > 12)
            {
                // Keeps only the first 12 positions if inserts pushed the list past 12.
                dataGrouping1.RemoveRange(12, dataGrouping1.Count() - 12);
            }

            // Now oldest month first, to match the loop that counts i down from 11.
            dataGrouping1.Reverse();

            //VALUE OF MAXIMUM SIZE
            float maxSize = (from x in dataGrouping select x.Size).Max<float>();

            sizeOfDataInfo z = new sizeOfDataInfo();
            // Divisor from the largest single-month sum, not from the running totals plotted
            // below.
            z = calculateDivisionFactor(maxSize);

            // Records older than lastday minus 12 months start the running total. With a span of
            // at most 12 calendar months the oldest record is no earlier than the month eleven
            // months back, so on the path from completeHistory this sum is zero.
            var initialData = importdata.importDataBundleList.Where(a => a.executionDate < lastday.AddMonths(-12)).Sum(b => b.totalFileCount);
            var initialDataSize = importdata.importDataBundleList.Where(a => a.executionDate < lastday.AddMonths(-12)).Sum(b => b.totalFileSize);

            int count1 = 0;
            // Labels run from eleven months back to the newest month, such as 'Apr 2023' to 'Mar
            // 2024', and each value is the total through that month.
            for (int i = 11; i >= 0; i--)
            {
                groupdataChart2.groupedDataBundleList.Add(new groupedDataInfo()
                {
                    groupDuration = lastday.AddMonths(-i).ToString("MMM yyyy"),
                    groupFileCount = Convert.ToInt64(initialData + dataGrouping1[count1].Count),
                    groupFileSize = Math.Round(Convert.ToDecimal((initialDataSize + dataGrouping1[count1].Size) / z.sizeDivisor), 2)
                });

                initialData = initialData + dataGrouping1[count1].Count;
                initialDataSize = initialDataSize + dataGrouping1[count1].Size;
                count1++;
            }

            return z.sizeUnit;
        }

        /// <summary>
        /// Builds 12 two-month running totals ending at the newest month, after padding the shared
        /// list so that month is even.
        /// </summary>
        private string biMonthlyDataGroupingIncremental()
        {
            DateTime lastday = importdata.importDataBundleList.First().executionDate;
            DateTime firstday = importdata.importDataBundleList.Last().executionDate;

            //INSERTED EXTRA DATA TO MAKE IT DIVISIBLE BY TWO
            if (lastday.Month % 2 != 0)
            {
                // A record carrying only a date one month later is put at the head; newest
                // November becomes December, so the blocks end on even months.
                importdata.importDataBundleList.Insert(0, new importDataInfo()
                {
                    executionDate = lastday.AddMonths(1)
                });

                lastday = importdata.importDataBundleList.First().executionDate;
            }

            //FOR GROUPING DATA OF 12 MONTHS
            var dataGrouping = importdata.importDataBundleList
                .GroupBy(p => p.executionDate.Year * 6 + (p.executionDate.Month - 1) / 2).OrderBy(groupmonths => groupmonths.Key)
                .Select(groupmonths => new
                {
                    Month = ((groupmonths.FirstOrDefault().executionDate.Month) % 2 != 0) ? ((groupmonths.FirstOrDefault().executionDate.Month) + 1) : (groupmonths.FirstOrDefault().executionDate.Month),
                    Year = groupmonths.FirstOrDefault().executionDate.Year,
                    Count = groupmonths.Sum(i => i.totalFileCount),
                    Size = groupmonths.Sum(i => i.totalFileSize)
                });

            // The key Year*6 + (Month-1)/2 splits each year into six blocks, Jan-Feb, Mar-Apr, ...
            // Nov-Dec, kept apart by year. Month holds the block's even closing month, so a group
            // whose first record is in March reports 4.
            var dataGrouping1 = dataGrouping.ToList();

            int count = dataGrouping.Count();
            //FOR INSERTING MISSING ENTRIES IN BETWEEN
            dataGrouping1 = dataGrouping1.OrderByDescending(a => a.Year).ThenByDescending(a => a.Month).ToList();

            if (dataGrouping1.Count() != 12)
            {
                // The list is sorted newest block first and then checked block by block against
                // lastday minus 2i months; a missing block gets a zero entry.
                for (int i = 0; i < 12; i++)
                {
                    if (dataGrouping1.ElementAtOrDefault(i) != null)
                    {
                        if (dataGrouping1[i].Month != lastday.Date.AddMonths(-i * 2).Month)
                        {
                            dataGrouping1.Insert(i, new { Month = lastday.Date.AddMonths(-i * 2).Month, Year = lastday.Date.AddMonths(-i * 2).Year, Count = (long)0, Size = (float)0 });
                        }
                    }
                    else
                    {
                        dataGrouping1.Insert(i, new { Month = lastday.Date.AddMonths(-i * 2).Month, Year = lastday.Date.AddMonths(-i * 2).Year, Count = (long)0, Size = (float)0 });
                    }
                }
            }

            //For removing the year overlaping month
            if (dataGrouping1.Count() > 12)
            {
                // Keeps only the 12 newest blocks.
                dataGrouping1.RemoveRange(12, dataGrouping1.Count() - 12);
            }

            // Oldest block first, to match the loop below.
            dataGrouping1.Reverse();

            //VALUE OF MAXIMUM SIZE
            float maxSize = (from x in dataGrouping select x.Size).Max<float>();

            sizeOfDataInfo z = new sizeOfDataInfo();
            z = calculateDivisionFactor(maxSize);

            //FOR MISSING DATA IN INITIAL PHASE

            int count1 = 0;

            // Running totals start from records older than 24 months before lastday.
            var initialData = importdata.importDataBundleList.Where(a => a.executionDate < lastday.AddMonths(-24)).Sum(b => b.totalFileCount);
            var initialDataSize = importdata.importDataBundleList.Where(a => a.executionDate < lastday.AddMonths(-24)).Sum(b => b.totalFileSize);

            // i runs 23, 21, ..., 1 for 12 blocks, oldest first. Each label spans lastday-i to
            // lastday-(i-1); lastday Dec 2024 starts with 'Jan-Feb 2023' and ends with 'Nov-Dec
            // 2024'.
            for (int i = 23; i >= 0; i = i - 2)
            {
                groupdataChart2.groupedDataBundleList.Add(new groupedDataInfo()
                {
                    groupDuration = lastday.AddMonths(-i).ToString("MMM") + "-" + lastday.AddMonths(-(i - 1)).ToString("MMM") + " " + lastday.AddMonths(-(i - 1)).ToString("yyyy"),
                    groupFileCount = Convert.ToInt64(initialData + dataGrouping1[count1].Count),
                    groupFileSize = Math.Round(Convert.ToDecimal((initialDataSize + dataGrouping1[count1].Size) / z.sizeDivisor), 2)
                });

                initialData = initialData + dataGrouping1[count1].Count;
                initialDataSize = initialDataSize + dataGrouping1[count1].Size;
                count1++;
            }

            return z.sizeUnit;
        }

        /// <summary>
        /// Builds 12 quarterly running totals ending at the newest month, after padding the shared
        /// list so that month is March, June, September or December.
        /// </summary>
        private string quarterlyDataGroupingIncremental()
        {
            DateTime lastday = importdata.importDataBundleList.First().executionDate;
            DateTime firstday = importdata.importDataBundleList.Last().executionDate;

            //INSERTED EXTRA DATA TO MAKE IT DIVISIBLE BY THREE
            if (lastday.Month % 3 != 0)
            {
                // Inserts one dated record per pass until the head reaches a quarter's last month,
                // at most two records.
                while (lastday.Month % 3 != 0)
                {
                    importdata.importDataBundleList.Insert(0, new importDataInfo()
                    {
                        executionDate = lastday.AddMonths(1)
                    });

                    lastday = importdata.importDataBundleList.First().executionDate;
                }
            }

            //FOR GROUPING DATA OF 12 MONTHS
            var dataGrouping = importdata.importDataBundleList
            .GroupBy(p => p.executionDate.Year * 4 + (p.executionDate.Month - 1) / 3)
            .Select(groupmonths => new
            {
                Month = ((groupmonths.FirstOrDefault().executionDate.Month) % 3 != 0) ? (Math.Ceiling(Convert.ToDecimal(groupmonths.FirstOrDefault().executionDate.Month)/3)*3): (groupmonths.FirstOrDefault().executionDate.Month),
                Year = groupmonths.FirstOrDefault().executionDate.Year,
                Count = groupmonths.Sum(i => i.totalFileCount),
                Size = groupmonths.Sum(i => i.totalFileSize)
            });

            // The key Year*4 + (Month-1)/3 keeps quarters of different years apart. Month is
            // rounded up to the quarter's last month with Math.Ceiling; February gives ceil(2/3)*3
            // = 3. The conditional mixes decimal and int, so Month is decimal, which is why the
            // padding entries below convert to decimal.
            var dataGrouping1 = dataGrouping.ToList();

            int count = dataGrouping.Count();

            //FOR INSERTING MISSING ENTRIES IN BETWEEN
            dataGrouping1 = dataGrouping1.OrderByDescending(a => a.Year).ThenByDescending(a => a.Month).ToList();

            if (dataGrouping1.Count() != 12)
            {
                // Checks each position against lastday minus 3i months and inserts a zero quarter
                // where it does not match or the list has ended.
                for (int i = 0; i < 12; i++)
                {
                    if (dataGrouping1.ElementAtOrDefault(i) != null)
                    {
                        if (dataGrouping1[i].Month != lastday.Date.AddMonths(-i * 3).Month)
                        {
                            dataGrouping1.Insert(i, new { Month = Convert.ToDecimal(lastday.Date.AddMonths(-i * 3).Month), Year = lastday.Date.AddMonths(-i * 3).Year, Count = (long)0, Size = (float)0 });
                        }
                    }
                    else
                    {
                        dataGrouping1.Insert(i, new { Month = Convert.ToDecimal(lastday.Date.AddMonths(-i * 3).Month), Year = lastday.Date.AddMonths(-i * 3).Year, Count = (long)0, Size = (float)0 });
                    }
                }
            }

            //For removing the year overlaping month
            if (dataGrouping1.Count() > 12)
            {
                // Keeps only the 12 newest quarters.
                dataGrouping1.RemoveRange(12, dataGrouping1.Count() - 12);
            }

            // Oldest quarter first, to match the loop below.
            dataGrouping1.Reverse();

            //VALUE OF MAXIMUM SIZE
            float maxSize = (from x in dataGrouping select x.Size).Max<float>();

            sizeOfDataInfo z = new sizeOfDataInfo();
            z = calculateDivisionFactor(maxSize);

            //FOR MISSING DATA IN INITIAL PHASE

            int count1 = 0;

            // Running totals start from records older than 36 months before lastday.
            var initialData = importdata.importDataBundleList.Where(a => a.executionDate < lastday.AddMonths(-36)).Sum(b => b.totalFileCount);
            var initialDataSize = importdata.importDataBundleList.Where(a => a.executionDate < lastday.AddMonths(-36)).Sum(b => b.totalFileSize);

            // i runs 35, 32, ..., 2 for 12 entries. Labels span lastday-i to lastday-(i-2);
            // lastday Dec 2024 gives 'Jan-Mar 2022' first and 'Oct-Dec 2024' last.
            for (int i = 35; i >= 0; i = i - 3)
            {
                groupdataChart2.groupedDataBundleList.Add(new groupedDataInfo()
                {
                    groupDuration = lastday.AddMonths(-i).ToString("MMM") + "-" + lastday.AddMonths(-(i - 2)).ToString("MMM") + " " + lastday.AddMonths(-(i - 2)).ToString("yyyy"),
                    groupFileCount = Convert.ToInt64(initialData + dataGrouping1[count1].Count),
                    groupFileSize = Math.Round(Convert.ToDecimal((initialDataSize + dataGrouping1[count1].Size) / z.sizeDivisor), 2)
                });

                initialData = initialData + dataGrouping1[count1].Count;
                initialDataSize = initialDataSize + dataGrouping1[count1].Size;
                count1++;
            }

            return z.sizeUnit;
        }

        /// <summary>
        /// Builds 10 half-year running totals ending at the newest month, after padding the shared
        /// list so that month is June or December.
        /// </summary>
        private string halfYearlyDataGroupingIncremental()
        {
            DateTime lastday = importdata.importDataBundleList.First().executionDate;
            DateTime firstday = importdata.importDataBundleList.Last().executionDate;

            //INSERTED EXTRA DATA TO MAKE IT DIVISIBLE BY SIX
            if (lastday.Month % 6 != 0)
            {
                // Inserts one dated record per pass until the head reaches June or December, at
                // most five records.
                while (lastday.Month % 6 != 0)
                {
                    importdata.importDataBundleList.Insert(0, new importDataInfo()
                    {
                        executionDate = lastday.AddMonths(1)
                    });

                    lastday = importdata.importDataBundleList.First().executionDate;
                }
            }

            //FOR GROUPING DATA OF 12 MONTHS
            var dataGrouping = importdata.importDataBundleList
            .GroupBy(p => p.executionDate.Year * 2 + (p.executionDate.Month - 1) / 6)
            .Select(groupmonths => new
            {
                Month = ((groupmonths.FirstOrDefault().executionDate.Month) % 6 != 0) ? (Math.Ceiling(Convert.ToDecimal(groupmonths.FirstOrDefault().executionDate.Month) / 6) * 6) : (groupmonths.FirstOrDefault().executionDate.Month),
                Year = groupmonths.FirstOrDefault().executionDate.Year,
                Count = groupmonths.Sum(i => i.totalFileCount),
                Size = groupmonths.Sum(i => i.totalFileSize)
            });

            // The key Year*2 + (Month-1)/6 splits each year into Jan-Jun and Jul-Dec. Month is
            // rounded up to 6 or 12; April gives ceil(4/6)*6 = 6.
            var dataGrouping1 = dataGrouping.ToList();

            int count = dataGrouping.Count();

            //FOR INSERTING MISSING ENTRIES IN BETWEEN
            dataGrouping1 = dataGrouping1.OrderByDescending(a => a.Year).ThenByDescending(a => a.Month).ToList();

            // Ten positions, to match the ten six-month steps walked below.
            if (dataGrouping1.Count() != 10)
            {
                // Checks each position against lastday minus 6i months and inserts a zero
                // half-year where it does not match or the list has ended.
                for (int i = 0; i < 10; i++)
                {
                    if (dataGrouping1.ElementAtOrDefault(i) != null)
                    {
                        if (dataGrouping1[i].Month != lastday.Date.AddMonths(-i * 6).Month)
                        {
                            dataGrouping1.Insert(i, new { Month = Convert.ToDecimal(lastday.Date.AddMonths(-i * 6).Month), Year = lastday.Date.AddMonths(-i * 6).Year, Count = (long)0, Size = (float)0 });
                        }
                    }
                    else
                    {
                        dataGrouping1.Insert(i, new { Month = Convert.ToDecimal(lastday.Date.AddMonths(-i * 6).Month), Year = lastday.Date.AddMonths(-i * 6).Year, Count = (long)0, Size = (float)0 });
                    }
                }
            }

            //For removing the year overlaping month
            if (dataGrouping1.Count() > 10)
            {
                // Keeps only the 10 newest half-years.
                dataGrouping1.RemoveRange(10, dataGrouping1.Count() - 10);
            }

            // Oldest half-year first, to match the loop below.
            dataGrouping1.Reverse();

            //VALUE OF MAXIMUM SIZE
            float maxSize = (from x in dataGrouping select x.Size).Max<float>();

            sizeOfDataInfo z = new sizeOfDataInfo();
            z = calculateDivisionFactor(maxSize);

            //FOR MISSING DATA IN INITIAL PHASE

            int count1 = 0;

            // Running totals start from records older than 60 months before lastday.
            var initialData = importdata.importDataBundleList.Where(a => a.executionDate < lastday.AddMonths(-60)).Sum(b => b.totalFileCount);
            var initialDataSize = importdata.importDataBundleList.Where(a => a.executionDate < lastday.AddMonths(-60)).Sum(b => b.totalFileSize);

            // i runs 59, 53, ..., 5 for 10 entries. Labels span lastday-i to lastday-(i-5);
            // lastday Dec 2024 gives 'Jan-Jun 2020' first and 'Jul-Dec 2024' last.
            for (int i = 59; i >= 0; i = i - 6)
            {
                groupdataChart2.groupedDataBundleList.Add(new groupedDataInfo()
                {
                    groupDuration = lastday.AddMonths(-i).ToString("MMM") + "-" + lastday.AddMonths(-(i - 5)).ToString("MMM") + " " + lastday.AddMonths(-(i - 5)).ToString("yyyy"),
                    groupFileCount = Convert.ToInt64(initialData + dataGrouping1[count1].Count),
                    groupFileSize = Math.Round(Convert.ToDecimal((initialDataSize + dataGrouping1[count1].Size) / z.sizeDivisor), 2)
                });

                initialData = initialData + dataGrouping1[count1].Count;
                initialDataSize = initialDataSize + dataGrouping1[count1].Size;
                count1++;
            }

            return z.sizeUnit;
        }

        /// <summary>
        /// Builds 10 yearly running totals ending at the newest year, after padding the shared list
        /// so the newest month is December.
        /// </summary>
        private string yearlyDataGroupingIncremental()
        {
            DateTime lastday = importdata.importDataBundleList.First().executionDate;
            DateTime firstday = importdata.importDataBundleList.Last().executionDate;

            //INSERTED EXTRA DATA TO MAKE IT DIVISIBLE BY TWEFLVE
            if (lastday.Month % 12 != 0)
            {
                // Only December satisfies Month % 12 == 0, so the head moves forward one month per
                // record, up to eleven records, until it reaches December of the same year.
                while (lastday.Month % 12 != 0)
                {
                    importdata.importDataBundleList.Insert(0, new importDataInfo()
                    {
                        executionDate = lastday.AddMonths(1)
                    });

                    lastday = importdata.importDataBundleList.First().executionDate;
                }
            }

            //FOR GROUPING DATA OF 12 MONTHS
            var dataGrouping = importdata.importDataBundleList
            .GroupBy(i => i.executionDate.Year)
            .Select(grp => new
            {
                Year = grp.FirstOrDefault().executionDate.Year,
                Count = grp.Sum(i => i.totalFileCount),
                Size = grp.Sum(i => i.totalFileSize)
            });

            // One group per calendar year, each tagged with its year.
            var dataGrouping1 = dataGrouping.ToList();

            int count = dataGrouping.Count();
            //FOR INSERTING MISSING ENTRIES IN BETWEEN
            dataGrouping1 = dataGrouping1.OrderByDescending(a => a.Year).ToList();

            if (dataGrouping1.Count() != 10)
            {
                // Years are compared directly with lastday's year minus i, and a year with no
                // records gets a zero entry.
                for (int i = 0; i < 10; i++)
                {
                    if (dataGrouping1.ElementAtOrDefault(i) != null)
                    {
                        if (dataGrouping1[i].Year != lastday.Date.AddYears(-i).Year)
                        {
                            dataGrouping1.Insert(i, new { Year = lastday.Date.AddYears(-i).Year, Count = (long)0, Size = (float)0 });
                        }
                    }
                    else
                    {
                        dataGrouping1.Insert(i, new { Year = lastday.Date.AddYears(-i).Year, Count = (long)0, Size = (float)0 });
                    }
                }
            }

            //For removing the year overlaping month
            if (dataGrouping1.Count() > 10)
            {
                // Keeps only the 10 newest years.
                dataGrouping1.RemoveRange(10, dataGrouping1.Count() - 10);
            }

            // Oldest year first, to match the loop below.
            dataGrouping1.Reverse();

            //VALUE OF MAXIMUM SIZE
            float maxSize = (from x in dataGrouping select x.Size).Max<float>();

            sizeOfDataInfo z = new sizeOfDataInfo();
            z = calculateDivisionFactor(maxSize);

            //FOR MISSING DATA IN INITIAL PHASE

            int count1 = 0;

            // Running totals start from records older than 120 months before lastday.
            var initialData = importdata.importDataBundleList.Where(a => a.executionDate < lastday.AddMonths(-120)).Sum(b => b.totalFileCount);
            var initialDataSize = importdata.importDataBundleList.Where(a => a.executionDate < lastday.AddMonths(-120)).Sum(b => b.totalFileSize);

            // i runs 119, 107, ..., 11 for 10 entries. With lastday in December each label is
            // 'Jan-Dec' of one year; lastday Dec 2024 gives 'Jan-Dec 2015' first and 'Jan-Dec
            // 2024' last.
            for (int i = 119; i >= 0; i = i - 12)
            {
                groupdataChart2.groupedDataBundleList.Add(new groupedDataInfo()
                {
                    groupDuration = lastday.AddMonths(-i).ToString("MMM") + "-" + lastday.AddMonths(-(i - 11)).ToString("MMM") + " " + lastday.AddMonths(-(i - 11)).ToString("yyyy"),
                    groupFileCount = Convert.ToInt64(initialData + dataGrouping1[count1].Count),
                    groupFileSize = Math.Round(Convert.ToDecimal((initialDataSize + dataGrouping1[count1].Size) / z.sizeDivisor), 2)
                });

                initialData = initialData + dataGrouping1[count1].Count;
                initialDataSize = initialDataSize + dataGrouping1[count1].Size;
                count1++;
            }

            return z.sizeUnit;
        }
    }
}
