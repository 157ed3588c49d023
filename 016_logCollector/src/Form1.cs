/*
 * Lists the .log and .zip files in a log folder, works out how many bytes of each were written on
 * or after a chosen start date, and packs the rows the user selects into a zip archive. The
 * constructor finds the folder from the first command-line argument or a registry value. On load,
 * the start date is read from an XML settings file and the folder is scanned. A scan builds the
 * shared logfileinfo list, takes display labels from LogIndex.log, searches files that span the
 * start date for the first byte on or after it, and binds the result to the grid. Grid selection
 * writes isSelected back into that list, and createZipPackage reads it to copy whole files or
 * trimmed temporary copies.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Media;
using System.Drawing;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Threading;
using System.IO.Compression;
using System.Xml;
using System.Xml.Linq;
using System.Diagnostics;
using logCompressor;

namespace logCollector
{
    public class Form1 : Form
    {
        /// <summary>
        /// Set once in the constructor and never changed afterwards; each scan, the index path and
        /// the double-click viewer path are built from it.
        /// </summary>
        private static string _logFolderPath;
        /// <summary>
        /// Built even when no index file exists; extractLogFileInfoFromDirectory reads it only when
        /// a file named LogIndex.log turned up in the scan.
        /// </summary>
        private static string _mainLogIndexFile;
        /// <summary>
        /// Settings live under the user's roaming application data folder; xmlFileWriter creates
        /// the folder before its first write.
        /// </summary>
        static string _configFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Zentrix\Zentrix Storage Manager");
        static string _configFile = Path.Combine(_configFolderPath, "LogCollector.xml");
        /// <summary>
        /// One static timer is shared by every picker change; dateTimePicker1_ValueChanged arms it
        /// and _delayTimerDatePicker_Elapsed disarms it.
        /// </summary>
        static System.Windows.Forms.Timer datePickerTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Replaced by every scan. The zip button and the grid selection handler both work on
        /// whichever bundle is current.
        /// </summary>
        private logFileInfoBundle logfileinfo = new logFileInfoBundle();
        /// <summary>
        /// Kept so the closure attached in fillDataTable can be detached before the next scan
        /// rebinds the grid. Otherwise old closures would keep running getIndex against a bundle
        /// that is no longer current.
        /// </summary>
        private EventHandler selectionChangedHandler;
        /// <summary>
        /// Only the date part of this value is ever compared, so any time-of-day in it has no
        /// effect on filtering or offsets.
        /// </summary>
        private DateTime startingScanLogDate;
        /// <summary>
        /// Zero until the first fillDataTable call takes its first branch, which is the only place
        /// it is incremented.
        /// </summary>
        int count;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button startCompBtn;
        private System.Windows.Forms.DataGridView logFileInfoDisplayTable;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Resolves the log folder and the machine name shown in the title before the form is
        /// shown. Any failure here ends the process, so later code can assume _logFolderPath and
        /// _mainLogIndexFile are set.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;

            // Index 0 holds the program path, so index 1 is the first argument the user passed.
            string[] cmdLineArgs = Environment.GetCommandLineArgs();

            try
            {
                string machineName = "";

                if (cmdLineArgs.Length > 1)
                {
                    // An argument that names no existing directory raises an exception, which the
                    // catch below turns into a message and exit code 1.
                    if (Directory.Exists(cmdLineArgs[1]))
                    {
                        _logFolderPath = cmdLineArgs[1];

                        // For a UNC path such as \\server\logs, Uri.Host is "server", and that
                        // name goes in the title. A local path such as C:\logs has an empty host,
                        // so the local machine name is used. A relative argument sets no machine
                        // name and leaves the title unchanged.
                        if (Path.IsPathRooted(_logFolderPath))
                        {
                            var uri = new Uri(_logFolderPath);

                            if (!string.IsNullOrEmpty(uri.Host))
                            {
                                machineName = uri.Host;
                            }
                            else
                            {
                                machineName = Environment.MachineName;
                            }
                        }
                    }
                    else
                    {
                        throw new Exception(cmdLineArgs[1] + " does not exist.");
                    }
                }
                else
                {
                    // GetValue returns null when the key is missing, which leads to the exception
                    // below. When the key exists but has no LogDir value, the supplied default is
                    // returned instead.
                    string logFolderPathFromRegistry = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Zentrix\Zentrix Storage Manager", "LogDir", "");
                    machineName = Environment.MachineName;

                    if (logFolderPathFromRegistry != null)
                    {
                        _logFolderPath = logFolderPathFromRegistry;
                    }
                    else
                    {
                        throw new Exception("Log Directory is not specified or accessible.");
                    }
                }

                // The index path is combined from the folder path whether or not the file exists.
                _mainLogIndexFile = Path.Combine(_logFolderPath, "LogIndex.log");

                if (!String.IsNullOrEmpty(machineName))
                {
                    this.Text = this.Text + " - " + machineName.ToUpper() + "";
                    this.Update();
                }
            }
            catch (Exception ex)
            {
                // Environment.Exit stops the process here, so the form never opens with an unset
                // folder path.
                MessageBox.Show(ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
        }

        #region directory reader

        /// <summary>
        /// Runs a full rescan: list the files, attach labels, compute offsets, then bind the grid.
        /// It runs at load and again after each date change, always replacing logfileinfo with a
        /// fresh bundle.
        /// </summary>
        private void extractLogFileInfoFromDirectory()
        {
            // Detach before rebuilding, because rebinding the grid raises SelectionChanged, and
            // the old closure would otherwise update the old bundle.
            logFileInfoDisplayTable.SelectionChanged -= selectionChangedHandler;

            logfileinfo = new logFileInfoBundle();

            try
            {
                var pathToLogsFiles = Directory.GetFiles(_logFolderPath, "*.log");
                var pathToCompressedFiles = Directory.GetFiles(_logFolderPath, "*.zip");

                // Union drops duplicate paths. Every entry starts with isSelected true so that
                // LogFileDataReader computes offsets for all files, not just the ones on screen.
                foreach (var file in pathToLogsFiles.Union(pathToCompressedFiles).ToArray())
                {
                    var fileInfo = new FileInfo(file);

                    logfileinfo.logFileInfoList.Add
                        (new logFileInformation { logFileName = fileInfo.Name, logFileSize = (ulong)fileInfo.Length, logFileLastWriteTime = fileInfo.LastWriteTime, logFileFullPath = fileInfo.FullName, isSelected = true, startOffset = 0, updatedFileSize = 0 });
                }

                // Display labels come from the index only when LogIndex.log is in this folder.
                // Otherwise each file is labelled with its own name and given the type "Normal".
                if (logfileinfo.logFileInfoList.Exists(x => x.logFileName == "LogIndex.log").Equals(true))
                {
                    extractInfoFromIndexLogFile(logfileinfo);
                }
                else
                {
                    foreach (var list in logfileinfo.logFileInfoList)
                    {
                        if (list.logFileMessage == null)
                        {
                            list.logFileMessage = list.logFileName;
                            list.logFileType = "Normal";
                        }
                    }
                }

                // Newest first, so both the grid and the offset pass handle recently written files
                // at the top.
                logfileinfo.logFileInfoList = logfileinfo.logFileInfoList.OrderByDescending(o => o.logFileLastWriteTime).ToList();

                // This pass fills startOffset and updatedFileSize, which the grid's size column
                // and the size labels show.
                LogFileDataReader(logfileinfo);

                logFileInfoDisplayTable.SelectionChanged -= selectionChangedHandler;
                // Select is used for its side effect; ToList forces it to run. Clearing every flag
                // means only the rows fillDataTable selects count as chosen, so files hidden by
                // the date filter stay unselected.
                logfileinfo.logFileInfoList.Select(c => { c.isSelected = false; return c; }).ToList();
                fillDataTable(logfileinfo );
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
        }

        #endregion

        #region read file info from main index log

        /// <summary>
        /// Reads the tab-separated index, skipping its first line as a header, into a seven-column
        /// table. It copies LogMessage and LogFileType onto list entries whose full path matches
        /// folder + LogFileName. For example, the line "app.log\t1\t2\tNormal\tApplication log"
        /// labels app.log as "Application log". Index lines for files that are not present are
        /// ignored. If the index lists a name twice, the later line wins.
        /// </summary>
        private void extractInfoFromIndexLogFile(logFileInfoBundle logfileinfo)
        {
            var logIndexTable = new System.Data.DataTable();

            logIndexTable.Columns.Add("LogFileName", typeof(string));
            logIndexTable.Columns.Add("GroupID", typeof(string));
            logIndexTable.Columns.Add("LogFileID", typeof(string));
            logIndexTable.Columns.Add("LogFileType", typeof(string));
            logIndexTable.Columns.Add("LogMessage", typeof(string));
            logIndexTable.Columns.Add("Blank1", typeof(string));
            logIndexTable.Columns.Add("Blank2", typeof(string));


            using (var sr = new StreamReader(_mainLogIndexFile))
            {
                sr.ReadLine();

                while (!sr.EndOfStream)
                {
                    // Each line's tab-separated fields fill the columns in order. A line with
                    // fewer fields leaves the remaining columns null, and a line with more than
                    // seven fields makes Rows.Add throw.
                    logIndexTable.Rows.Add(sr.ReadLine().Split(new[] { '\t' }));
                }

                sr.Close();
            }

            foreach (var logFileinfo in logIndexTable.AsEnumerable().Select(m => new logIndexFileInformation
            {
                logFilePath = Path.Combine(_logFolderPath, m.Field<string>("LogFileName")),
                logGroupID = m.Field<string>("GroupID"),
                logFileID = m.Field<string>("LogFileID"),
                logFileType = m.Field<string>("LogFileType"),
                logDisplayMessage = m.Field<string>("LogMessage")
            }).ToList())
            {
                if (logfileinfo.logFileInfoList.Exists(x => x.logFileFullPath == logFileinfo.logFilePath))
                {
                    // The Exists check above ensures FirstOrDefault finds an entry here, so file
                    // is never null.
                    var file = logfileinfo.logFileInfoList.FirstOrDefault(a => a.logFileFullPath == logFileinfo.logFilePath);
                    {
                        file.logFileMessage = logFileinfo.logDisplayMessage;
                        file.logFileType = logFileinfo.logFileType;
                    }
                }
            }

            // Files the index does not mention fall back to their own name and the type "Normal",
            // the same as when there is no index at all.
            foreach (var list in logfileinfo.logFileInfoList)
            {
                if (list.logFileMessage == null)
                {
                    list.logFileMessage = list.logFileName;
                    list.logFileType = "Normal";
                }
            }
        }

        #endregion

        #region fill datatable

        /// <summary>
        /// Binds the filtered rows to the grid, selects every row, and marks the matching list
        /// entries as selected. It then shows the total selected size and a compressed-size guess.
        /// Only after that does it attach the getIndex closure, so the SelectAll here does not run
        /// getIndex. The designer-wired handler still runs and enables the button.
        /// </summary>
        private void fillDataTable(logFileInfoBundle logfileinfo  )
        {
            System.Data.DataTable logInfotable = new System.Data.DataTable();

            logInfotable = ConvertListToDataTable(logfileinfo);

            if (logInfotable.Rows.Count > 0)
            {
                logFileInfoDisplayTable.DataSource = logInfotable;

                // Column 0 holds the bare file name. It stays hidden but serves as the key that
                // getIndex, the selection loop below and the double-click handler use to match
                // rows to list entries and files.
                logFileInfoDisplayTable.Columns[0].Visible = false;

                logFileInfoDisplayTable.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                logFileInfoDisplayTable.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                logFileInfoDisplayTable.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;

                logFileInfoDisplayTable.Columns[1].HeaderText = "Log File";
                logFileInfoDisplayTable.Columns[2].HeaderText = "Last Modified";
                logFileInfoDisplayTable.Columns[3].HeaderText = "Selected Size";

                // Splits the grid width 56/22/22 percent. For the designer width of 723, that
                // gives 723*56/100 = 404 and 723*22/100 = 159 pixels.
                logFileInfoDisplayTable.Columns[1].Width = (logFileInfoDisplayTable.Width * 56) / 100;
                logFileInfoDisplayTable.Columns[2].Width = (logFileInfoDisplayTable.Width * 22) / 100;
                logFileInfoDisplayTable.Columns[3].Width = (logFileInfoDisplayTable.Width * 22) / 100;

                logFileInfoDisplayTable.RowHeadersVisible = false;
                logFileInfoDisplayTable.BackgroundColor = Color.White;
                logFileInfoDisplayTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                int divider = 0;

                if (count == 0)
                {
                    // Binding has just raised DataBindingComplete, which deselected the first row.
                    // SelectAll then selects every row, so after each scan all shown files start
                    // out chosen.
                    logFileInfoDisplayTable.SelectAll();

                    foreach (DataGridViewRow filerow in logFileInfoDisplayTable.SelectedRows)
                    {
                        object filename = filerow.Cells[0].Value;

                        logfileinfo.logFileInfoList.Where(f => f.logFileName == filename.ToString()).Select(c => { c.isSelected = true; return c; }).ToList();

                    }

                    // Sums only updatedFileSize, the bytes on or after the start date, not the
                    // whole file length.
                    double filesize = logfileinfo.logFileInfoList.Where(f => f.isSelected == true).Sum(o => o.updatedFileSize);

                    // The compressed size is guessed as the total divided by 10 below 10485760
                    // bytes (10 MByte), and by 15 from there up. For example, 5000000 bytes shows
                    // "4.77 MByte (estimated compressed size: 488.28 KByte)". A total of 20971520
                    // bytes gives 20971520/15 = 1398101, shown as 1.33 MByte.
                    if (filesize < 10485760)
                    {
                        divider = 10;
                    }
                    else
                    {
                        divider = 15;
                    }

                    // When the selected total is zero, both labels are blanked rather than showing
                    // "0 Byte".
                    if (filesize != 0)
                    {
                        label1.Text = BytesToString((ulong)filesize) + " (estimated compressed size: " + BytesToString((ulong)(filesize / divider)) + ")";
                        label2.Text = logFileInfoDisplayTable.SelectedRows.Count.ToString() + " of " + logInfotable.Rows.Count.ToString() + " items selected";
                    }
                    else
                    {
                        label1.Text = "";
                        label2.Text = "";
                    }

                    count = count + 1;
                }
                else
                {
                    logFileInfoDisplayTable.SelectAll();

                    foreach (DataGridViewRow filerow in logFileInfoDisplayTable.SelectedRows)
                    {
                        object filename = filerow.Cells[0].Value;

                        logfileinfo.logFileInfoList.Where(f => f.logFileName == filename.ToString()).Select(c => { c.isSelected = true; return c; }).ToList();

                    }

                    double filesize = logfileinfo.logFileInfoList.Where(f => f.isSelected == true).Sum(o => o.updatedFileSize);


                    if (filesize < 10485760)
                    {
                        divider = 10;
                    }
                    else
                    {
                        divider = 15;
                    }

                    if (filesize != 0)
                    {
                        label1.Text = BytesToString((ulong)filesize) + " (estimated compressed size: " + BytesToString((ulong)(filesize / divider)) + ")";
                        label2.Text = logFileInfoDisplayTable.SelectedRows.Count.ToString() + " of " + logInfotable.Rows.Count.ToString() + " items selected";
                    }
                    else
                    {
                        label1.Text = "";
                        label2.Text = "";
                    }
                }

                // The new closure captures this call's bundle, so later selection changes update
                // the list the zip button will read.
                selectionChangedHandler = (sender, e) => { getIndex(logfileinfo, sender, e); };
                logFileInfoDisplayTable.SelectionChanged += selectionChangedHandler;

            }
            else
            {
                // With no rows to show, the grid is unbound and the count label cleared. label1
                // keeps whatever text it last had.
                logFileInfoDisplayTable.DataSource = null;
                logFileInfoDisplayTable.Refresh();

                label2.Text = "";
            }
        }

        #endregion

        #region convert list to datatable

        /// <summary>
        /// Builds a four-column table of file name, label, last write time and formatted size. It
        /// includes only files last written on or after the start date and always leaves out
        /// LogIndex.log, the same filter LogFileDataReader uses. The columns are added without a
        /// type, so DataTable makes them string columns and every value is stored as text.
        /// </summary>
        private System.Data.DataTable ConvertListToDataTable(logFileInfoBundle logfileinfo)
        {
            var table = new System.Data.DataTable();

            for (int i = 0; i < 4; i++)
            {
                table.Columns.Add();
            }

            foreach (logFileInformation fileinfo in logfileinfo.logFileInfoList)
            {
                if (startingScanLogDate.Date <= fileinfo.logFileLastWriteTime.Date && fileinfo.logFileName != "LogIndex.log")
                {
                    table.Rows.Add(fileinfo.logFileName, fileinfo.logFileMessage, fileinfo.logFileLastWriteTime, BytesToString((ulong)fileinfo.updatedFileSize));
                }
            }

            return table;
        }

        #endregion

        #region Log File Reader

        /// <summary>
        /// For each selected file, sets startOffset to the first byte whose log line is dated on or
        /// after the start date, and sets updatedFileSize to the bytes from there to the end. Files
        /// last written before the start date get startOffset = length and size 0. Empty files keep
        /// 0 and 0. A progress window advances by each file's share of the total bytes.
        /// </summary>
        private void LogFileDataReader(logFileInfoBundle logfileinfo )
        {
            Cursor.Current = Cursors.WaitCursor;

            ProgressBarForm progressForm = new ProgressBarForm();
            progressForm.Text = "Processing...";
            progressForm.Show();
            progressForm.updateProgressBar(10);

            double totalSizeOfAllFiles = logfileinfo.logFileInfoList.Sum(o => (double)o.logFileSize); 
            int processProgressBarValue = 0 ;

            long progressValue = 0;


            foreach (logFileInformation fileList in logfileinfo.logFileInfoList)
            {
                if (fileList.isSelected == true)
                {
                    var offsetPosition = new List<long>();

                    offsetPosition.Add(0);
                    offsetPosition.Add(0);

                    long logFileByteOffset = 0;
                    long byteLowerBound = 0;
                    long byteUpperBound = 0;
                    long byteLimit = 0;

                    if (startingScanLogDate.Date <= fileList.logFileLastWriteTime.Date && fileList.logFileName != "LogIndex.log")
                    {
                        string firstLogLine = null;

                        // Opening with FileShare.ReadWrite lets this read files that another
                        // process still has open for writing.
                        using (StreamReader sr = new StreamReader(new FileStream(fileList.logFileFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        {
                            firstLogLine = sr.ReadLine();
                        }

                        // An empty file has no first line, so it is skipped and keeps the
                        // startOffset and updatedFileSize of 0 set during the scan.
                        if (firstLogLine != null)
                        {
                            using (var fs = new FileStream(fileList.logFileFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                // A first line without a timestamp yields the default DateTime
                                // with year 1. The file's last write time stands in for the date
                                // of its last line.
                                DateTime firsLogDate = extractDateFromLogMessage(firstLogLine);
                                DateTime lastLogDate = fileList.logFileLastWriteTime;                  

                                byteLowerBound = 0;
                                byteUpperBound = fs.Length;
                                // The search starts at the middle of the file. The existing case
                                // comments below give the cases.
                                logFileByteOffset = fs.Length / 2;

                                //File Begins and Ends with Older Date and is 100 percent lower than Starting Scan Log Date, Selected size is 0
                                if (firsLogDate.Date < startingScanLogDate.Date && lastLogDate.Date < startingScanLogDate.Date)
                                {
                                    fileList.startOffset = fs.Length;
                                    fileList.updatedFileSize = 0;
                                }
                                //First line carries no date and File Ends with Newer Date then the Starting Scan Log Date, Selected size is 100 percent
                                else if (firsLogDate.Year == 1 && lastLogDate.Date >= startingScanLogDate.Date)
                                {
                                    fileList.startOffset = 0;
                                    fileList.updatedFileSize = fs.Length;
                                }
                                //File Begins and Ends with Newer Date then the Starting Scan Log Date, Selected size is 100 percent
                                else if (firsLogDate.Date >= startingScanLogDate.Date && lastLogDate.Date >= startingScanLogDate.Date)
                                {
                                    logFileByteOffset = 0;
                                    fileList.startOffset = logFileByteOffset;
                                    fileList.updatedFileSize = fs.Length;
                                }
                                ////File Begins with Older Date and Ends with Newer Date then the Starting Scan Log Date, Selected size is some percentage and should be calculated
                                else if (firsLogDate.Date < startingScanLogDate.Date && lastLogDate.Date >= startingScanLogDate.Date)
                                {
                                    // The probe moves by half its distance from byteLowerBound
                                    // each step. After the first move, byteLowerBound holds the
                                    // previous probe position, not a fixed bound. For a
                                    // 1000000-byte file, the probes go 500000 (older), then 750000
                                    // (newer), then 625000, and so on, with steps of 250000,
                                    // 125000 and 62500. When a probe lands within 66560 bytes of
                                    // the reference position, readLogDatawithCurrentOffset walks
                                    // line by line from a nearby offset to the exact line.
                                    bool loop = true;

                                    while (loop)
                                    {
                                        DateTime dateFromOffset = new DateTime();
                                        dateFromOffset = extractDateFromLogMessageWithOffset(fs, logFileByteOffset);

                                        // A probe that finds no dated line returns year 1, which
                                        // counts as older than the start date and moves the search
                                        // toward the end of the file.
                                        if (dateFromOffset.Date < startingScanLogDate.Date)
                                        {
                                            if (logFileByteOffset > byteLowerBound)
                                            {
                                                // The older-date probe is within 66560 bytes of the
                                                // end bound, so the line scan starts at the probe
                                                // itself and moves forward.
                                                if (Math.Abs(byteUpperBound - logFileByteOffset) < (64 * 1040))
                                                {
                                                    logFileByteOffset = readLogDatawithCurrentOffset(fs, logFileByteOffset);
                                                    fileList.startOffset = logFileByteOffset;
                                                    fileList.updatedFileSize = fs.Length - logFileByteOffset;
                                                    loop = false;
                                                }
                                                else
                                                {
                                                    byteLowerBound = logFileByteOffset;
                                                    logFileByteOffset = logFileByteOffset + ((byteUpperBound - logFileByteOffset) / 2);

                                                    if (logFileByteOffset < 0)
                                                    {
                                                        logFileByteOffset = 0;
                                                    }

                                                    loop = true;
                                                }
                                            }
                                            else
                                            {
                                                // Here the probe is at or below byteLowerBound. If
                                                // it is within 66560 bytes of that position, the
                                                // line scan starts at the probe.
                                                if (Math.Abs(byteLowerBound - logFileByteOffset) < (64 * 1040))
                                                {
                                                    logFileByteOffset = readLogDatawithCurrentOffset(fs, logFileByteOffset);
                                                    fileList.startOffset = logFileByteOffset;
                                                    fileList.updatedFileSize = fs.Length - logFileByteOffset;
                                                    loop = false;
                                                }
                                                else
                                                {
                                                    var logFileOffset = logFileByteOffset;
                                                    logFileByteOffset = logFileByteOffset + ((byteLowerBound - logFileByteOffset) / 2);
                                                    byteLowerBound = logFileOffset;

                                                    if (logFileByteOffset < 0)
                                                    {
                                                        logFileByteOffset = 0;
                                                    }

                                                    loop = true;
                                                }
                                            }
                                        }
                                        else if (dateFromOffset.Date >= startingScanLogDate.Date)
                                        {
                                            if (logFileByteOffset < byteLowerBound)
                                            {
                                                // byteLimit is never changed from 0 in this method,
                                                // so this scans from the start of the file when a
                                                // newer-date probe is within 66560 bytes of offset
                                                // 0.
                                                if (Math.Abs(logFileByteOffset - byteLimit) < (64 * 1040))
                                                {
                                                    logFileByteOffset = readLogDatawithCurrentOffset(fs, byteLimit);
                                                    fileList.startOffset = logFileByteOffset;
                                                    fileList.updatedFileSize = fs.Length - logFileByteOffset;
                                                    loop = false;
                                                }
                                                else
                                                {
                                                    var logFileOffset = logFileByteOffset;
                                                    logFileByteOffset = logFileByteOffset - (Math.Abs(logFileByteOffset - byteLowerBound) / 2);
                                                    byteLowerBound = logFileOffset;

                                                    if (logFileByteOffset < 0)
                                                    {
                                                        logFileByteOffset = 0;
                                                    }

                                                    loop = true;
                                                }
                                            }
                                            else
                                            {
                                                if (Math.Abs(logFileByteOffset - byteLowerBound) < (64 * 1040))
                                                {
                                                    // A newer probe close to the previous probe means
                                                    // the boundary lies between them. The line scan
                                                    // starts from the previous, lower position so that
                                                    // it finds the first qualifying line.
                                                    logFileByteOffset = readLogDatawithCurrentOffset(fs, byteLowerBound);
                                                    fileList.startOffset = logFileByteOffset;
                                                    fileList.updatedFileSize = fs.Length - logFileByteOffset;
                                                    loop = false;
                                                }
                                                else
                                                {
                                                    var logFileOffset = logFileByteOffset;
                                                    logFileByteOffset = logFileByteOffset - (Math.Abs(logFileByteOffset - byteLowerBound) / 2);
                                                    byteLowerBound = logFileOffset;

                                                    if (logFileByteOffset < 0)
                                                    {
                                                        logFileByteOffset = 0;
                                                    }

                                                    loop = true;
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    else if (startingScanLogDate.Date > fileList.logFileLastWriteTime.Date && fileList.logFileName != "LogIndex.log")
                    {
                        // The file is opened only to read its length. Setting startOffset to that
                        // length marks that none of this file is after the start date.
                        using (var fs = new FileStream(fileList.logFileFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            fileList.startOffset = fs.Length;
                            fileList.updatedFileSize = 0;
                        }
                    }

                }

                // Each file adds its share of the total bytes, whether or not it was processed.
                // For files of 300 and 700 bytes, the bar goes to 30, then 100. The clamp keeps
                // rounding from pushing it past 100.
                progressValue = (long)((float)(fileList.logFileSize / totalSizeOfAllFiles) * 100);

                processProgressBarValue = processProgressBarValue + (int)progressValue;

                if (processProgressBarValue > 100)
                {
                    processProgressBarValue = 100;
                }

                progressForm.updateProgressBar(processProgressBarValue);
            }

            progressForm.Close();
            progressForm.Dispose();
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region read log file with offset

        /// <summary>
        /// Reads from startOffset one byte at a time. At each LF it decodes the bytes so far with
        /// Encoding.Default and tests that line's timestamp. It returns the offset where the first
        /// line dated on or after the start date begins. For example, starting at 1000 with two old
        /// 80-byte lines followed by a new one, it returns 1160. The starting offset may fall
        /// mid-line; such a fragment has no timestamp, reads as year 1, and is skipped.
        /// </summary>
        private long readLogDatawithCurrentOffset(FileStream fs, long startOffset)
        {
            try
            {
                DateTime dateValue = new DateTime();
                byte[] buffer = new byte[64 * 1040];
                fs.Seek(startOffset, SeekOrigin.Begin);

                int bytesRead = 0;

                for (int i = 0; i < 64 * 1040; i++)
                {
                    // At end of file Read adds 0 and leaves the byte as 0, so the loop runs out at
                    // 66560 bytes and returns the start of the last unfinished line. A single line
                    // longer than 66560 bytes also ends the loop at that line's start.
                    bytesRead = bytesRead + fs.Read(buffer, i, 1);

                    if (buffer[i] == (byte)0xA)
                    {
                        byte[] byteUpToEndline = new byte[i + 1];
                        System.Buffer.BlockCopy(buffer, 0, byteUpToEndline, 0, i + 1);

                        string readTMessage = Encoding.Default.GetString(byteUpToEndline);

                        dateValue = extractDateFromLogMessage(readTMessage);

                        if (dateValue.Date >= startingScanLogDate.Date)
                        {
                            break;
                        }

                        // Moves startOffset past the consumed line and clears the buffer. Setting
                        // i to -1 makes the next pass write at index 0.
                        startOffset = startOffset + bytesRead;
                        buffer = new byte[64 * 1040];

                        i = -1;
                        bytesRead = 0;
                    }
                }

                return startOffset;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On an I/O error, returning 0 makes the caller treat the whole file as after the
                // start date.
                return 0;
            }
        }

        #endregion

        #region Read Log date with offset

        /// <summary>
        /// Seeks to offset, throws away the first line because the seek may have landed mid-line,
        /// and returns the timestamp of the next full line. Returns year 1 when there is no such
        /// line or it has no timestamp. The StreamReader is not disposed, because disposing it
        /// would also close fs, which later probes and the line scan still read.
        /// </summary>
        private DateTime extractDateFromLogMessageWithOffset(FileStream fs, long offset)
        {
            string readMessage;
            DateTime date = new DateTime();

            fs.Seek(offset, SeekOrigin.Begin);
            var sr = new StreamReader(fs);

            if (sr.ReadLine() != null)
            {
                readMessage = sr.ReadLine();

                if (readMessage != null)
                {
                    date = extractDateFromLogMessage(readMessage);
                }
            }

            return date;
        }

        #endregion

        #region extract date from log message

        /// <summary>
        /// Finds the first stamp of the form yyyy-MM-ddTHH:mm:ss followed by +hh or +hh:mm, and
        /// returns year 1 when there is none. Stamps ending in Z or a negative offset do not match.
        /// DateTime.Parse converts a matched stamp to local time, so its date part can differ from
        /// the date written in the text. A match that is not a real calendar date makes Parse
        /// throw.
        /// </summary>
        private DateTime extractDateFromLogMessage(string logLine)
        {
            var time = @"[0-9]{4}-[0-9]{2}-[0-9]{2}[T][0-9]{2}:[0-9]{2}:[0-9]{2}\+([0-9]{2}|[0-9]{2}:[0-9]{2})";
            var date = new DateTime();
            var timeMatch = Regex.Match(logLine, time);

            if (timeMatch.Success)
            {
                date = DateTime.Parse(timeMatch.ToString());
            }

            return date;
        }

        #endregion

        #region config file creator and reader

        /// <summary>
        /// Duration is a number of days back. 0 means today. Other values mean today minus that many
        /// days, and only the date part is compared later. Unparseable text falls back to today.
        /// With no config file, the start is seven days back and that is saved.
        /// </summary>
        private void getDateFromConfigFile()
        {
            try
            {
                if (File.Exists(_configFile))
                {
                    // The stream is not wrapped in using because CloseInput is true, so disposing
                    // the XmlReader also closes the file.
                    var configFilestream = new FileStream(_configFile, FileMode.Open, FileAccess.Read);
                    var settings = new XmlReaderSettings();
                    settings.CloseInput = true;

                    using (var reader = XmlReader.Create(configFilestream, settings))
                    {
                        while (reader.Read())
                        {
                            if (reader.IsStartElement())
                            {
                                switch (reader.Name)
                                {
                                    case "DurationSettings":
                                break;

                                    case "CurrentDuration":
                                        // Moves to the Duration element inside CurrentDuration and
                                        // reads its text. xmlFileWriter writes that value with the
                                        // current culture, and TryParse reads it back the same
                                        // way.
                                        reader.ReadToFollowing("Duration");
                                        if (double.TryParse(reader.ReadElementContentAsString(), out double duration))
                                        {
                                            if (duration == 0)
                                            {
                                                startingScanLogDate = DateTime.Today;
                                            }
                                            else
                                            {
                                                startingScanLogDate = DateTime.Today.AddDays(-duration);
                                            }
                                        }
                                else
                                {
                                            startingScanLogDate = DateTime.Today;
                                        }

                                        // Form1_Load detached ValueChanged before calling this, so
                                        // setting the picker here neither saves the setting nor
                                        // triggers a rescan.
                                        dateTimePicker1.Value = startingScanLogDate;
                                break;
                            }
                    }
                }

                        reader.Close();
                    }
                }
                else
                {
                    // With no settings file, seven days back is used and written out, so later
                    // starts read it from the file.
                    startingScanLogDate = DateTime.Today - TimeSpan.FromDays(7);
                    xmlFileWriter(7);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
        }

        #endregion

        #region xmlFileWriter

        /// <summary>
        /// Overwrites the settings file with DurationSettings/CurrentDuration/Duration holding the
        /// day count. Any failure ends the process.
        /// </summary>
        private void xmlFileWriter(double duration)
        {
            try
            {
                Directory.CreateDirectory(_configFolderPath);

                using (XmlWriter writer = System.Xml.XmlWriter.Create(_configFile))
                {
                    writer.WriteStartDocument();

                    writer.WriteStartElement("DurationSettings");

                    writer.WriteStartElement("CurrentDuration");
                    writer.WriteElementString("Duration", duration.ToString());
                    writer.WriteEndElement();

                    writer.WriteEndElement();

                    writer.WriteEndDocument();

                    writer.Dispose();
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
        }

        #endregion

        #region create zip package

        /// <summary>
        /// Builds the archive from the entries the grid marked selected. Files with startOffset 0,
        /// or smaller than 2097152 bytes, go in whole. Larger files that start partway through are
        /// first copied from startOffset into a temporary file. Temporary copies are deleted once
        /// the archive is written. Errors show a message and leave the program running.
        /// </summary>
        private void createZipPackage(string path, logFileInfoBundle logfileinfo)
        {
            try
            {
                var userSelectedFiles = logfileinfo.logFileInfoList.Where(o => o.isSelected == true);

                ProgressBarForm progressForm = new ProgressBarForm();
                progressForm.StartPosition = FormStartPosition.CenterScreen;
                progressForm.Text = "Processing...";
                progressForm.Show();

                var zipFileInfo = new List<zipFileInformation>();

                foreach (logFileInformation list in userSelectedFiles)
                {
                    // The size recorded for a whole file is still its updatedFileSize, so it
                    // weights only the progress bar, not the bytes stored.
                    if (list.startOffset == 0 || list.logFileSize < 2 * (1024 * 1024))
                    {
                        zipFileInfo.Add(new zipFileInformation { fileFullPath = list.logFileFullPath, fileSize = list.updatedFileSize, fileType = typeOfFile.ORIGINAL });
                    }
                    else
                    {
                        writingNewFileToTempFolder(list.logFileName, list.logFileFullPath, list.startOffset, list.updatedFileSize, zipFileInfo);
                    }
                }

                // ZipArchiveMode.Create opens the path as a new file and fails if it exists, so an
                // existing file chosen in the save dialog is removed first.
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }

                ZipArchive newFile = ZipFile.Open(path, ZipArchiveMode.Create);

                double totalFileSize = logfileinfo.logFileInfoList.Where(f => f.isSelected == true).Sum(o => o.updatedFileSize);

                int processProgressBarValue = 0;

                long progressValue = 0;

                foreach (zipFileInformation file in zipFileInfo)
                {
                    // Entries are named by file name only, so trimmed copies appear in the archive
                    // with their "Partial - " prefix.
                    newFile.CreateEntryFromFile(file.fileFullPath, Path.GetFileName(file.fileFullPath), CompressionLevel.Optimal);

                    progressValue = (long)(((float)file.fileSize / totalFileSize) * 100);

                    processProgressBarValue = processProgressBarValue + (int)progressValue;

                    if (processProgressBarValue > 100)
                    {
                        processProgressBarValue = 100;
                    }

                    progressForm.updateProgressBar(processProgressBarValue);
                }

                newFile.Dispose();

                // Runs after the archive is disposed, so the temporary files are no longer being
                // read. Only entries marked TEMPORARY are deleted; the original logs are never
                // touched.
                foreach (zipFileInformation file in zipFileInfo)
                {
                    if (System.IO.File.Exists(file.fileFullPath) && file.fileType.ToString() == "TEMPORARY")
                    {
                        System.IO.File.Delete(file.fileFullPath);
                    }
                }

                progressForm.Close();
                progressForm.Dispose();

                MessageBox.Show("Package successfully created.", "Log Collector", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region write new log file to temp folder

        /// <summary>
        /// Copies the source from offset to its end into "Partial - name" in the temp folder,
        /// reading and writing line by line. ReadLine strips LF or CRLF and WriteLine writes
        /// Environment.NewLine, so the copy's line endings are normalised and a final line without
        /// a newline gains one. The recorded size is the passed updatedFileSize, not the copy's
        /// length. Any failure ends the process.
        /// </summary>
        private void writingNewFileToTempFolder(string fileName, string fileFullPath, double offset, double fileSize, List<zipFileInformation> zipFileInfoList)
        {
            try
            {
                string fullPath = Path.GetTempPath() + @"Partial - " + fileName;

                // The share flags let other processes keep writing to or deleting the log while it
                // is copied.
                using (FileStream fs = new FileStream(fileFullPath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete))
                {
                    fs.Seek((long)offset, SeekOrigin.Begin);

                    StreamReader sr = new StreamReader(fs);
                    sr.DiscardBufferedData();

                    using (StreamWriter sw = new StreamWriter(fullPath))
                    {
                        while (!sr.EndOfStream)
                        {
                            sw.WriteLine(sr.ReadLine());
                        }

                        sr.Dispose();
                        sr.Close();

                        sw.Dispose();
                        sw.Close();
                    }
                }

                zipFileInfoList.Add(new zipFileInformation { fileFullPath = fullPath, fileSize = fileSize, fileType = typeOfFile.TEMPORARY });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
        }

        #endregion


        #region convert Bytes to string
        /// <summary>
        /// Picks the largest 1024-based unit not above the value: 1536 gives floor(log1024 1536) =
        /// 1, so the result is "1.5 KByte". Zero is handled first because Math.Log(0) is negative
        /// infinity. Even ulong.MaxValue gives place 6, so the suffix index stays in range.
        /// </summary>
        public static string BytesToString(ulong bytes)
        {
            string[] Suffix = { "Byte", "KByte", "MByte", "GByte", "TByte", "PByte", "EByte" };

            if (bytes == 0)
            {
                return "0 Byte";
            }

            var place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));

            return Math.Round((bytes / Math.Pow(1024, place)), 2) + " " + Suffix[place];
        }
        #endregion

        #region Form1 Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for a fixed-size, read-only grid with a picker and labels. It wires the
        /// button, grid and picker events. The designer's SelectionChanged handler only toggles the
        /// button; the size update is the separate closure that fillDataTable attaches.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.startCompBtn = new System.Windows.Forms.Button();
            this.logFileInfoDisplayTable = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.logFileInfoDisplayTable)).BeginInit();
            this.SuspendLayout();
            // 
            // startCompBtn
            // 
            this.startCompBtn.Location = new System.Drawing.Point(588, 442);
            this.startCompBtn.Name = "startCompBtn";
            this.startCompBtn.Size = new System.Drawing.Size(148, 34);
            this.startCompBtn.TabIndex = 2;
            this.startCompBtn.Text = "Create Package";
            this.startCompBtn.UseVisualStyleBackColor = true;
            this.startCompBtn.Click += new System.EventHandler(this.startCompBtn_Click);
            // 
            // logFileInfoDisplayTable
            // 
            this.logFileInfoDisplayTable.AllowUserToAddRows = false;
            this.logFileInfoDisplayTable.AllowUserToDeleteRows = false;
            this.logFileInfoDisplayTable.AllowUserToResizeRows = false;
            this.logFileInfoDisplayTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.logFileInfoDisplayTable.Location = new System.Drawing.Point(13, 45);
            this.logFileInfoDisplayTable.Name = "logFileInfoDisplayTable";
            this.logFileInfoDisplayTable.ReadOnly = true;
            this.logFileInfoDisplayTable.Size = new System.Drawing.Size(723, 385);
            this.logFileInfoDisplayTable.TabIndex = 3;
            this.logFileInfoDisplayTable.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.logFileInfoDisplayTable_CellDoubleClick);
            this.logFileInfoDisplayTable.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.logFileInfoDisplayTable_DataBindingComplete);
            this.logFileInfoDisplayTable.SelectionChanged += new System.EventHandler(this.logFileInfoDisplayTable_SelectionChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 466);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 5;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(536, 12);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker1.TabIndex = 6;
            this.dateTimePicker1.CloseUp += new System.EventHandler(this.dateTimePicker1_CloseUp);
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            this.dateTimePicker1.DropDown += new System.EventHandler(this.dateTimePicker1_DropDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 443);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(343, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(183, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "Show logs modified since:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(13, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(268, 20);
            this.label4.TabIndex = 9;
            this.label4.Text = "Select log files and click Create Package.";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 488);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.logFileInfoDisplayTable);
            this.Controls.Add(this.startCompBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Zentrix Log File Compression Tool";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logFileInfoDisplayTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Form Events

        #region startCompBtn_Click

        /// <summary>
        /// Passes the current bundle, whose isSelected flags reflect the grid through getIndex. A
        /// cancelled dialog creates nothing.
        /// </summary>
        private void startCompBtn_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = "Please enter name of package...";
            // With AddExtension set and the zip filter, a name typed without an extension gets
            // ".zip" added.
            saveFileDialog1.FileName = "Zentrix_Logs";
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.Filter = "Zip Files|*.zip";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string outputZipPath = saveFileDialog1.FileName;

                createZipPackage(outputZipPath, logfileinfo);
            }
        }

        #endregion

        #region Form1_Load

        /// <summary>
        /// Order matters here. ValueChanged is detached while the settings file sets the picker, so
        /// loading the date does not save it or start the timer. It is reattached before the final
        /// Value assignment, which raises the event only when the value actually changes, for
        /// example on a first run without a settings file. The scan runs last, once
        /// startingScanLogDate is known.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            dateTimePicker1.ValueChanged -= new System.EventHandler(this.dateTimePicker1_ValueChanged);
            getDateFromConfigFile();
            dateTimePicker1.MaxDate = DateTime.Today + TimeSpan.FromDays(1);
            dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            dateTimePicker1.Value = startingScanLogDate;

            extractLogFileInfoFromDirectory();
        }

        #endregion

        #region getIndex

        /// <summary>
        /// Copies each grid row's selection onto the list entry with the same file name, then
        /// redraws the size labels with the same divider rule as fillDataTable. Entries hidden by
        /// the date filter have no row, so they keep the false set during the scan. Every grid row
        /// comes from the list, so the lookup always finds an entry.
        /// </summary>
        private void getIndex(logFileInfoBundle logfileinfo, object sender, EventArgs e)
        {
            foreach (DataGridViewRow filerow in logFileInfoDisplayTable.Rows)
            {
                object filename = filerow.Cells[0].Value;

                if (filerow.Selected == true)
                {
                    logfileinfo.logFileInfoList.Where(f => f.logFileName == filename.ToString()).FirstOrDefault().isSelected = true;
                }
                else
                {
                    logfileinfo.logFileInfoList.Where(f => f.logFileName == filename.ToString()).FirstOrDefault().isSelected = false;
                }
            }

            double filesize = 0;

            filesize = logfileinfo.logFileInfoList.Where(f => f.isSelected == true).Sum(o => o.updatedFileSize);

            int divider = 0;
            if (filesize < 10485760)
            {
                divider = 10;
            }
            else
            {
                divider = 15;
            }

            if (filesize != 0)
            {
                label1.Text = BytesToString((ulong)filesize) + " (estimated compressed size: " + BytesToString((ulong)(filesize / divider)) + ")";
                // The total counts grid rows, which are the date-filtered files, not every file in
                // the folder.
                label2.Text = logFileInfoDisplayTable.SelectedRows.Count.ToString() + " of " + logFileInfoDisplayTable.Rows.Count.ToString() + " items selected";
            }

            else
            {
                label1.Text = "";
                label2.Text = "";
            }
        }

        #endregion

        #region logFileInfoDisplayTable_DataBindingComplete

        /// <summary>
        /// Binding selects the first row by default. This clears it, and fillDataTable then selects
        /// every row itself.
        /// </summary>
        private void logFileInfoDisplayTable_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (logFileInfoDisplayTable.Rows.Count > 0)
            {
                logFileInfoDisplayTable.Rows[0].Selected = false;
            }
        }

        #endregion

        #region logFileInfoDisplayTable_SelectionChanged

        /// <summary>
        /// The button is usable only while at least one row is selected.
        /// </summary>
        private void logFileInfoDisplayTable_SelectionChanged(object sender, EventArgs e)
        {
            if (logFileInfoDisplayTable.SelectedRows.Count > 0)
            {
                startCompBtn.Enabled = true;
            }
            else
            {
                startCompBtn.Enabled = false;
            }
        }

        #endregion

        #region dateTimePicker1_DropDown

        /// <summary>
        /// Clicks inside the open calendar change Value. Detaching stops each change from arming
        /// the timer; CloseUp does the save and rescan once, then reattaches the handler.
        /// </summary>
        private void dateTimePicker1_DropDown(object sender, EventArgs e)
        {
            dateTimePicker1.ValueChanged -= new System.EventHandler(this.dateTimePicker1_ValueChanged);
        }

        #endregion

        #region dateTimePicker1_CloseUp

        private void dateTimePicker1_CloseUp(object sender, EventArgs e)
        {
            _delayTimerDatePicker_Elapsed(sender, e);
            dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
        }

        #endregion

        #region dateTimePicker1_ValueChanged

        /// <summary>
        /// Typed edits to the picker re-arm the one-second timer, so the save and rescan in
        /// _delayTimerDatePicker_Elapsed run on its Tick rather than on every keystroke.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            datePickerTimer.Enabled = true;
            datePickerTimer.Dispose();
            datePickerTimer.Stop();
            datePickerTimer.Start();
            datePickerTimer.Interval = 1000;
            datePickerTimer.Tick += _delayTimerDatePicker_Elapsed;
        }

        #endregion

        #region _delayTimerDatePicker_Elapsed

        /// <summary>
        /// Saves the whole days between today and the picked date. For example, a date three days
        /// back saves 3, and the next start computes today minus 3 days. Tomorrow, the MaxDate, saves
        /// -1. Then it rescans and stops the timer.
        /// </summary>
        private void _delayTimerDatePicker_Elapsed(object sender, EventArgs myEventArgs)
        {
            double value = 0;
            startingScanLogDate = dateTimePicker1.Value.Date;
            value = (DateTime.Now.Date - startingScanLogDate.Date).TotalDays;
            xmlFileWriter(value);
            extractLogFileInfoFromDirectory();

            // Disarms the timer and removes one Tick subscription once the save and rescan are
            // done.
            datePickerTimer.Enabled = false;
            datePickerTimer.Stop();
            datePickerTimer.Tick -= _delayTimerDatePicker_Elapsed;
        }

        #endregion

        #region logFileInfoDisplayTable_CellDoubleClick

        /// <summary>
        /// Opens the double-clicked log in a viewer program from the same folder as this
        /// executable. The file path is passed in quotes so paths with spaces stay one argument.
        /// Double-clicks on the header row are ignored, which also keeps e.RowIndex from being -1.
        /// Any name containing ".zip" is skipped. Disposing the Process object releases only the
        /// handle, so the viewer keeps running.
        /// </summary>
        private void logFileInfoDisplayTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            var dataGridView = sender as DataGridView;
            if (dataGridView != null)
            {
                Point clientPoint = dataGridView.PointToClient(Control.MousePosition);
                if (dataGridView.HitTest(clientPoint.X, clientPoint.Y).Type != DataGridViewHitTestType.ColumnHeader)
                {
                    object fileName = logFileInfoDisplayTable.Rows[e.RowIndex].Cells[0].Value;
                    string fileName2 = fileName.ToString();
                    if (fileName2.Contains(".zip")) return;
                    string pathToOpenLogFile = Path.Combine(_logFolderPath, fileName2);
                    string logViewer = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"PelrobexLogView.exe");
                    using (var Process = new Process())
                    {
                        Process.StartInfo.FileName = logViewer;
                        Process.StartInfo.Arguments = "\"" + pathToOpenLogFile + "\"";
                        Process.Start();
                    }
                }
            }
        }

        #endregion

        #endregion
    }

}
