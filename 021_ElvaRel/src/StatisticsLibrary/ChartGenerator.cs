/*
 * Renders storage statistics as PNG charts with the WinForms charting control. Each public method
 * copies one bundle's list into a fresh DataTable, binds that table to a new Chart and sets up its
 * series, legend and chart area. It then saves the image to folderName joined with chartName. The
 * detail chart stores its saved path on the pathForHTML argument, and the combined vault chart
 * also writes an embedded logo file into the same folder. No state is kept between calls, so each
 * call builds and saves a complete chart on its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.IO;


namespace StatisticsLibrary
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls in any order.
    /// </summary>
    class chartGenerator
    {
        public chartGenerator()
        {
            
        }

        /// <summary>
        /// Draws one series of grouped sizes by duration. Rows keep the order of
        /// groupedDataBundleList, and that order becomes the X axis order. An empty list still
        /// produces a saved image with no points.
        /// </summary>
        public void drawingDetailedChart(groupedDataBundle groupedtData, String sizeOfData, String chartName, string folderName, pathForHTML chartPath, basicVariables variables)
        {
            DataSet dataSet =  new DataSet();

            // Column names must match the XValueMember and YValueMembers strings set on the series
            // below, or binding cannot find the values.
            DataTable table = new DataTable();
            table.Columns.Add("Duration", typeof(string));
            table.Columns.Add("SizeTotal", typeof(decimal));
            foreach (groupedDataInfo detailGroup in groupedtData.groupedDataBundleList)
            {
                DataRow row = table.NewRow();

                row[0] = detailGroup.groupDuration;
                row[1] = detailGroup.groupFileSize;

                table.Rows.Add(row);
            }

            // Add the new table to the Dataset
            dataSet.Tables.Add(table);

            // Width and Height are pixel sizes and set the size of the saved PNG.
            Chart detailChart = new Chart()
            {
                DataSource = dataSet.Tables[0],
                Width = variables.chartWidth,
                Height = variables.chartHeight,  
            };

            Series detailSeries;
            detailSeries = new Series();
            detailSeries.Name = "Series2";
            detailSeries.Color = variables.dataSizeColor; 
            detailSeries.BorderColor = Color.FromArgb(164, 164, 164);
            // The chart type comes from the caller's settings, so the same table can be drawn as
            // bars, lines or another type.
            detailSeries.ChartType = variables.detailChartType;
            detailSeries.BorderDashStyle = ChartDashStyle.Solid;
            detailSeries.BorderWidth = 1;
            detailSeries.ShadowColor = Color.FromArgb(128, 128, 128);
            detailSeries.ShadowOffset = 1;
            detailSeries.MarkerStyle = MarkerStyle.None;
            detailSeries.XValueMember = "Duration";
            detailSeries.YValueMembers = "SizeTotal";
            detailSeries.Font = new Font("Helvetica", (float)8);
            detailSeries.BackSecondaryColor = Color.FromArgb(0, 102, 153);
            detailSeries.LabelForeColor = Color.Blue;
            detailSeries.LegendText = "Stored Data Size";
            detailSeries.Legend = "Series2";
            detailChart.Series.Add(detailSeries);
            // PixelPointWidth is a custom property that fixes each bar at 15 pixels wide instead
            // of a share of the category width.
            detailChart.Series["Series2"]["PixelPointWidth"] = "15";

            // Binding pulls each table row into a data point, using Duration for X and SizeTotal
            // for Y.
            detailChart.DataBind();

            // The series is moved to this new legend, which is the only legend on the chart.
            // Series[0] is the series added above.
            detailChart.Legends.Add(new Legend("Alphabet"));
            detailChart.Series[0].Legend = "Alphabet";
            detailChart.Series[0].YAxisType = AxisType.Primary;

            // With Auto off, these values are percentages of the chart. The legend box starts 12%
            // from the left and 93% down, and is 25% wide and 5% high, which is a strip near the
            // bottom left.
            detailChart.Legends[0].Position.Auto = false;
            detailChart.Legends[0].Position.X = 12;
            detailChart.Legends[0].Position.Y = 93;
            detailChart.Legends[0].Position.Width = 25;
            detailChart.Legends[0].Position.Height = 5;


            detailChart.Titles.Add(variables.detailChartTitle);

            ChartArea detailChartArea;
            detailChartArea = new ChartArea();
            detailChartArea.Name = "ChartArea1";
            detailChartArea.BackColor = variables.detailChartBackColor;
            detailChartArea.BorderColor = Color.FromArgb(26, 59, 105);
            detailChartArea.BorderWidth = 0;
            detailChartArea.BorderDashStyle = ChartDashStyle.Solid;
            detailChartArea.AxisX = new Axis();
            detailChartArea.AxisY = new Axis();
            detailChartArea.AxisX.MajorGrid.Enabled = false;
            detailChartArea.AxisY.MajorGrid.Enabled = false; 
            detailChartArea.AxisX.IsLabelAutoFit = false;  
            // Tilting labels by -45 degrees with Interval 1 shows every duration label without
            // overlap, since auto-fit is off.
            detailChartArea.AxisX.LabelStyle.Angle = -45;
            detailChartArea.AxisX.LabelStyle.Interval = 1;
            detailChartArea.AxisX.IsMarginVisible = true;
            detailChartArea.AxisX.Title = variables.XaxisTextForDetailChart;
            // The unit text is added in parentheses. For example, an axis text "Size" with
            // sizeOfData "GB" gives "Size (GB)".
            detailChartArea.AxisY.Title = variables.YRightaxisTextForDetailChart + " (" + sizeOfData + ")";
            detailChart.ChartAreas.Add(detailChartArea);
            // Binds again now that the chart area is in place, reading the same table.
            detailChart.DataBind();

            // Path.Combine ignores folderName if chartName is already a rooted path.
            string saveFilename = Path.Combine(folderName, chartName);
            // The path is stored on the caller's object before saving, so the caller can use it,
            // for example to link the image.
            chartPath.chartFullPath = saveFilename;
            detailChart.SaveImage(saveFilename, ChartImageFormat.Png);
        }

        /// <summary>
        /// Draws two series over the same vault names: file counts on the left Y axis and byte
        /// totals on the right Y axis. Using two axes lets values of very different sizes share one
        /// plot.
        /// </summary>
        public void drawingSummaryChart(singleSVInfoBundle svInfo, String chartName, string folderName, string sizeOfData, basicVariables variables)
        {
            DataSet dataSet = new DataSet();

            DataTable table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            // FileCount is Int64, so large file totals fit. SizeTotal is decimal, matching the
            // size column in the other charts.
            table.Columns.Add("FileCount", typeof(Int64));
            table.Columns.Add("SizeTotal", typeof(decimal));
           
            foreach (singleStorageVaultInfo singleSv in svInfo.singleSVInfoList)
            {
                DataRow row = table.NewRow();

                row[0] = singleSv.name;
                row[1] = singleSv.totalFiles;
                row[2] = singleSv.totalBytes;
                
                table.Rows.Add(row);
            }
            
            dataSet.Tables.Add(table);

            Chart detailChart = new Chart()
            {
                DataSource = dataSet.Tables[0],
                Width = variables.chartWidth,
                Height = variables.chartHeight,
            };

           
            Series detailSeries;
            detailSeries = new Series();
            detailSeries.Name = "Serie1";
            detailSeries.Color = variables.fileCountColor;
            detailSeries.BorderColor = Color.FromArgb(164, 164, 164);
            detailSeries.ChartType = variables.summaryChartType;
            detailSeries.BorderDashStyle = ChartDashStyle.Solid;
            detailSeries.BorderWidth = 1;
            detailSeries.ShadowColor = Color.FromArgb(128, 128, 128);
            detailSeries.ShadowOffset = 1;
            detailSeries.XValueMember = "Name";
            detailSeries.YValueMembers = "FileCount";
            detailSeries.Font = new Font("Helvetica", (float)8);
            detailSeries.BackSecondaryColor = Color.FromArgb(0, 102, 153);
            detailSeries.LabelForeColor = Color.Blue;
            detailSeries.LegendText = "No. of Files";
            detailSeries.Legend = "Serie1";
            detailChart.Series.Add(detailSeries);
            // Both series use a 50-pixel point width. When the chart type is a column type, the
            // two bars sit side by side in each category.
            detailChart.Series["Serie1"]["PixelPointWidth"] = "50";

            Series detailSeries2;
            detailSeries2 = new Series();
            detailSeries2.Name = "Series2";
            detailSeries2.Color = variables.dataSizeColor; 
            detailSeries2.BorderColor = Color.FromArgb(164, 164, 164);
            detailSeries2.ChartType = variables.summaryChartType;
            detailSeries2.BorderDashStyle = ChartDashStyle.Solid;
            detailSeries2.BorderWidth = 1;
            detailSeries2.ShadowColor = Color.FromArgb(128, 128, 128);
            detailSeries2.ShadowOffset = 1;
            detailSeries2.XValueMember = "Name";
            detailSeries2.YValueMembers = "SizeTotal";
            detailSeries2.Font = new Font("Helvetica", (float)8);
            detailSeries2.BackSecondaryColor = Color.FromArgb(0, 102, 153);
            detailSeries2.LabelForeColor = Color.Blue;
            detailSeries2.LegendText = "Stored Data Size";
            detailSeries2.Legend = "Series2";
            detailChart.Series.Add(detailSeries2);
            detailChart.Series["Series2"]["PixelPointWidth"] = "50";

            detailChart.DataBind();

            detailChart.Legends.Add(new Legend("Alphabet"));
            // The indexes follow the order in which the series were added: 0 is the file count
            // series and 1 is the size series.
            detailChart.Series[0].Legend = "Alphabet";
            detailChart.Series[1].Legend = "Alphabet";
            detailChart.Series[0].YAxisType = AxisType.Primary; 
            // Putting the size series on the secondary axis lets byte totals use their own scale
            // instead of the file count scale.
            detailChart.Series[1].YAxisType = AxisType.Secondary;

            detailChart.Legends[0].Position.Auto = false;
            detailChart.Legends[0].Position.X = 12;
            detailChart.Legends[0].Position.Y = 93;
            detailChart.Legends[0].Position.Width = 25;
            detailChart.Legends[0].Position.Height = 5;


            detailChart.Titles.Add(variables.summaryChartTitle);
           
            ChartArea detailChartArea;
            detailChartArea = new ChartArea();
            detailChartArea.Name = "ChartArea1";
            detailChartArea.BackColor = variables.summaryChartBackColor; 
            detailChartArea.BorderColor = Color.FromArgb(26, 59, 105);
            detailChartArea.BorderWidth = 0;
            detailChartArea.BorderDashStyle = ChartDashStyle.Solid;
            detailChartArea.AxisX = new Axis();
            detailChartArea.AxisY = new Axis();
            detailChartArea.AxisX.MajorGrid.Enabled = false;
            detailChartArea.AxisY.MajorGrid.Enabled = false;
            // The secondary Y axis exists on every ChartArea. It is enabled here and told to start
            // at zero, so the size bars keep their true proportions.
            detailChartArea.AxisY2.MajorGrid.Enabled = false;
            detailChartArea.AxisY2.Enabled = AxisEnabled.True;
            detailChartArea.AxisY2.IsStartedFromZero = true;
            detailChartArea.AxisX.IsLabelAutoFit = true; 
            detailChartArea.AxisX.LabelStyle.Interval = 1;
            // With the margin off, the first and last categories sit on the axis ends.
            detailChartArea.AxisX.IsMarginVisible = false; 
            detailChartArea.AxisX.Title = variables.XaxisTextForSummaryChart;  
            detailChartArea.AxisY.Title = variables.YLeftaxisTextForSummaryChart;
            // Only the right axis carries the unit, because only the size series is measured in
            // sizeOfData.
            detailChartArea.AxisY2.Title = variables.YRightaxisTextForSummaryChart + " (" + sizeOfData + ")";  
            detailChart.ChartAreas.Add(detailChartArea);

            // The saved path is not reported back, unlike in the detail chart.
            detailChart.DataBind();
            string saveFilename = Path.Combine(folderName, chartName);
            detailChart.SaveImage(saveFilename, ChartImageFormat.Png);
        }

        /// <summary>
        /// Draws one series of managed byte totals per storage vault. After saving the chart, it
        /// also writes a logo file next to it.
        /// </summary>
        public void drawingCombineStorageVaultSummaryChart(combineStorageVaultBundle vaultInfo, String chartName, string folderName, string sizeOfData, basicVariables variables)
        {
            DataSet dataSet = new DataSet();

            DataTable table = new DataTable();
            table.Columns.Add("StorageVaultName", typeof(string));
            table.Columns.Add("SizeTotal", typeof(decimal));

            foreach (combineStorageVaultInfo singleSv in vaultInfo.combineStorageVaultList)
            {
                DataRow row = table.NewRow();

                row[0] = singleSv.storageVaultName;
                // managedBytes goes into a decimal column, so the value must convert to decimal
                // when the row is filled.
                row[1] = singleSv.managedBytes;
                
                table.Rows.Add(row);

            }

            dataSet.Tables.Add(table);

            Chart detailChart = new Chart()
            {
                DataSource = dataSet.Tables[0],
                Width = variables.chartWidth,
                Height = variables.chartHeight,
            };


            Series detailSeries;
            detailSeries = new Series();
            detailSeries.Name = "Serie1";
            detailSeries.Color = variables.dataSizeColor; 
            detailSeries.BorderColor = Color.FromArgb(164, 164, 164);
            detailSeries.ChartType = variables.combineSummaryChartType; 
            detailSeries.BorderDashStyle = ChartDashStyle.Solid;
            detailSeries.BorderWidth = 1;
            detailSeries.ShadowColor = Color.FromArgb(128, 128, 128);
            detailSeries.ShadowOffset = 1;
            detailSeries.XValueMember = "StorageVaultName";
            detailSeries.YValueMembers = "SizeTotal";
            detailSeries.Font = new Font("Helvetica", (float)8);
            detailSeries.BackSecondaryColor = Color.FromArgb(0, 102, 153);
            detailSeries.LabelForeColor = Color.Blue;
            detailSeries.LegendText = "Stored Data Size";
            detailSeries.Legend = "Serie1";
            detailChart.Series.Add(detailSeries);
            // Each bar is fixed at 15 pixels wide, whatever the number of vaults.
            detailChart.Series["Serie1"]["PixelPointWidth"] = "15";

            // No binding happens before the legend and chart area are set up. The single DataBind
            // further down fills the points.
            detailChart.Legends.Add(new Legend("Alphabet"));
            detailChart.Series[0].Legend = "Alphabet";
            detailChart.Series[0].YAxisType = AxisType.Primary;

            detailChart.Legends[0].Position.Auto = false;
            detailChart.Legends[0].Position.X = 12;
            detailChart.Legends[0].Position.Y = 93;
            detailChart.Legends[0].Position.Width = 25;
            detailChart.Legends[0].Position.Height = 5;

            ChartArea detailChartArea;
            detailChartArea = new ChartArea();
            detailChartArea.Name = "ChartArea1";
            detailChartArea.BackColor = variables.summaryChartBackColor;
            detailChartArea.BorderColor = Color.FromArgb(26, 59, 105);
            detailChartArea.BorderWidth = 0;
            detailChartArea.BorderDashStyle = ChartDashStyle.Solid;
            detailChartArea.AxisX = new Axis();
            detailChartArea.AxisY = new Axis();
            detailChartArea.AxisX.MajorGrid.Enabled = false;
            detailChartArea.AxisY.MajorGrid.Enabled = false;
            detailChartArea.AxisX.IsLabelAutoFit = true;
            detailChartArea.AxisX.LabelStyle.Interval = 1;
            detailChartArea.AxisX.IsMarginVisible = false;
            detailChartArea.AxisX.Title = variables.XaxisTextForCombineSummaryChart;
            // The Y axis reuses the summary chart's right-axis text, followed by the unit in
            // parentheses.
            detailChartArea.AxisY.Title = variables.YRightaxisTextForSummaryChart + " (" + sizeOfData + ")";
            detailChart.ChartAreas.Add(detailChartArea);

            detailChart.DataBind();
            string saveFilename = Path.Combine(folderName, chartName);
            // SaveImage writes the PNG at the combined path.
            detailChart.SaveImage(saveFilename, ChartImageFormat.Png);

            // The manifest resource name is built as the assembly name plus ".Resources." plus
            // pointLogoName. If no resource has that name, the stream is null and CopyTo throws
            // after the empty file has already been created.
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            // File.Create overwrites any existing point_logo.svg. The backslash separator is
            // joined by hand rather than with Path.Combine.
            using (FileStream fs = File.Create(folderName + "\\point_logo.svg"))
                System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(asm.GetName().Name + ".Resources." + variables.pointLogoName).CopyTo(fs);
        }
    }
}
