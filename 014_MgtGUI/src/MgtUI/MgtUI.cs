/*
 * Shows the servers watched by a background service and the storage vaults of one selected server,
 * and sends every user change to that service through the client _mgtCore. Two timers drive the
 * display: timer2 calls UpdateView every 4 seconds, which fetches the service's display list and
 * rebuilds both grids, and timer1 shows every second which server is being queried and warns once
 * when a query runs too long. Clicks in the grids, toolbar and menus call the service, then
 * rebuild the view. _selectedServerIndex ties the grids together: server rows follow the service
 * list's order, so a row index is also a list index, while vault rows are matched by their hidden
 * ID. Window layout lives as strings in _guiAppSettings, kept current by resize, move and splitter
 * events, read from an XML file in Load and written on closing and after each report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using MgtGUI.Properties;
using System.Reflection;
using MgtGUI;
using Microsoft.Win32;
using MgtGUI.ServiceReference1;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.ServiceModel;

namespace MgtUI
{
    public partial class MgtUI : Form
    {
        //Configuration properties
        private MgtCoreClient _mgtCore;
        /// <summary>
        /// Holds the window layout as text: bounds, maximized and collapse flags, one splitter
        /// distance per orientation, the orientation and the last report folder. Event handlers
        /// update it while the form runs; LoadGUIAppSetings fills it from the XML file and
        /// SaveGUIAppSettings writes it back.
        /// </summary>
        private GUIAppSettings _guiAppSettings;
        /// <summary>
        /// Index of the selected server. It serves both as row index in the server grid and as
        /// index into the service's display list, which holds because DisplayDgViewAllServers adds
        /// rows in that list's order. Starts at 0 and is set back to 0 when a server is removed.
        /// </summary>
        private int _selectedServerIndex;

        //GUI state 
        private Orientation _currentOrientation;
        /// <summary>
        /// The placeholder is written into the box as real text, so every add path compares the box
        /// text against it, ignoring case, to keep it from being added as a server name.
        /// </summary>
        private string _watermarkText = "Enter server name";
        /// <summary>
        /// The hide/show button's text doubles as its state: hideVaultsToolStripButton_Click
        /// compares the current text with the hide string to decide whether to collapse or expand
        /// the vault panel, so the two strings must stay different.
        /// </summary>
        private string _showVaultsString = "Show Storage Vaults";
        private string _hideVaultsString = "Hide Storage Vaults";
        /// <summary>
        /// First visible row of the server grid, recorded on vertical scrolling and reapplied by
        /// UpdateView after each rebuild, so that the 4-second refresh does not jump back to the
        /// top.
        /// </summary>
        private int _dgvServersScrollPosition;
        /// <summary>
        /// Same for the vault grid; set back to 0 when another server is selected, because the old
        /// position belongs to a different vault list.
        /// </summary>
        private int _dgvVaultsScrollPosition;

        //Service query properties
        private int _serverQueryTimeOut = 300000;
        /// <summary>
        /// Set once a timeout message has been shown, so one stuck query yields a single message
        /// rather than one per second; timer1_Tick clears it when the query ends or is back within
        /// the limit.
        /// </summary>
        private bool _lastTimeoutErrorReported;

        //Report generation settings
        private DataGridViewCellEventArgs mouseLocation;

        public MgtUI()
        {
            // Created first: the layout's scaling in InitializeComponent can already raise Resize
            // and Move, whose handlers record the bounds in it.
            _guiAppSettings = new GUIAppSettings();
            InitializeComponent();
            // Mono sizes the server box by its text (it would be 1 px wide), raises no Click for it
            // and shows no column's menu in a DataGridView: the box keeps the designer's width,
            // entering it clears the watermark as a click does, and a right-click shows the
            // column's menu.
            toolStripTextBox1.TextBox.MinimumSize = new Size(300, 0);
            toolStripTextBox1.Enter += toolStripTextBox1_Click;
            // A negative column index, as for the row header, clears the grid's menu, and only the
            // monitoring column is given a menu by SetToolStripMenuItemForMonitoringColumn, so
            // only that column opens a popup.
            dataGridViewVaults.CellMouseDown += (sender, e) =>
            {
                if (e.Button == MouseButtons.Right)
                    dataGridViewVaults.ContextMenuStrip = e.ColumnIndex >= 0 ? dataGridViewVaults.Columns[e.ColumnIndex].ContextMenuStrip : null;
            };
            // The client is built from the endpoint configuration of this name, so the
            // application's configuration must define it. Nothing earlier in the constructor uses
            // the service; the first calls come from MgtUI_Load.
            _mgtCore = new MgtCoreClient("NetNamedPipeBinding_IMgtCore");
        }

        /// <summary>
        /// Walks the XML nodes; for each known start element it steps once to the following node
        /// and takes that node's value, trimmed. The root and unknown elements are skipped. Fields
        /// absent from the file keep their current value, and a missing file leaves all of them
        /// unchanged. A read error is shown in a message box and the values read up to that point
        /// stay in place.
        /// </summary>
        private void LoadGUIAppSetings()
        {
            try
            {
                if (File.Exists(_guiSettingsConfigFile))
                {
                    using (XmlReader reader = XmlReader.Create(_guiSettingsConfigFile))
                    {
                        while (reader.Read())
                        {
                            if (reader.IsStartElement())
                            {
                                switch (reader.Name)
                                {
                                    case "Settings":
                                        break;
                                    case "position":
                                        // The extra Read moves from the start tag onto its text
                                        // node, whose Value is the content; for
                                        // <maximized>True</maximized> the field becomes "True".
                                        if (reader.Read())
                                        {
                                            _guiAppSettings.Position = reader.Value.Trim();
                                        }
                                        break;
                                    case "maximized":
                                        if (reader.Read())
                                        {
                                            _guiAppSettings.Maximized = reader.Value.Trim();
                                        }
                                        break;
                                    case "collapseState":
                                        if (reader.Read())
                                        {
                                            _guiAppSettings.CollapseState = reader.Value.Trim();
                                        }
                                        break;
                                    case "horizontalSplitterDistance":
                                        if (reader.Read())
                                        {
                                            _guiAppSettings.HorizontalSplitterDistance = reader.Value.Trim();
                                        }
                                        break;
                                    case "verticalSplitterDistance":
                                        if (reader.Read())
                                        {
                                            _guiAppSettings.VerticalSplitterDistance = reader.Value.Trim();
                                        }
                                        break;
                                    case "orientation":
                                        if (reader.Read())
                                        {
                                            _guiAppSettings.Orientation = reader.Value.Trim();
                                        }
                                        break;
                                    case "lastReportPath":
                                        if (reader.Read())
                                        {
                                            _guiAppSettings.LastReportPath = reader.Value.Trim();
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Overwrites the file with all seven fields as child elements of Settings, under the names
        /// LoadGUIAppSetings reads, then reads the file back so the in-memory values match what the
        /// next start will see, for example trimmed. It needs the configuration folder that
        /// MgtUI_Load creates; errors end in a message box.
        /// </summary>
        private void SaveGUIAppSettings()
        {
            try
            {
                using (XmlWriter writer = XmlWriter.Create(_guiSettingsConfigFile))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("Settings");
                    writer.WriteElementString("position", _guiAppSettings.Position);
                    writer.WriteElementString("maximized", _guiAppSettings.Maximized);
                    writer.WriteElementString("collapseState", _guiAppSettings.CollapseState);
                    writer.WriteElementString("horizontalSplitterDistance", _guiAppSettings.HorizontalSplitterDistance);
                    writer.WriteElementString("verticalSplitterDistance", _guiAppSettings.VerticalSplitterDistance);
                    writer.WriteElementString("orientation", _guiAppSettings.Orientation);
                    writer.WriteElementString("lastReportPath", _guiAppSettings.LastReportPath);
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }

                LoadGUIAppSetings();
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the placeholder only when the box is empty and unfocused, so text being typed is
        /// never replaced. Many handlers call it before their own work, restoring the placeholder
        /// once the box has lost focus. Italic gray marks the text as a placeholder;
        /// toolStripTextBox1_Click undoes font and color.
        /// </summary>
        private void SetServerNameWatermark()
        {
            if (string.IsNullOrEmpty(toolStripTextBox1.Text) && !toolStripTextBox1.Focused)
            {
                toolStripTextBox1.Text = _watermarkText;
                Font newFont = new Font(new FontFamily("Segoe UI"), 9, FontStyle.Italic);
                toolStripTextBox1.Font = newFont;
                toolStripTextBox1.ForeColor = Color.Gray;
            }
        }

        private String GetAssemblyInfo()
        {
            String version = String.Empty;
            
            try
            {
                version = Assembly.GetEntryAssembly().GetName().Version.ToString();
                version = version.Substring(0, version.LastIndexOf('.'));
                String servicePackString = (String)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\PoINT\PoINT Storage Manager", "ServicePack", null);

                if (!String.IsNullOrEmpty(servicePackString))
                {
                    version += (" (" + servicePackString + ")");
                }
            }
            catch (Exception)
            {

            }

            return version;
        }

        /// <summary>
        /// Opens the compiled help file from the program's startup folder at a fixed topic ID. The
        /// Help menu item and the form's HelpRequested event (F1) both come here; errors end in a
        /// message box.
        /// </summary>
        private void ShowHelp()
        {
            try
            {
                Help.ShowHelp(this, Path.Combine(Application.StartupPath, "PoINT Storage Manager.chm"), HelpNavigator.TopicId, "20000");
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region EventHandling

        /// <summary>
        /// Starts both timers, sets the placeholder and build label, makes sure the configuration
        /// folder exists, loads the layout settings, applies orientation, splitter distance, bounds
        /// and collapse state, then fills the grids. All steps share one try block, so an exception
        /// skips the rest and only shows a message. The timers are already running by then, so the
        /// periodic refresh still takes place.
        /// </summary>
        private void MgtUI_Load(object sender, EventArgs e)
        {
            try
            {
                StartTimers();
                SetServerNameWatermark();

                String version = GetAssemblyInfo();

                if (!String.IsNullOrEmpty(version))
                {
                    // The designer text "Build" gets the version appended, e.g. "Build 2.1.4";
                    // without a version the label is emptied.
                    toolStripStatusLabel2.Text += (" " + version);
                }
                else
                {
                    toolStripStatusLabel2.Text = String.Empty;
                }

                // Create the configuration folder if it does not exist yet.
                Directory.CreateDirectory(_configFilesPath);

                //load GUI settings from config file
                LoadGUIAppSetings();

                //set orietation based on last startup
                if (_guiAppSettings.Orientation == Orientation.Vertical.ToString())
                {
                    // Reached only when the stored orientation is exactly the text of
                    // Orientation.Vertical; the switch button then shows the icon for switching
                    // back.
                    switchViewToolStripButton.Image = Resources.switch_h;
                    splitContainer1.Orientation = Orientation.Vertical;
                    _currentOrientation = Orientation.Vertical;
                }
                else
                {
                    // Any other or missing value falls back to horizontal, and that choice is
                    // written into the settings so they are complete when saved on closing.
                    _guiAppSettings.Orientation = Orientation.Horizontal.ToString();                    
                    _currentOrientation = Orientation.Horizontal;
                    switchViewToolStripButton.Image = Resources.switch_v;
                    splitContainer1.Orientation = Orientation.Horizontal;
                }

                //restore split dsitances
                if (string.IsNullOrEmpty(_guiAppSettings.HorizontalSplitterDistance))
                {
                    // Defaults for distances never stored: half the container's height for the
                    // horizontal split, e.g. 537 / 2 = 268 with the designer size, and half its
                    // width for the vertical split. Both are filled whatever the current
                    // orientation, so a later switch always finds a value.
                    _guiAppSettings.HorizontalSplitterDistance = (splitContainer1.Height / 2).ToString();
                }

                if (string.IsNullOrEmpty(_guiAppSettings.VerticalSplitterDistance))
                {
                    _guiAppSettings.VerticalSplitterDistance = (splitContainer1.Bounds.Width / 2).ToString();
                }

                // Converts between Rectangle and the text kept in Position; Resize, Move and
                // FormClosing write that text with the same converter type, so it converts back.
                RectangleConverter converter = new RectangleConverter();
                //restore size
                if (!string.IsNullOrEmpty(_guiAppSettings.Position))
                {
                    //restore size from when in Collapse mode
                    if (Convert.ToBoolean(_guiAppSettings.CollapseState))
                    {
                        // Collapsed mode restores only the bounds, unless the window was maximized
                        // (handled further down), hides the vault panel and sets the button to
                        // offer showing it; no splitter distance is applied while collapsed.
                        // Convert.ToBoolean gives false for a null string.
                        if (!Convert.ToBoolean(_guiAppSettings.Maximized))
                        {
                            Bounds = (Rectangle)(converter.ConvertFromString(_guiAppSettings.Position));
                        }

                        splitContainer1.Panel2Collapsed = true;
                        SwitchVaultsButton(VaultsVisibilityStatus.Show);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_guiAppSettings.Position))
                        {
                            if (!Convert.ToBoolean(_guiAppSettings.Maximized))
                            {
                                Bounds = (Rectangle)(converter.ConvertFromString(_guiAppSettings.Position));
                            }
                        }

                        // Expanded mode shows the vault panel, sets the button to offer hiding it
                        // and applies the stored distance of the current orientation. That step
                        // has its own try, so an unusable value only shows a message and Load goes
                        // on.
                        splitContainer1.Panel2Collapsed = false;
                        SwitchVaultsButton(VaultsVisibilityStatus.Hide);

                        try
                        {
                            if (_guiAppSettings.Orientation == Orientation.Horizontal.ToString())
                            {
                                if (!string.IsNullOrEmpty(_guiAppSettings.HorizontalSplitterDistance))
                                {
                                    splitContainer1.SplitterDistance = Convert.ToInt32(_guiAppSettings.HorizontalSplitterDistance);
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(_guiAppSettings.VerticalSplitterDistance))
                                {
                                    splitContainer1.SplitterDistance = Convert.ToInt32(_guiAppSettings.VerticalSplitterDistance);
                                }
                            }
                        }
                        catch (FaultException ex)
                        {
                            MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                // The stored normal bounds are applied before the state is set to Maximized, so
                // un-maximizing returns to them. Position is only written in the Normal state, so
                // it still holds those bounds.
                if (Convert.ToBoolean(_guiAppSettings.Maximized))
                {
                    Bounds = (Rectangle)(converter.ConvertFromString(_guiAppSettings.Position));
                    WindowState = FormWindowState.Maximized;
                }

                // First fill of both grids; from here timer2 repeats this every 4 seconds.
                UpdateView();

                // Sorts vaults by name (column 2) ascending. DisplayDgViewVaultsForServer
                // reapplies the grid's sorted column after every rebuild, so this stays the order
                // until the user sorts by another column.
                dataGridViewVaults.Sort(dataGridViewVaults.Columns[2], ListSortDirection.Ascending);
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves layout and settings, then offers to remove the background service when no server
        /// is left in the list. The service settings are fetched and sent back; the GUI settings
        /// are updated from the window and written to the XML file. Any exception ends the
        /// application through Application.Exit, and the close is never cancelled.
        /// </summary>
        private void MgtUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Wait cursor while the service calls below run.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                AppSettings appSettings = _mgtCore.GetAppSettings();

                _guiAppSettings.Orientation = _currentOrientation.ToString();

                // When minimized, neither bounds nor splitter are recorded, so the values kept
                // from earlier Resize, Move and SplitterMoved events are the ones saved.
                if (WindowState != FormWindowState.Minimized)
                {
                    RectangleConverter converter = new RectangleConverter();

                    //save splitter position for individual orientation modes
                    if (_currentOrientation == Orientation.Horizontal)
                    {
                        // Each orientation has its own entry, so the vertical distance survives
                        // when the window is closed in horizontal mode and the other way round.
                        _guiAppSettings.HorizontalSplitterDistance = splitContainer1.SplitterDistance.ToString();
                    }
                    else
                    {
                        _guiAppSettings.VerticalSplitterDistance = splitContainer1.SplitterDistance.ToString();
                    }

                    //save current window size depending on vaults list state
                    if (splitContainer1.Panel2Collapsed)
                    {
                        // Stored as bool text ("True" or "False"), which MgtUI_Load reads back
                        // with Convert.ToBoolean. Position is taken only when not maximized, so
                        // maximized bounds never replace the normal ones.
                        _guiAppSettings.CollapseState = (true).ToString();

                        if (WindowState != FormWindowState.Maximized)
                        {
                            _guiAppSettings.Position = converter.ConvertToString(Bounds);
                        }
                    }
                    else
                    {
                        _guiAppSettings.CollapseState = (false).ToString();

                        if (WindowState != FormWindowState.Maximized)
                        {
                            _guiAppSettings.Position = converter.ConvertToString(Bounds);
                        }
                    }
                }

                // Read at the next start to maximize the window after applying the normal bounds.
                if (WindowState == FormWindowState.Maximized)
                {
                    _guiAppSettings.Maximized = (true).ToString();
                }
                else
                {
                    _guiAppSettings.Maximized = (false).ToString();
                }

                // Sends the service settings fetched at the start of this handler back to the
                // settings file path that the service reports.
                _mgtCore.SaveAppSettings(_mgtCore.GetSettingsConfigFilePath(), appSettings, true);
                // Writes the layout XML and reads it back.
                SaveGUIAppSettings();

                List<CyteriaLogicalServerNode> currentDisplayView = new List<CyteriaLogicalServerNode>(_mgtCore.GetDisplayConfiguration());

                // With an empty list the user may remove the background service; the timers stop
                // first so that no tick queries the service while the installer runs with the
                // uninstall argument.
                if (currentDisplayView.Count == 0)
                {
                    if (MessageBox.Show("The list of servers to be monitored is empty. Do you want to remove the background service?", "Contoso Status Monitor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        StopTimers();
                        InstallHelper.ExecuteInstaller("-uninstall", this, null, null);
                    }
                }
            }
            catch (Exception)
            {
                Application.Exit();
            }
        }
      
        /// <summary>
        /// Acts by column: 0 to 4 select the server and show its vaults, 5 starts the management
        /// program for it, 6 starts the log collector on its log share, 7 removes it from
        /// monitoring. Clicks on the header row (index -1) are ignored, and after an action the
        /// view is rebuilt. Errors, including a missing program, end in a message box.
        /// </summary>
        private void dataGridViewServers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1)
                {    
                    RectangleConverter converter = new RectangleConverter();
                    // A fresh copy of the service's list. Selection uses the clicked row index
                    // directly as list index, because rows are added in list order; removal goes
                    // by name through MapServerIndexInDisplayConfigurationList.
                    List<CyteriaLogicalServerNode> currentDisplayView = new List<CyteriaLogicalServerNode>(_mgtCore.GetDisplayConfiguration());
                    int displayConfigIndex = MapServerIndexInDisplayConfigurationList(e.RowIndex, currentDisplayView);

                    // Skips rows the service list no longer holds, for example when it shrank
                    // since the last refresh.
                    if (currentDisplayView.Count > e.RowIndex)
                    {
                        // Also true for column -1, so a click on the row header selects the server
                        // as well.
                        if (e.ColumnIndex < 5)
                        {
                            //selection of ledColumn or servername column will select this row and display vaults tables
                            _selectedServerIndex = e.RowIndex;

                            //resize GUI to appropriate height (in case it was previously collapsed)                                
                            Rectangle formBounds = (Rectangle)(converter.ConvertFromString(_guiAppSettings.Position));
                            // Takes the height from the stored normal bounds in Position, which
                            // Resize and Move keep current and the hide button records before
                            // collapsing the vault panel.
                            Height = formBounds.Height;

                            splitContainer1.Panel2Collapsed = false;
                            SwitchVaultsButton(VaultsVisibilityStatus.Hide);
                            // A new server means a new vault list, so its scroll position starts
                            // at the top.
                            _dgvVaultsScrollPosition = 0;
                        }
                        else if (e.ColumnIndex == 7)
                        {
                            //selection of remove column will remove selected server from monitoring list
                            if (currentDisplayView.Count > displayConfigIndex)
                            {
                                // Removed in the service first, then from the local copy, and the
                                // selection returns to the first server. If the name is not found,
                                // the mapped index equals the count and the check above skips the
                                // removal.
                                _mgtCore.RemoveServer(currentDisplayView[displayConfigIndex]);
                                currentDisplayView.RemoveAt(displayConfigIndex);
                                _selectedServerIndex = 0;
                            }
                        }
                        else if (e.ColumnIndex == 6) 
                        {
                            var logCollectorExePath = Path.Combine(Application.StartupPath, "LogCollector.exe");
                            if (File.Exists(logCollectorExePath))
                            {
                                // Builds a UNC path of the form \\<server>\<share> from the server
                                // name in column 1.
                                var path = @"\\" + dataGridViewServers.Rows[e.RowIndex].Cells[1].Value.ToString() + @"\PoINT_logs";

                                Process logCollector = new Process();

                                // Configure the process using the StartInfo properties.
                                logCollector.StartInfo.FileName = Path.Combine(Application.StartupPath, "LogCollector.exe");
                                // Mono on Unix splits the arguments as a shell does: doubled there,
                                // each backslash of the share reaches the log collector.
                                logCollector.StartInfo.Arguments = Path.DirectorySeparatorChar == '/' ? path.Replace(@"\", @"\\") : path;
                                logCollector.Start();
                            }
                            else
                            {
                                // Caught below and shown in a message box, like every other error
                                // of this handler.
                                throw new Exception("Cannot find " + logCollectorExePath);
                            }
                        }
                        else if (e.ColumnIndex == 5)
                        {
                            // The management program in the startup folder is started with the
                            // server name from column 1 as its only argument.
                            var cyteriaExePath = Path.Combine(Application.StartupPath, "StorageManager.exe");

                            if (File.Exists(cyteriaExePath))
                            {
                                Process cyteriaGui = new Process();

                                // Configure the process using the StartInfo properties.
                                cyteriaGui.StartInfo.FileName = cyteriaExePath;
                                cyteriaGui.StartInfo.Arguments = dataGridViewServers.Rows[e.RowIndex].Cells[1].Value.ToString();
                                cyteriaGui.Start();
                            }
                            else
                            {
                                throw new Exception("Cannot find " + cyteriaExePath);
                            }
                        }

                        // Rebuild so that a new selection, a removal or a changed status is
                        // visible at once.
                        UpdateView();  
                    }
                }
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        
        /// <summary>
        /// Column 7 removes a vault, column 1 toggles its monitoring, other columns only refresh.
        /// The grid may be sorted, so the vault is found by the ID in hidden column 6 and not by
        /// row index. Each action goes through the service and the view is rebuilt afterwards.
        /// </summary>
        private void dataGridViewVaults_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1)
                {
                    List<CyteriaLogicalServerNode> currentDisplayView = new List<CyteriaLogicalServerNode>(_mgtCore.GetDisplayConfiguration());
                    // When no vault has the row's ID, the index equals Vaults.Length and the
                    // length checks below skip the action.
                    int displayConfigIndex = MapVaultIndexInDisplayConfigurationList(e.RowIndex, currentDisplayView);  

                    if (e.ColumnIndex == 7)
                    {
                        //selection of remove column will remove selected vault from monitoring list
                        if (currentDisplayView.Count > _selectedServerIndex && currentDisplayView[_selectedServerIndex].Vaults.Length > displayConfigIndex
                            && currentDisplayView[_selectedServerIndex].Vaults[displayConfigIndex].Status == CyteriaVaultLogicalStatus.NotPresent)
                        {
                            // Only a vault with status NotPresent can be removed, which matches
                            // DisplayDgViewVaultsForServer showing the Remove column only when
                            // such a vault exists.
                            _mgtCore.RemoveVault(currentDisplayView[_selectedServerIndex], currentDisplayView[_selectedServerIndex].Vaults[displayConfigIndex]);

                        }
                    }
                    //checkbox in monitoring column will switch monitoring status
                    else if (e.ColumnIndex == 1)
                    {
                        if (currentDisplayView.Count > _selectedServerIndex && currentDisplayView[_selectedServerIndex].Vaults.Length > displayConfigIndex)
                        {
                            // The new state is derived from the service's current value rather
                            // than from the checkbox: Monitored and NotMonitored swap, any other
                            // state is sent back unchanged, and the next rebuild shows the result.
                            CyteriaVaultMonitoringStatus newStatus = currentDisplayView[_selectedServerIndex].Vaults[displayConfigIndex].MonitoringStatus;

                            switch (newStatus)
                            {
                                case CyteriaVaultMonitoringStatus.NotMonitored:
                                    newStatus = CyteriaVaultMonitoringStatus.Monitored;
                                    break;
                                case CyteriaVaultMonitoringStatus.Monitored:
                                    newStatus = CyteriaVaultMonitoringStatus.NotMonitored;
                                    break;
                            }

                            _mgtCore.SwitchVaultMonitoringStatus(
                                currentDisplayView[_selectedServerIndex],
                                currentDisplayView[_selectedServerIndex].Vaults[displayConfigIndex],
                                newStatus);
                        }
                    }

                    UpdateView();
                }
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds the typed server; with an empty box or the placeholder it opens a computer picker
        /// instead and adds the chosen host. The flag value is handed to the picker as it stands.
        /// An empty result, as when the picker is cancelled, adds nothing.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(toolStripTextBox1.Text.Trim()) && string.Compare(toolStripTextBox1.Text.Trim(), _watermarkText, true) != 0)
                {
                    AddServer(string.Empty);
                }
                else
                {
                    //Set up the BrowseForServer object
                    BrowseForServer browse = new BrowseForServer();
                    uint flags = 0x00001000;
                    string hostName = browse.SelectComputer("Select a computer.", this.Handle, flags);

                    if (!string.IsNullOrEmpty(hostName))
                    {
                        // The host goes into the box because AddServer(string.Empty) takes the
                        // name from there.
                        toolStripTextBox1.Text = hostName;
                        AddServer(string.Empty);
                    }
                }              
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enter in the box adds the typed name; AddServer itself turns away an empty box and the
        /// placeholder.
        /// </summary>
        private void toolStripTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    AddServer(string.Empty);
                }
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the e-mail settings dialog modally with the shared service client; unlike the menu
        /// handler it does not restore the placeholder first.
        /// </summary>
        private void addEMailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                EMailForm eMailForm = new EMailForm(_mgtCore);
                eMailForm.ShowDialog();
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same dialog as eMailSettingsToolStripMenuItem_Click, including the placeholder reset.
        /// </summary>
        private void eMailNotificationToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                SetServerNameWatermark();
                EMailForm eMailForm = new EMailForm(_mgtCore);
                eMailForm.ShowDialog();
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Toggles the split orientation. The switch button then shows the icon of the other
        /// orientation and the hide button the hide arrow for the new direction. The hide-state
        /// arrow is always the right one here, because SwitchVaultsButton disables this button
        /// while the vault panel is collapsed. The new orientation is stored at the end.
        /// </summary>
        private void switchViewToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                SetServerNameWatermark();

                if (_currentOrientation == Orientation.Horizontal)
                {
                    switchViewToolStripButton.Image = Resources.switch_h;
                    hideVaultsToolStripButton.Image = Resources.navigate_left;
                    _currentOrientation = Orientation.Vertical;

                    // The stored distance for the target orientation is read first, as changing
                    // the orientation may move the splitter, and applied after the orientation
                    // has changed, so that it fits. Each orientation keeps its own value.
                    string verticalSplitterDistance = _guiAppSettings.VerticalSplitterDistance;
                    splitContainer1.Orientation = Orientation.Vertical;                   
                    if (!string.IsNullOrEmpty(verticalSplitterDistance))
                    {
                        splitContainer1.SplitterDistance = Convert.ToInt32(verticalSplitterDistance); 
                    }
                }
                else
                {
                    switchViewToolStripButton.Image = Resources.switch_v;
                    hideVaultsToolStripButton.Image = Resources.navigate_up;
                    _currentOrientation = Orientation.Horizontal;
                    
                    string horizontalSplitterDistance = _guiAppSettings.HorizontalSplitterDistance;
                    splitContainer1.Orientation = Orientation.Horizontal;                    
                    if (!string.IsNullOrEmpty(horizontalSplitterDistance))
                    {
                        splitContainer1.SplitterDistance = Convert.ToInt32(horizontalSplitterDistance);
                    }
                }

                _guiAppSettings.Orientation = _currentOrientation.ToString();
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes only the entry of the current orientation, so each orientation gets its own
        /// position back on switching and at start.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            try
            {
                //save splitter position for individual orientation modes
                if (_currentOrientation == Orientation.Horizontal)
                {
                    _guiAppSettings.HorizontalSplitterDistance = splitContainer1.SplitterDistance.ToString();
                }
                else
                {
                    _guiAppSettings.VerticalSplitterDistance = splitContainer1.SplitterDistance.ToString();
                }
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Records Position only in the Normal state, so minimizing or maximizing never replaces
        /// the normal bounds that Load, FormClosing and the server click reuse. It can already run
        /// inside InitializeComponent, before Load.
        /// </summary>
        private void MgtUI_Resize(object sender, EventArgs e)
        {
            try
            {
                if (WindowState == FormWindowState.Normal)
                {
                    RectangleConverter converter = new RectangleConverter();
                    _guiAppSettings.Position = converter.ConvertToString(Bounds);
                }
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same rule as MgtUI_Resize, for moves of the window.
        /// </summary>
        private void MgtUI_Move(object sender, EventArgs e)
        {
            try
            {
                if (WindowState == FormWindowState.Normal)
                {
                    RectangleConverter converter = new RectangleConverter();
                    _guiAppSettings.Position = converter.ConvertToString(Bounds);
                }
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The button text tells the state: while it reads the hide text the bounds are stored and
        /// the vault panel collapsed, otherwise the panel is shown again. The sender check limits
        /// it to clicks on this button.
        /// </summary>
        private void hideVaultsToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                SetServerNameWatermark();

                if (sender == hideVaultsToolStripButton)
                {
                    RectangleConverter converter = new RectangleConverter();
                    if (hideVaultsToolStripButton.Text == _hideVaultsString)
                    {
                        SwitchVaultsButton(VaultsVisibilityStatus.Show);
                        _guiAppSettings.Position = converter.ConvertToString(Bounds);
                        splitContainer1.Panel2Collapsed = true;
                    }
                    else
                    {
                        SwitchVaultsButton(VaultsVisibilityStatus.Hide);
                        splitContainer1.Panel2Collapsed = false;                       
                    }
                }
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only vertical scrolling updates the stored first row; horizontal scrolling is ignored.
        /// </summary>
        private void dataGridViewServers_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
                {
                    _dgvServersScrollPosition = dataGridViewServers.FirstDisplayedScrollingRowIndex;
                }
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same as for the server grid; the value is reapplied by UpdateView.
        /// </summary>
        private void dataGridViewVaults_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
                {
                    _dgvVaultsScrollPosition = dataGridViewVaults.FirstDisplayedScrollingRowIndex;
                }
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Show means the vault panel is collapsed and the button offers to show it, with an arrow
        /// pointing down for the horizontal split or right for the vertical one; Hide means the
        /// panel is visible, with arrows up or left. The switch-view button is disabled while
        /// collapsed and enabled again when the panel is shown.
        /// </summary>
        private void SwitchVaultsButton (VaultsVisibilityStatus switchStatus)
        {

            if (switchStatus == VaultsVisibilityStatus.Show)
            {
                hideVaultsToolStripButton.Text = _showVaultsString;
                
                if (_currentOrientation == Orientation.Horizontal)
                {
                    hideVaultsToolStripButton.Image = MgtGUI.Properties.Resources.navigate_down;                    
                }
                else
                {
                    hideVaultsToolStripButton.Image = MgtGUI.Properties.Resources.navigate_right;
                }

                switchViewToolStripButton.Enabled = false;
            }
            else
            {
                hideVaultsToolStripButton.Text = _hideVaultsString;

                if (_currentOrientation == Orientation.Horizontal)
                {
                    hideVaultsToolStripButton.Image = MgtGUI.Properties.Resources.navigate_up;
                }
                else
                {
                    hideVaultsToolStripButton.Image = MgtGUI.Properties.Resources.navigate_left;
                }

                switchViewToolStripButton.Enabled = true;
            }
        }

        #endregion

        #region DisplayHandling

        /// <summary>
        /// Active gives green, Error red, NotPresent red only when the vault is monitored and gray
        /// otherwise, any other status gray. Each call returns a new Bitmap copy of the resource,
        /// one per grid cell.
        /// </summary>
        private Image GetVaultLedImage (CyteriaLogicalVault actualVault)
        {
            Image imageToAssign = new Bitmap(Resources.grayled);
           
            if (actualVault.Status == CyteriaVaultLogicalStatus.Active)
            {
                imageToAssign = new Bitmap(Resources.greenled);
            }
            else if (actualVault.Status == CyteriaVaultLogicalStatus.Error)
            {
                imageToAssign = new Bitmap(Resources.redled);
            }
            else if (actualVault.Status == CyteriaVaultLogicalStatus.NotPresent)
            {
                if (actualVault.MonitoringStatus == CyteriaVaultMonitoringStatus.Monitored)
                {
                    imageToAssign = new Bitmap(Resources.redled);
                }
            }
            else
            {
                imageToAssign = new Bitmap(Resources.grayled);
            }

            return imageToAssign;
        }

        /// <summary>
        /// NoError gives green, Error red, every other status gray; each call returns a new Bitmap
        /// copy.
        /// </summary>
        private Image GetServerLedImage(CyteriaServerStatus actualStatus)
        {
            Image imageToAssign = new Bitmap(Resources.grayled);

            if (actualStatus == CyteriaServerStatus.NoError)
            {
                imageToAssign = new Bitmap(Resources.greenled);
            }
            else if (actualStatus == CyteriaServerStatus.Error)
            {
                imageToAssign = new Bitmap(Resources.redled);
            }
            else
            {
                imageToAssign = new Bitmap(Resources.grayled);
            }

            return imageToAssign;
        }

        /// <summary>
        /// Detaches any data source so that the unbound rows can be cleared and added again.
        /// </summary>
        private void ResetServersDgView()
        {
            dataGridViewServers.DataSource = null;
            dataGridViewServers.Rows.Clear();
        }

        /// <summary>
        /// Same for the vault grid; also used when no server is selected.
        /// </summary>
        private void ResetVaultsDgView()
        {
            dataGridViewVaults.DataSource = null;
            dataGridViewVaults.Rows.Clear();
        }

       
        /// <summary>
        /// Rebuilds from the service's current list: all servers, then the vaults of the selected
        /// server, or an empty vault grid when the index is beyond the list, e.g. after the last
        /// server was removed. It then makes the selected row current and reapplies the stored
        /// scroll rows. Called after user actions and by timer2 every 4 seconds, where a failure
        /// ends the application through handleServiceError.
        /// </summary>
        private void UpdateView()
        {
            SetServerNameWatermark();
            //Save display order of all views (save current view)
            List<CyteriaLogicalServerNode> currentDisplayView = _mgtCore.GetDisplayConfiguration().ToList();

            DisplayDgViewAllServers();

            if (currentDisplayView.Count > _selectedServerIndex)
            {
                DisplayDgViewVaultsForServer(currentDisplayView[_selectedServerIndex]);

                if (dataGridViewServers.Rows.Count > _selectedServerIndex)
                {
                    // Making the row's first cell current highlights the selected server.
                    dataGridViewServers.CurrentCell = dataGridViewServers.Rows[_selectedServerIndex].Cells[0];
                }

                // No vault cell stays selected after a rebuild.
                dataGridViewVaults.ClearSelection();
            }
            else
            {
                ResetVaultsDgView();
            }

            // A stored row is applied only while it exists: e.g. position 12 with only 10 rows is
            // skipped and the grid keeps its own position.
            if(dataGridViewServers.Rows.Count > _dgvServersScrollPosition)
            {
                dataGridViewServers.FirstDisplayedScrollingRowIndex = _dgvServersScrollPosition;
            }

            if (dataGridViewVaults.Rows.Count > _dgvVaultsScrollPosition)
            {
                dataGridViewVaults.FirstDisplayedScrollingRowIndex = _dgvVaultsScrollPosition;
            }
        }

        /// <summary>
        /// Text shown instead of the server status whenever the logical error is not NO_ERROR;
        /// values not listed give an empty string.
        /// </summary>
        private string MapLogicalServerErrorToDisplayString(CyteriaServerLogicalError error)
        {
            string logicalErrorString = String.Empty;

            switch (error)
            {
                case CyteriaServerLogicalError.NO_ERROR:
                    logicalErrorString = "OK";
                    break;
                case CyteriaServerLogicalError.VAULT_NOT_ACTIVE_LOGICAL_ERROR:
                    logicalErrorString = "Vault is not active";
                    break;
                case CyteriaServerLogicalError.SRV_NOT_FOUND:
                    logicalErrorString = "Server not running";
                    break;
                case CyteriaServerLogicalError.SRV_NO_ACCESS:
                    logicalErrorString = "No access";
                    break;
                case CyteriaServerLogicalError.SRV_COMM_TIMEOUT:
                    logicalErrorString = "Server timeout";
                    break;
                case CyteriaServerLogicalError.SRV_COMM_INCOMPATIBLE:
                    logicalErrorString = "Server is incompatible";
                    break;
                case CyteriaServerLogicalError.SRV_COMM_FAILED:
                    logicalErrorString = "Server communication failed";
                    break;
                case CyteriaServerLogicalError.ILL_LICENSE_KEY:
                    logicalErrorString = "Invalid or insufficient license";
                    break;
                case CyteriaServerLogicalError.NO_UID:
                    logicalErrorString = "No UID file found";
                    break;
                case CyteriaServerLogicalError.INTERNAL_ERROR:
                    logicalErrorString = "Internal error";
                    break;
            }

            return logicalErrorString;
        }

        /// <summary>
        /// Status column text; values not listed give an empty string.
        /// </summary>
        private String MapServerStatusToDisplayString(CyteriaServerStatus status)
        {
            String statusString = String.Empty;

            switch (status)
            {
                case CyteriaServerStatus.Error:
                    statusString = "Error";
                    break;
                case CyteriaServerStatus.NoError:
                    statusString = "OK";
                    break;
                case CyteriaServerStatus.Inactive:
                    statusString = "Inactive";
                    break;
                case CyteriaServerStatus.NotReady:
                    statusString = "Not ready";
                    break;
                case CyteriaServerStatus.Pending:
                    statusString = "Pending";
                    break;
            }

            return statusString;
        }

        /// <summary>
        /// NotExecuted and any value not listed both give "n/a".
        /// </summary>
        private String MapAccessTestResultToDisplayString(AccessTestResult accessTestResult)
        {
            String statusString = String.Empty;

            switch (accessTestResult)
            {
                case AccessTestResult.Success:
                    statusString = "Success";
                    break;
                case AccessTestResult.Error:
                    statusString = "Error";
                    break;
                case AccessTestResult.DirectoryNotPresent:
                    statusString = "Directory not present";
                    break;
                case AccessTestResult.AccessDenied:
                    statusString = "Access denied";
                    break;
                case AccessTestResult.NotExecuted:
                    statusString = "n/a";
                    break;
                default:
                    statusString = "n/a";
                    break;
            }

            return statusString;
        }

        /// <summary>
        /// The unit comes from the base-1024 logarithm rounded down, and the scaled value is shown
        /// with at most two decimals in the current culture's format. Example: 1536 bytes gives
        /// log1024 ≈ 1.06, floor 1, 1536 / 1024 = 1.5, so "1.5 KByte" (with a comma in some
        /// cultures). Zero is handled first because its logarithm is negative infinity. For any
        /// ulong the exponent is at most 6, the last suffix.
        /// </summary>
        public static string BytesToString(ulong bytes)
        {
            //Floor returns the largest number that is less than or equal to the given argument
            //the largest double-precision floating-point number smaller-or-equal than Log(bytes, 1024)

            String[] suffix = { "Byte", "KByte", "MByte", "GByte", "TByte", "PByte", "EByte" }; //there can be more for future updates

            if (bytes == 0)
            {
                return "0 " + suffix[0];
            }

            int exponentComponent = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));

            return (Math.Round(bytes / Math.Pow(1024, exponentComponent), 2).ToString()) + " " + suffix[exponentComponent];
        }

        /// <summary>
        /// Used volume with its share of the licensed volume in whole percent, rounded down.
        /// Example: used 536870912, licensed 1073741824 gives 50, so "512 MByte (50%)". Used at or
        /// above licensed shows "(100%)", no license shows only the used volume, both zero give
        /// "n/a", and nothing used with a license gives "0 Byte (0%)".
        /// </summary>
        private String MapStorageDataVolumeToDisplayString(ulong licensedDataVolume, ulong usedDataVolume)
        {
            String resultString = String.Empty;

            if (usedDataVolume == 0 && licensedDataVolume == 0)
            {
                resultString = "n/a";
            }
            else if (usedDataVolume == 0 && licensedDataVolume > 0)
            {
                resultString = BytesToString(usedDataVolume) + " (" + ((usedDataVolume * 100) / licensedDataVolume) + "%)";
            }
            else if (usedDataVolume > 0 && licensedDataVolume == 0)
            {
                resultString = BytesToString(usedDataVolume);
            }
            else
            {
                if (usedDataVolume < licensedDataVolume)
                {
                    resultString = BytesToString(usedDataVolume) + " (" + ((usedDataVolume * 100) / licensedDataVolume) + "%)";
                }
                else
                {
                    resultString = BytesToString(usedDataVolume) + " (100%)";
                }
            }

            return resultString;
        }

        /// <summary>
        /// Tooltip for the same cases: the example above gives "512 MByte of 1 GByte used", no
        /// license gives "&lt;used&gt; used", both zero "n/a".
        /// </summary>
        private String MapStorageDataVolumeToToolTipText(ulong licensedDataVolume, ulong usedDataVolume)
        {
            String resultString = String.Empty;

            if (usedDataVolume == 0 && licensedDataVolume == 0)
            {
                resultString = "n/a";
            }
            else if (usedDataVolume == 0 && licensedDataVolume > 0)
            {
                resultString = BytesToString(usedDataVolume) + " of " + BytesToString(licensedDataVolume) + " used";
            }
            else if (usedDataVolume > 0 && licensedDataVolume == 0)
            {
                resultString = BytesToString(usedDataVolume) + " used";
            }
            else
            {
                resultString = BytesToString(usedDataVolume) + " of " + BytesToString(licensedDataVolume) + " used";
            }

            return resultString;
        }

        /// <summary>
        /// One row per node in the service's display order, which lets other code use a row index
        /// as list index. The values follow the columns LED, name, version, status, volume; the
        /// button columns show their column text.
        /// </summary>
        private void DisplayDgViewAllServers()
        {
            ResetServersDgView();

            int rowCounter = 0;
            
            foreach (var server in _mgtCore.GetDisplayConfiguration())
            {
                string status = MapServerStatusToDisplayString (server.Status);

                System.Drawing.Image ledImage = GetServerLedImage(server.Status);
                
                // A logical error text replaces the status text.
                if(server.Error != CyteriaServerLogicalError.NO_ERROR )
                {
                    status = MapLogicalServerErrorToDisplayString(server.Error);
                }

                UInt64 licensedDataVolume = server.LicensedDataVolume;
                UInt64 usedDataVolume = server.UsedDataVolume;

                dataGridViewServers.Rows.Add(ledImage, server.ServerName, server.CYTERIAVersion,
                    status, MapStorageDataVolumeToDisplayString(licensedDataVolume, usedDataVolume));

                // rowCounter equals the new row's index because the grid was cleared first; the
                // tooltip goes on the volume cell, column 4.
                dataGridViewServers.Rows[rowCounter].Cells[4].ToolTipText = MapStorageDataVolumeToToolTipText(licensedDataVolume, usedDataVolume);
                //use default color for selection color of background
                dataGridViewServers.Rows[rowCounter].DefaultCellStyle.SelectionForeColor = Color.Black;
                
                rowCounter++;
            }
        }
        
        /// <summary>
        /// Text shown instead of the vault status whenever its logical error is not NO_ERROR;
        /// values not listed give an empty string.
        /// </summary>
        private string MapVaultLogicalErrorToDisplayString(CyteriaVaultLogicalError error)
        {
            string logicalErrorString = String.Empty;

            switch (error)
            {
                case CyteriaVaultLogicalError.NO_ERROR:
                    logicalErrorString = "OK";
                    break;
                case CyteriaVaultLogicalError.VAULT_NOT_FOUND:
                    logicalErrorString = "Vault not found";
                    break;
                case CyteriaVaultLogicalError.VAULT_NOT_READY:
                    logicalErrorString = "Vault not ready";
                    break;
                case CyteriaVaultLogicalError.VAULT_BAD_ID:
                    logicalErrorString = "Bad ID";
                    break;
                case CyteriaVaultLogicalError.INTERNAL_ERROR:
                    logicalErrorString = "Internal error";
                    break;
            }

            return logicalErrorString;
        }
        

        /// <summary>
        /// NotPresent is shown as "Not ready"; values not listed give an empty string.
        /// </summary>
        private String MapVaultLogicalStatusToDisplayString(CyteriaVaultLogicalStatus status)
        {
            String statusString = String.Empty;

            switch (status)
            {
                case CyteriaVaultLogicalStatus.Error:
                    statusString = "Error";
                    break;
                case CyteriaVaultLogicalStatus.Active:
                    statusString = "Active";
                    break;
                case CyteriaVaultLogicalStatus.Inactive:
                    statusString = "Inactive";
                    break;
                case CyteriaVaultLogicalStatus.NotPresent:
                    statusString = "Not ready";
                    break;
                case CyteriaVaultLogicalStatus.Pending:
                    statusString = "Pending";
                    break;
            }

            return statusString;
        }

        /// <summary>
        /// Maps type identifiers from the service to display names; identifiers not listed give an
        /// empty string.
        /// </summary>
        private String MapCyteriaVaultTypeToDisplayString(String type)
        {
            String returnString = String.Empty;

            switch (type)
            {
                case "n/a":
                    returnString = "n/a";
                    break;
                case "StandardFileSystem":
                    returnString = "Standard File System";
                    break;
                case "PoINT_VFS":
                    returnString = "Contoso VFS";
                    break;
                case "PoINT_TAFS":
                    returnString = "Contoso TAFS";
                    break;
                case "NetApp_FAS":
                    returnString = "NetApp FAS";
                    break;
                case "EMC_FileMover":
                    returnString = "EMC FileMover";
                    break;
            }

            return returnString;
        }

        /// <summary>
        /// Walks the grid rows and uses each row index as vault index; rows and vaults have the
        /// same count and every index from 0 upward is visited, so each vault is switched whatever
        /// the grid's sort order. One service call per vault, then a rebuild.
        /// </summary>
        private void SetMonitoringStatusForrAllVaults(CyteriaVaultMonitoringStatus status)
        {
            List<CyteriaLogicalServerNode> currentDisplayView = new List<CyteriaLogicalServerNode>(_mgtCore.GetDisplayConfiguration());

            if (currentDisplayView.Count > _selectedServerIndex)
            {
                foreach (DataGridViewRow row in dataGridViewVaults.Rows)
                {
                    if (currentDisplayView[_selectedServerIndex].Vaults.Length > row.Index)
                    {
                        _mgtCore.SwitchVaultMonitoringStatus(
                            currentDisplayView[_selectedServerIndex],
                            currentDisplayView[_selectedServerIndex].Vaults[row.Index],
                            status);
                    }

                }
            }

            UpdateView();
        }

        /// <summary>
        /// Builds a new menu with enable-all and disable-all entries and attaches it to column 1,
        /// the monitoring checkboxes. It runs on every vault rebuild, so new menu objects replace
        /// the previous ones each time; the constructor's CellMouseDown handler hands the menu to
        /// the grid on right-click.
        /// </summary>
        private void SetToolStripMenuItemForMonitoringColumn()
        {
            ToolStripMenuItem setMonitoringAll = new ToolStripMenuItem();
            ToolStripMenuItem resetMonitoringAll = new ToolStripMenuItem();

            setMonitoringAll.Text = "Enable monitoring for all Storage Vaults"; 
            resetMonitoringAll.Text = "Disable monitoring for all Storage Vaults";

            setMonitoringAll.Click += new EventHandler(toolStripItem1_Click);
            resetMonitoringAll.Click += new EventHandler(toolStripItem2_Click);

            ContextMenuStrip popUpMenuStrip = new ContextMenuStrip();
            
            foreach (DataGridViewColumn col in dataGridViewVaults.Columns)
            {
                if (col.Index == 1)
                {
                    col.ContextMenuStrip = popUpMenuStrip;
                    col.ContextMenuStrip.Items.Add(setMonitoringAll);
                    col.ContextMenuStrip.Items.Add(resetMonitoringAll);
                }                    
            }
        }
        
        /// <summary>
        /// Refills the vault grid for one server while keeping the user's sort, which is saved
        /// before clearing and reapplied at the end. The Remove column (7) shows only if some vault
        /// is NotPresent, the Access Status column (5) only when access monitoring is enabled in
        /// the service settings; cells on rows that do not use them get 100 px of left padding. A
        /// server without a vault array leaves the grid empty.
        /// </summary>
        private void DisplayDgViewVaultsForServer(CyteriaLogicalServerNode server)
        {
            //save sort settings
            DataGridViewColumn prevCol = dataGridViewVaults.SortedColumn;
            SortOrder prevSortOrder = dataGridViewVaults.SortOrder;

            //Clear rows and update with new values
            ResetVaultsDgView();

            int rowCounter = 0;
            bool showRemove = false;
            bool showAccess = false;

            // Fetched on every rebuild, so a change made in the access test dialog appears at the
            // next refresh.
            AppSettings settings = _mgtCore.GetAppSettings();

            if (server.Vaults != null)
            {
                SetToolStripMenuItemForMonitoringColumn();
             
                foreach (var vault in server.Vaults)
                {
                    string status = MapVaultLogicalStatusToDisplayString(vault.Status);

                    System.Drawing.Image ledImage = GetVaultLedImage(vault);

                    if (vault.Error != CyteriaVaultLogicalError.NO_ERROR)
                    {
                        status = MapVaultLogicalErrorToDisplayString(vault.Error);
                    }
                    
                    bool monitoringStatus = vault.MonitoringStatus == CyteriaVaultMonitoringStatus.Monitored;
                    String vaultID = vault.Vault.ID;
                    String type = MapCyteriaVaultTypeToDisplayString(vault.Vault.Type);

                    // Made visible for each row; the final visibility is set after the loop from
                    // showAccess.
                    dataGridViewVaults.Columns[5].Visible = true;

                    // Values follow columns 0 to 6: LED, checkbox, name, type, status, access
                    // text, ID. The ID in hidden column 6 is what
                    // MapVaultIndexInDisplayConfigurationList matches.
                    dataGridViewVaults.Rows.Add(ledImage, monitoringStatus, vault.Vault.Name,
                        type, status, MapAccessTestResultToDisplayString(vault.Vault.AccessTestResult), vaultID);

                    //use default color for selection color of background
                    dataGridViewVaults.Rows[rowCounter].DefaultCellStyle.SelectionForeColor = Color.Black;

                    if (vault.Status == CyteriaVaultLogicalStatus.NotPresent)
                    {
                        showRemove = true;
                    }
                    else
                    {
                        // Rows of present vaults still have a Remove cell once the column is
                        // visible; this style pads that cell 100 px on the left.
                        DataGridViewCellStyle paddingStyle = new DataGridViewCellStyle
                        {
                            Padding = new Padding(100, 0, 0, 0)
                        };
                        dataGridViewVaults.Rows[rowCounter].Cells[7].Style = paddingStyle;
                    }
                    
                    //Access monitoring is enabled - display 'Access Status'
                    if (settings.AccessMonitoringEnabled == (true).ToString())
                    {
                        // The setting is text and matches only "True", the text of bool true.
                        showAccess = true;
                    }
                    else
                    {
                        DataGridViewCellStyle paddingStyle = new DataGridViewCellStyle
                        {
                            Padding = new Padding(100, 0, 0, 0)
                        };
                        dataGridViewVaults.Rows[rowCounter].Cells[5].Style = paddingStyle;
                    }

                    rowCounter++;                    
                }
            }

            if (showRemove)
            {
                dataGridViewVaults.Columns[7].Visible = true;
            }
            else
            {
                dataGridViewVaults.Columns[7].Visible = false;
            }

            if (showAccess)
            {
                dataGridViewVaults.Columns[5].Visible = true;
            }
            else
            {
                dataGridViewVaults.Columns[5].Visible = false;
            }

            //restore sort settings
            ListSortDirection newSortOrder = ListSortDirection.Descending;

            if (prevCol != null)
            {
                // Descending stays descending; Ascending and None both become ascending.
                if (prevSortOrder == SortOrder.Descending)
                {
                    newSortOrder = ListSortDirection.Descending;
                }
                else
                {
                    newSortOrder = ListSortDirection.Ascending;
                }

                // Sorting reorders rows after they were added, which is why vault actions look a
                // vault up by its ID.
                dataGridViewVaults.Sort(prevCol, newSortOrder);
            }
        }

        #endregion

        /// <summary>
        /// Maps the index of the server in the GUI (= DGview) to the index of the current display of server in the core (= DGview)
        /// </summary>
        /// <param name="index">Index of selected server</param>
        /// <param name="currentDisplayView">List containing configuration settings of all servers</param>
        private int MapServerIndexInDisplayConfigurationList(int index, List<CyteriaLogicalServerNode> currentDisplayView)
        {
            // Returns the first list position whose name equals the row's column-1 name, ignoring
            // case; e.g. row "SRV02" in [SRV01, srv02] gives 1. With no match the list count comes
            // back, which the callers' length checks reject.
            String currentServerName = dataGridViewServers.Rows[index].Cells[1].Value.ToString();

            int currentDisplayViewIndex = 0;

            foreach (CyteriaLogicalServerNode server in currentDisplayView)
            {
                if (String.Equals(server.ServerName, currentServerName, StringComparison.OrdinalIgnoreCase))
                {
                    break;
                }
                currentDisplayViewIndex++;
            }

            return currentDisplayViewIndex;
        }

        /// <summary>
        /// Returns the position in the selected server's vault array whose ID equals the row's
        /// hidden ID cell (column 6); with no match it returns Vaults.Length. The list must hold
        /// _selectedServerIndex and that server must have a vault array. A negative row index
        /// returns 0 without a lookup.
        /// </summary>
        private int MapVaultIndexInDisplayConfigurationList(int index, List<CyteriaLogicalServerNode> currentDisplayView)
        {
            CyteriaLogicalServerNode server = currentDisplayView[_selectedServerIndex];

            int displayConfigIndex = 0;

            if (index > -1)
            {
                foreach (var vault in server.Vaults)
                {            
                    if (dataGridViewVaults.Rows[index].Cells[6].Value.ToString() == vault.Vault.ID)
                    {
                        break;
                    }
                    displayConfigIndex++;
                }
            }

            return displayConfigIndex;
        }

        #region Server Handling

        /// <summary>
        /// Name comes from the argument if given, otherwise from the trimmed box text. Empty names
        /// and the placeholder are skipped, and names already in the service's list, compared
        /// ignoring case, are skipped without a message. A new server is stored uppercased with
        /// Pending status, selected and shown. The box is cleared and the placeholder restored even
        /// when nothing was added.
        /// </summary>
        private void AddServer(string serverName)
        {
            try
            {
                String serverSelect = String.Empty;

                if (!string.IsNullOrEmpty(serverName))
                {
                    serverSelect = serverName;
                }
                else
                {
                    serverSelect = toolStripTextBox1.Text.Trim();
                }
              
                CyteriaLogicalServerNode newServer = new CyteriaLogicalServerNode();

                //save name
                newServer.ServerName = serverSelect.ToUpper();
                newServer.Status = CyteriaServerStatus.Pending;
                
                // The placeholder comparison uses the name as entered, ignoring case.
                if (!string.IsNullOrEmpty(newServer.ServerName) && string.Compare(serverSelect, _watermarkText, true) != 0)
                {
                    bool alreadyConfigured = false;
                    toolStripTextBox1.Text = serverSelect;

                    //check if server name is already in the list
                    List<CyteriaLogicalServerNode> configuredServerNodes = new List<CyteriaLogicalServerNode>(_mgtCore.GetDisplayConfiguration());
                    
                    foreach (CyteriaLogicalServerNode server in configuredServerNodes)
                    {
                        if (String.Equals(server.ServerName, serverSelect, StringComparison.OrdinalIgnoreCase))
                        {
                            // alreadyConfigured is set when the name is already configured. Only
                            // when it stays false is the server added.
                            alreadyConfigured = true; 
                            break;                            
                        }
                    }

                    if (!alreadyConfigured)
                    {
                        configuredServerNodes.Add(newServer);
                        _mgtCore.AddServer(newServer);

                        // Read again after the service call to find where the service placed the
                        // new server; that position becomes the selection, so UpdateView shows its
                        // vaults.
                        configuredServerNodes = new List<CyteriaLogicalServerNode>(_mgtCore.GetDisplayConfiguration());
                        //automatically select added server
                        for (int listPosition = 0; listPosition < configuredServerNodes.Count; ++listPosition)
                        {
                            if (String.Equals(configuredServerNodes[listPosition].ServerName, newServer.ServerName, StringComparison.OrdinalIgnoreCase))
                            {
                                _selectedServerIndex = listPosition;
                                break;
                            }
                        }

                        UpdateView();
                    }
                }

                toolStripTextBox1.Clear();
                SetServerNameWatermark();
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Stops only running timers; called before uninstalling and on a service error.
        /// </summary>
        private void StopTimers()
        {
            if (timer1.Enabled)
            {
                timer1.Stop();
            }

            if (timer2.Enabled)
            {
                timer2.Stop();
            }
        }

        /// <summary>
        /// Starts only timers not yet running; called once from MgtUI_Load.
        /// </summary>
        private void StartTimers()
        {
            if (!timer1.Enabled)
            {
                timer1.Start();
            }

            if (!timer2.Enabled)
            {
                timer2.Start();
            }
        }

        /// <summary>
        /// Every second: shows which server the service is querying, or "Idle", and warns once when
        /// a query runs longer than _serverQueryTimeOut, 300000 ms or 5 minutes, counted from the
        /// service's update start time. Example: start at 10:00:00 and now 10:05:01 gives 301000
        /// ms, above the limit.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                //clear status bar if state changes to idle
                String lastServer = _mgtCore.GetLastServerAsked();
                if (!string.IsNullOrEmpty(lastServer))
                {
                    toolStripStatusLabel1.Text = "Contacting " + lastServer + " ...";
                }
                else
                {
                    toolStripStatusLabel1.Text = "Idle";
                }

                //check if the response from the service took too long
                DateTime now = DateTime.Now;
                TimeSpan interval = now.Subtract(_mgtCore.GetStartUpdateTimestamp());

                if (!string.IsNullOrEmpty(lastServer) && interval.TotalMilliseconds > _serverQueryTimeOut)
                {
                    if (!_lastTimeoutErrorReported)
                    {
                        // The timer is stopped while the modal message is open, since ticks keep
                        // arriving during its message loop and would otherwise run the handler
                        // again; it restarts once the message is closed.
                        timer1.Stop();
                        AppSettings settings = _mgtCore.GetAppSettings();
                        MessageBox.Show(lastServer + " did not respond in time. Displayed information are outdated.", "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _lastTimeoutErrorReported = true;
                        timer1.Start();
                    }
                }
                else
                {
                    // Query finished or within time: the next overrun may be reported again.
                    _lastTimeoutErrorReported = false; 
                }
            }
            catch (Exception ex)
            {
                // Any failure talking to the service ends the application.
                handleServiceError(ex);
            }
        }

        /// <summary>
        /// Every 4 seconds rebuilds both grids from the service; a failure ends the application.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                UpdateView();

            }
            catch (Exception ex)
            {
                handleServiceError(ex);
            }

        }

        /// <summary>
        /// Stops both timers so no further tick fails while the message is open, shows the error
        /// with a hint to restart, and ends the process with exit code 0 through Environment.Exit
        /// instead of closing the form.
        /// </summary>
        private void handleServiceError(Exception ex)
        {
            StopTimers();
            MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine +
                "Please make sure that the Contoso Status Monitor service is running and then restart the application.", "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Environment.Exit(0);
        }

        /// <summary>
        /// Clears the box and restores regular black text; the constructor also wires the Enter
        /// event here. It clears whatever the box holds, typed text included.
        /// </summary>
        private void toolStripTextBox1_Click(object sender, EventArgs e)
        {
            toolStripTextBox1.Clear();
            Font newFont = new Font(new FontFamily("Segoe UI"), 9, FontStyle.Regular);
            toolStripTextBox1.Font = newFont;
            toolStripTextBox1.ForeColor = Color.Black;
        }

        /// <summary>
        /// Opens the access test dialog modally with the shared service client, like the menu item.
        /// </summary>
        private void accesTestConfigButton_Click(object sender, EventArgs e)
        {
            try
            {
                SetServerNameWatermark();
                TestPathForm f = new TestPathForm(_mgtCore);
                f.ShowDialog();
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Remembers the last cell the mouse entered; the menu handlers check its column to confirm
        /// the menu was opened over the monitoring column.
        /// </summary>
        private void dataGridViewVaults_CellMouseEnter(object sender, DataGridViewCellEventArgs location)
        {
            mouseLocation = location;
        }

        /// <summary>
        /// Enables monitoring for all vaults, only when the last entered cell is in column 1.
        /// </summary>
        private void toolStripItem1_Click(object sender, EventArgs args)
        {
            //monitoring column
            if (mouseLocation.ColumnIndex == 1)
            {
                SetMonitoringStatusForrAllVaults(CyteriaVaultMonitoringStatus.Monitored);
            }
        }
        
        /// <summary>
        /// Disables monitoring for all vaults under the same column check.
        /// </summary>
        private void toolStripItem2_Click(object sender, EventArgs args)
        {
            //monitoring column
            if (mouseLocation.ColumnIndex == 1)
            {
                SetMonitoringStatusForrAllVaults(CyteriaVaultMonitoringStatus.NotMonitored);
            }            
        }

        #region Reports

        /// <summary>
        /// Reloads the settings from disk so the last report folder is current and opens the save
        /// dialog there; writing happens in saveFileDialog1_FileOk once a file is confirmed.
        /// </summary>
        private void generateOneReportFileForAllServersToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                LoadGUIAppSetings();
                saveFileDialog1.InitialDirectory = _guiAppSettings.LastReportPath;
                saveFileDialog1.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The single-file report gets a leading Server column, so the header lines up with rows
        /// made by CreateRowForCsvReportFile with the same flag.
        /// </summary>
        private List<CsvCell> CreateHeaderRowForCsvReportFile(bool isSingleReportFile)
        {
            List<CsvCell> row = new List<CsvCell>();

            if (isSingleReportFile)
            {
                row.Add(new CsvCell("Server", false));
            }

            row.Add(new CsvCell("Storage Vault", false));
            row.Add(new CsvCell("ID", false));
            row.Add(new CsvCell("Managed Files", false));
            row.Add(new CsvCell("Managed Data", false));
            row.Add(new CsvCell("Managed Data (Byte)", false));
            row.Add(new CsvCell("Files in Capacity Tier", false));
            row.Add(new CsvCell("Data in Capacity Tier", false));
            row.Add(new CsvCell("Data in Capacity Tier (Byte)", false));
            row.Add(new CsvCell("Files in Archive Tier", false));
            row.Add(new CsvCell("Data in Archive Tier", false));
            row.Add(new CsvCell("Data in Archive Tier (Byte)", false));
            row.Add(new CsvCell("Archive Volumes", false));

            return row;
        }

        /// <summary>
        /// Same column order as the header: name and ID, then for managed data, capacity tier and
        /// archive tier a file count, a readable size from BytesToString and the raw byte count,
        /// and last the archive volume count. Numeric values are passed with flag true, text with
        /// false.
        /// </summary>
        private List<CsvCell> CreateRowForCsvReportFile(string serverName, CyteriaLogicalVault vault, bool isSingleReportFile)
        {
            List<CsvCell> row = new List<CsvCell>();

            if (isSingleReportFile)
            {
                row.Add(new CsvCell(serverName, false));
            }

            row.Add(new CsvCell(vault.Vault.Name, false));
            row.Add(new CsvCell(vault.Vault.ID, false));
            row.Add(new CsvCell(vault.Vault.VaultInfo.ManagedFiles.ToString(), true));
            row.Add(new CsvCell(BytesToString(vault.Vault.VaultInfo.ManagedBytes), false));
            row.Add(new CsvCell(vault.Vault.VaultInfo.ManagedBytes.ToString(), true));
            row.Add(new CsvCell(vault.Vault.VaultInfo.FilesInCapacityTier.ToString(), true));
            row.Add(new CsvCell(BytesToString(vault.Vault.VaultInfo.ByteInCapacityTier), false));
            row.Add(new CsvCell(vault.Vault.VaultInfo.ByteInCapacityTier.ToString(), true));
            row.Add(new CsvCell(vault.Vault.VaultInfo.FilesInArchiveTier.ToString(), true));
            row.Add(new CsvCell(BytesToString(vault.Vault.VaultInfo.ByteInArchiveTier), false));
            row.Add(new CsvCell(vault.Vault.VaultInfo.ByteInArchiveTier.ToString(), true));
            row.Add(new CsvCell(vault.Vault.VaultInfo.NumArchiveVolumes.ToString(), true));

            return row;
        }

        /// <summary>
        /// Lists the servers left out of a report; with an empty list nothing is shown.
        /// </summary>
        private void ShowWarningForInactiveServers(List<string> inactiveServers)
        {
            if (inactiveServers.Count > 0)
            {
                string message = "Some servers are not responding. No report has been generated for these servers:" + Environment.NewLine + Environment.NewLine;
                foreach (String server in inactiveServers)
                {
                    message += (server + Environment.NewLine);
                }

                MessageBox.Show(message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Writes a header and one row per vault of each reportable server, one that has a vault
        /// array and whose error is NO_ERROR or VAULT_NOT_ACTIVE_LOGICAL_ERROR. The others are
        /// listed in a warning after the file is closed. The file's folder becomes the new last
        /// report path and is saved.
        /// </summary>
        private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                String filePath = saveFileDialog1.FileName;

                if (!String.IsNullOrEmpty(filePath))
                {
                    List<CyteriaLogicalServerNode> currentDisplayView = new List<CyteriaLogicalServerNode>(_mgtCore.GetDisplayConfiguration());
                    List<String> inactiveServers = new List<String>();

                    using (CsvFileWriter writer = new CsvFileWriter(filePath))
                    {
                        List<CsvCell> header = CreateHeaderRowForCsvReportFile(true);
                        writer.WriteRow(header);

                        foreach (CyteriaLogicalServerNode server in currentDisplayView)
                        {
                            if (server.Vaults != null)
                            {
                                if (server.Error == CyteriaServerLogicalError.NO_ERROR ||
                                    server.Error == CyteriaServerLogicalError.VAULT_NOT_ACTIVE_LOGICAL_ERROR)
                                {
                                    foreach (var vault in server.Vaults)
                                    {
                                        List<CsvCell> row = CreateRowForCsvReportFile(server.ServerName, vault, true);
                                        writer.WriteRow(row);
                                    }
                                }
                                else
                                {
                                    inactiveServers.Add(server.ServerName);
                                }

                            }
                            else
                            {
                                inactiveServers.Add(server.ServerName);
                            }
                        }
                    }

                    ShowWarningForInactiveServers(inactiveServers);

                    _guiAppSettings.LastReportPath = Path.GetDirectoryName(filePath);
                    SaveGUIAppSettings();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes one CSV per reportable server into the chosen folder, using the same rule as the
        /// single-file report, then warns about skipped servers and stores the folder as the last
        /// report path.
        /// </summary>
        private void generateSeparateReportFileForEachServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                LoadGUIAppSetings();
                folderBrowserDialog1.SelectedPath = _guiAppSettings.LastReportPath;
                DialogResult result = folderBrowserDialog1.ShowDialog();

                if (result == DialogResult.OK)
                {
                    List<CyteriaLogicalServerNode> currentDisplayView = new List<CyteriaLogicalServerNode>(_mgtCore.GetDisplayConfiguration());
                    List<String> inactiveServers = new List<String>();

                    foreach (var server in currentDisplayView)
                    {
                        if (server.Vaults != null)
                        {
                            if (server.Error == CyteriaServerLogicalError.NO_ERROR ||
                                    server.Error == CyteriaServerLogicalError.VAULT_NOT_ACTIVE_LOGICAL_ERROR)
                            {
                                // File name is the server name plus ".csv"; e.g. folder C:\Reports
                                // and server SRV01 give C:\Reports\SRV01.csv.
                                using (CsvFileWriter writer = new CsvFileWriter(Path.Combine(folderBrowserDialog1.SelectedPath, server.ServerName) + ".csv"))
                                {
                                    List<CsvCell> header = CreateHeaderRowForCsvReportFile(false);
                                    writer.WriteRow(header);

                                    foreach (var vault in server.Vaults)
                                    {
                                        List<CsvCell> row = CreateRowForCsvReportFile(server.ServerName, vault, false);
                                        writer.WriteRow(row);
                                    }
                                }
                            }
                            else
                            {
                                inactiveServers.Add(server.ServerName);
                            }
                            
                        }
                        else
                        {
                            inactiveServers.Add(server.ServerName);
                        }
                    }

                    ShowWarningForInactiveServers(inactiveServers);

                    _guiAppSettings.LastReportPath = folderBrowserDialog1.SelectedPath;
                    SaveGUIAppSettings();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// Opens the access test dialog modally after restoring the placeholder.
        /// </summary>
        private void accessTestSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SetServerNameWatermark();
                TestPathForm f = new TestPathForm(_mgtCore);
                f.ShowDialog();
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {               
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the e-mail settings dialog modally after restoring the placeholder.
        /// </summary>
        private void eMailSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SetServerNameWatermark();
                EMailForm eMailForm = new EMailForm(_mgtCore);
                eMailForm.ShowDialog();
            }
            catch (FaultException ex)
            {
             
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the configuration path dialog modally with the shared service client.
        /// </summary>
        private void configurationFilesPathSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {                
                PathConfigurationForm f = new PathConfigurationForm(_mgtCore);
                f.ShowDialog();
            }
            catch (FaultException ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the about text with the build version and shows it modally with this form as
        /// owner. The text is longer than 10 characters, so the width-10 format adds no padding.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SetServerNameWatermark();

                string AboutText = "Contoso Status Monitor " +
                    "\nBuild " + GetAssemblyInfo() + "\n\n\n" +
                    "© Contoso Ltd. \n" +
                    "1997-2020. All rights reserved. \n";

                AboutText = string.Format("{0, 10}", AboutText);

                AboutBoxForm f = new AboutBoxForm();
                f.AboutText = AboutText;
                f.ShowDialog(this);
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same help topic as F1.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// F1 on the form opens the same help topic as the menu item.
        /// </summary>
        private void MgtUI_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        /// <summary>
        /// Sets text files and all files as filters; FilterIndex is 1-based, so 2 preselects all
        /// files. The import itself runs in openFileDialog1_FileOk.
        /// </summary>
        private void importServerListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                openFileDialog1.FilterIndex = 2;
                openFileDialog1.ShowDialog();
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each line goes to AddServer untrimmed; each call has its own error handling and
        /// refreshes the view, so one bad entry shows a message and the rest continue. An empty
        /// line makes AddServer fall back to the box, which normally holds the placeholder and is
        /// then skipped.
        /// </summary>
        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            { 
                string[] serversText = System.IO.File.ReadAllLines(openFileDialog1.FileName);
              
                foreach (string line in serversText)
                {
                    AddServer(line);              
                }
            }
            catch (FaultException ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
