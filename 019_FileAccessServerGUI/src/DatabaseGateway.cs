/*
 * Reads and edits a SQLite database file of configurations, servers, devices and instances, and
 * turns the rows into display objects for a Windows Forms app. Each database method calls
 * OpenConnection, runs its commands on the shared m_dbConnection and then calls CloseConnection,
 * so databaseFilePath must be set before any of them runs. Each configuration row carries XML text
 * under an FPolicy root: StringToXMLParserForConfigurations reads its child elements and
 * UpdateXMLString rewrites them. Enable/disable toggles for configurations, servers and devices
 * all go through UpdatedObjectState. Errors from opening or closing the connection are shown in a
 * message box, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Xml;
using System.Windows.Forms;

namespace FileAccessServerGUI
{
    public class DatabaseGateway
    {
        /// <summary>
        /// Shared by every database method; OpenConnection replaces it with a new object on each
        /// call, so one instance works with only one connection at a time.
        /// </summary>
        SQLiteConnection m_dbConnection;

        /// <summary>
        /// Concatenated into the connection string as the Data Source, so it must hold the database
        /// file path before OpenConnection is called.
        /// </summary>
        public string databaseFilePath;

        /// <summary>
        /// Integer values kept in the State columns of configurations, servers and devices;
        /// UpdatedObjectState flips between Enabled (1) and Disabled (2).
        /// </summary>
        internal enum ObjectState
        {
            STATE_Unknown = 0,
            STATE_Enabled,
            STATE_Disabled
        }

        /// <summary>
        /// Values match the integers stored in servers.Connection. Failure codes start at 10, so
        /// they are not contiguous with CYTERIA_Good.
        /// </summary>
        internal enum ServerStatus
        {
            CYTERIA_Unknown = 0,
            CYTERIA_Good,
            CYTERIA_Failure = 10,
            CYTERIA_AccessDenied = 11,
            CYTERIA_WrongVersion = 12,
            CYTERIA_LicenseFailure = 13
        }

        /// <summary>
        /// Integers kept as text in the Mode element of a configuration's XML;
        /// GetConfigurationsData falls back to Secondary_Single (3) when Mode is missing or "0".
        /// </summary>
        public enum FPolicyServerMode
        {
            FP_MODE_Unknown = 0,
            FP_MODE_Primary_Single = 1,
            FP_MODE_Primary_Multiple = 2,
            FP_MODE_Secondary_Single = 3,
            FP_MODE_Secondary_Multiple = 4
        }

        //Opens connection to the database (file).
        public void OpenConnection()
        {
            try
            {
                // A newly built SQLiteConnection starts out Closed, so the state check below
                // passes and Open is attempted on every call.
                m_dbConnection = new SQLiteConnection("Data Source =" + this.databaseFilePath + "; Version=3");
                if (m_dbConnection.State == System.Data.ConnectionState.Closed)
                {
                    m_dbConnection.Open();                   
                }
            }
            catch (Exception e)
            {
                // The exception is shown and swallowed, so the caller carries on and its next
                // command fails on a connection that is not open.
                MessageBox.Show(e.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Closes connection to the database (file).
        public void CloseConnection()
        {
            try
            {
                // Closes only an open connection; if the earlier Open failed, the state is not
                // Open and nothing is done.
                if (m_dbConnection.State == System.Data.ConnectionState.Open)
                {
                    m_dbConnection.Close();                    
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads every configuration row, ordered by Name, into a FileAccessServerInfoList, and
        /// splits each row's XML into AdditionalConfig fields.
        /// </summary>
        public FileAccessServerInfoList GetConfigurationsData()
        {
            this.OpenConnection();

            string sql = "select * from configurations ORDER BY Name ASC";

            SQLiteCommand command = new SQLiteCommand(sql, m_dbConnection);
            SQLiteDataReader reader = command.ExecuteReader();

            FileAccessServerInfoList configDataList = new FileAccessServerInfoList();

            while (reader.Read())
            {
                FileAccessServerInformation configData = new FileAccessServerInformation();

                // The IsDBNull ordinals assume the column order ID, Name, Type, State,
                // Configuration, although values are then read by name; a NULL column leaves that
                // property at its default.
                if(!reader.IsDBNull(0))
                    configData.ID = Convert.ToInt32(reader["ID"]);
                if (!reader.IsDBNull(1))
                    configData.Name = (string)reader["Name"];
                if (!reader.IsDBNull(2))
                    configData.Type = MapTypeOfSource(Convert.ToInt32(reader["Type"]));
                if (!reader.IsDBNull(3))
                    configData.State = Convert.ToInt32(reader["State"]);
                if (!reader.IsDBNull(4))
                {
                    configData.ConfigText = (string)reader["Configuration"];
                    // Each lookup parses the whole Configuration XML again; an element that is
                    // missing comes back as "", not null.
                    configData.AdditionalConfig.SystemName = StringToXMLParserForConfigurations((string)reader["Configuration"], "CifsAddress");
                    configData.AdditionalConfig.ManagementInterface = StringToXMLParserForConfigurations((string)reader["Configuration"], "MgtAddress");
                    configData.AdditionalConfig.Username = StringToXMLParserForConfigurations((string)reader["Configuration"], "OntapiUser");
                    configData.AdditionalConfig.Password = StringToXMLParserForConfigurations((string)reader["Configuration"], "OntapiPassword");

                    string mode = StringToXMLParserForConfigurations((string)reader["Configuration"], "Mode");
                    // A Mode of "" or "0" becomes 3 (Secondary_Single); any other text goes
                    // through Convert.ToInt32, so "2" gives 2 (Primary_Multiple) and non-numeric
                    // text throws FormatException.
                    if(string.IsNullOrEmpty(mode) || string.Equals(mode, "0"))
                    {
                        configData.AdditionalConfig.ServerMode = (int)FPolicyServerMode.FP_MODE_Secondary_Single;
                    }
                    else
                    {
                        configData.AdditionalConfig.ServerMode = Convert.ToInt32(mode);
                    }
                }

                configDataList.InfoList.Add(configData);
            }

            this.CloseConnection();

            return configDataList;
        }

        public void AddConfiguration(string name, string configuration)
        {
            this.OpenConnection();

            // A new row gets Type 1 and State 1 (Enabled); MapTypeOfSource shows Type 1 with the
            // same label as its default.
            string query = "INSERT INTO configurations('ID','Name','Type','State','Configuration')" +
                           " VALUES (NULL,@name,1,1,@configuration)";

            SQLiteCommand command = new SQLiteCommand(query, m_dbConnection);
            command.Parameters.AddWithValue("@name", name);
            command.Parameters.AddWithValue("@configuration", configuration);
            // ExecuteReader is used here for a statement that returns no rows; executing it is
            // what applies the INSERT.
            command.ExecuteReader();

            this.CloseConnection();
        }

        /// <summary>
        /// Writes the given values into the existing XML, adding any element that is missing, then
        /// saves the new name and the rewritten XML for that ID; id is an int, so its concatenation
        /// gives a plain number.
        /// </summary>
        public void UpdateConfiguration(int id, string oldConfigText, string newName, string newSystemName, string newUserName, string newPassword, string newMode, string newManagementIF)
        {
            // Each UpdateXMLString call parses the result of the one before, and every call sets a
            // different element, so their order does not change the result.
            string newConfiugtationText = oldConfigText;
            newConfiugtationText = UpdateXMLString(newConfiugtationText, "CifsAddress", newSystemName);
            newConfiugtationText = UpdateXMLString(newConfiugtationText, "MgtAddress", newManagementIF);
            newConfiugtationText = UpdateXMLString(newConfiugtationText, "OntapiUser", newUserName);
            newConfiugtationText = UpdateXMLString(newConfiugtationText, "OntapiPassword", newPassword);
            newConfiugtationText = UpdateXMLString(newConfiugtationText, "Mode", newMode);

            this.OpenConnection();

            string query = "UPDATE configurations SET Name=@name, Configuration =@configuration" +
                            " where ID =" + id;

            SQLiteCommand command = new SQLiteCommand(query, m_dbConnection);
            command.Parameters.AddWithValue("@name", newName);
            command.Parameters.AddWithValue("@configuration", newConfiugtationText);
            command.ExecuteReader();

            this.CloseConnection();
        }

        /// <summary>
        /// Sets the inner text of the first child named nodeType under the FPolicy root, or appends
        /// a new child with that text if none exists. For example,
        /// "&lt;FPolicy&gt;&lt;Mode&gt;0&lt;/Mode&gt;&lt;/FPolicy&gt;" with ("Mode", "2") gives
        /// "&lt;FPolicy&gt;&lt;Mode&gt;2&lt;/Mode&gt;&lt;/FPolicy&gt;". If the root is not FPolicy
        /// the loop has no match and the text is returned re-serialized but unchanged. Text that is
        /// not well-formed XML throws XmlException from LoadXml.
        /// </summary>
        public string UpdateXMLString(string xmlString, string nodeType, string nodeValue)
        {
            XmlDocument updatedDoc = new XmlDocument();
            // With a null resolver, external resources referenced by the XML are not fetched while
            // loading.
            updatedDoc.XmlResolver = null;
            updatedDoc.LoadXml(xmlString);

            foreach (XmlNode node in updatedDoc.SelectNodes("/FPolicy"))
            {
                XmlNode nodeToEdit = node.SelectSingleNode(nodeType);
                if(nodeToEdit == null)
                {
                    XmlNode appendingNode = updatedDoc.CreateElement(nodeType);
                    appendingNode.InnerText = nodeValue;
                    node.AppendChild(appendingNode);
                }
                else
                {
                    nodeToEdit.InnerText = nodeValue;
                }
                
            }

            // InnerXml serializes the whole document, so the returned text replaces the input in
            // full.
            xmlString = updatedDoc.InnerXml;
            return xmlString;
        }

        public void RemoveConfiguration(int id)
        {
            this.OpenConnection();

            string query = "DELETE from configurations where ID=" + id;

            SQLiteCommand command = new SQLiteCommand(query, m_dbConnection);
            command.ExecuteReader();

            this.CloseConnection();
        }

        /// <summary>
        /// The caller passes the state it currently shows, and the flipped value is written; for
        /// example, currentState 1 stores 2.
        /// </summary>
        public void ChangeConfigurationState(int currentState, int id)
        {
            int newstate = UpdatedObjectState(currentState);

            this.OpenConnection();

            string query = "UPDATE configurations SET State=" + newstate + " where ID=" + id;

            SQLiteCommand command = new SQLiteCommand(query, m_dbConnection);
            command.ExecuteReader();

            this.CloseConnection();
        }

        /// <summary>
        /// Reads all server rows, ordered by FQDN, into ServerInformation objects.
        /// </summary>
        public List<ServerInformation> GetServersData()
        {
            this.OpenConnection();

            string sql = "select * from servers ORDER BY FQDN ASC";

            SQLiteCommand command = new SQLiteCommand(sql, m_dbConnection);
            SQLiteDataReader reader = command.ExecuteReader();

            List<ServerInformation> serverDataList = new List<ServerInformation>();

            while (reader.Read())
            {
                ServerInformation serverData = new ServerInformation();

                // The ordinals assume the column order FQDN, LastAddress, Connection, State,
                // LastUpdate.
                if(!reader.IsDBNull(0))
                    serverData.FQDN = (string)reader["FQDN"];
                if (!reader.IsDBNull(1))
                    serverData.LastAddress = (string)reader["LastAddress"];
                if (!reader.IsDBNull(2))
                    serverData.Connection = Convert.ToInt32(reader["Connection"]);
                if (!reader.IsDBNull(3))
                    serverData.State = Convert.ToInt32(reader["State"]);
                if (!reader.IsDBNull(4))
                {
                    // LastUpdate holds a Windows file time that FromFileTime turns into local
                    // time; 0 means never updated and leaves LastUpdate unset. The status suffix
                    // is added, so Connection 11 shows the time followed by " (Access denied)".
                    long fileTime = Convert.ToInt64(reader["LastUpdate"]);
                    if(fileTime != 0)
                        serverData.LastUpdate = DateTime.FromFileTime(fileTime).ToString() + ServerStatusToString(serverData.Connection);
                }

                // Status and Remove start blank for every row, whatever the database holds.
                serverData.Status = "";
                serverData.Remove = "";             

                serverDataList.Add(serverData);
            }

            this.CloseConnection();

            return serverDataList;
        }

        public void AddServer(string fqdn)
        {
            this.OpenConnection();

            // A new server starts with an empty LastAddress (the concatenation puts two adjacent
            // double quotes into the SQL), Connection 0 (Unknown), State 1 (Enabled) and
            // LastUpdate 0, which GetServersData shows without a timestamp.
            string query = "INSERT INTO servers('FQDN','LastAddress','Connection','State','LastUpdate')" +
                        " VALUES (@fqdn,\"" + "\"" + ",0,1,0)";

            SQLiteCommand command = new SQLiteCommand(query, m_dbConnection);
            command.Parameters.AddWithValue("@fqdn", fqdn);
            command.ExecuteReader();

            this.CloseConnection();
        }

        /// <summary>
        /// Deletes in dependency order: the instances of each device whose HomeServer is this
        /// server, then those devices, then the server row. All of it runs on one connection while
        /// the first reader is still open.
        /// </summary>
        public void RemoveServer(string serverName)
        {
            this.OpenConnection();

            // Get device ID
            string query = "SELECT ID from devices where HomeServer=@serverName";

            SQLiteCommand command = new SQLiteCommand(query, m_dbConnection);
            command.Parameters.AddWithValue("@serverName", serverName);
            SQLiteDataReader reader = command.ExecuteReader();

            // Holds the ID of the device row being read; each row's instances are deleted with
            // that row's ID.
            int id = 0;
            while (reader.Read())
            {
                if(!reader.IsDBNull(0))
                {
                    id = Convert.ToInt32(reader["ID"]);

                    // Instances are found by each device ID read here, before the device rows are
                    // deleted.
                    string query3 = "DELETE from instances where DeviceID=" + id;
                    command = new SQLiteCommand(query3, m_dbConnection);
                    command.ExecuteReader();
                }
            }

            // Runs after the loop, so every device ID has already been read before the device rows
            // are removed.
            string query2 = "DELETE from devices where HomeServer=@serverName";
            command = new SQLiteCommand(query2, m_dbConnection);
            command.Parameters.AddWithValue("@serverName", serverName);
            command.ExecuteReader();

            string query1 = "DELETE from servers where FQDN=@serverName";
            command = new SQLiteCommand(query1, m_dbConnection);
            command.Parameters.AddWithValue("@serverName", serverName);
            command.ExecuteReader();


            this.CloseConnection();
        }

        /// <summary>
        /// Flips the server's State using the value the caller passes, matching the row by FQDN.
        /// </summary>
        public void ChangeServerState(string serverName, int currentState)
        {
            int newstate = UpdatedObjectState(currentState);

            this.OpenConnection();

            string query = "UPDATE servers SET State=" + newstate + " where FQDN=@serverName";

            SQLiteCommand command = new SQLiteCommand(query, m_dbConnection);
            command.Parameters.AddWithValue("@serverName", serverName);
            command.ExecuteReader();

            this.CloseConnection();
        }

        /// <summary>
        /// Reads all device rows, ordered by Name, and counts each device's instances with a second
        /// query while the main reader stays open.
        /// </summary>
        public List<DeviceInformation> GetDevicesData()
        {
            this.OpenConnection();

            string sql = "select * from devices ORDER BY Name ASC";

            SQLiteCommand command = new SQLiteCommand(sql, m_dbConnection);
            SQLiteDataReader reader = command.ExecuteReader();

            List<DeviceInformation> deviceDataList = new List<DeviceInformation>();

            while (reader.Read())
            {
                DeviceInformation deviceData = new DeviceInformation();

                // The ordinals assume the column order ID, UID, Type, State, Priority, Name,
                // HomeServer, Configuration; without an ID the instance count is not queried.
                if (!reader.IsDBNull(0))
                {
                    deviceData.ID = Convert.ToInt32(reader["ID"]);

                    string instanceQuery = "select count(InstanceID) from instances where DeviceID=" + deviceData.ID;

                    // Reassigning command does not affect reader, which keeps stepping through the
                    // device rows.
                    command = new SQLiteCommand(instanceQuery, m_dbConnection);
                    deviceData.InstanceCount = 0;
                    // count() returns 0 when the device has no instances, so ExecuteScalar never
                    // gives null here.
                    deviceData.InstanceCount = Convert.ToInt32(command.ExecuteScalar());
                }
                if (!reader.IsDBNull(1))
                    deviceData.UID = (string)reader["UID"];
                if (!reader.IsDBNull(2))
                    deviceData.Type = MapDeviceType(Convert.ToInt32(reader["Type"]));
                if (!reader.IsDBNull(3))
                    deviceData.State = Convert.ToInt32(reader["State"]);
                if (!reader.IsDBNull(4))
                    deviceData.Priority = Convert.ToInt32(reader["Priority"]);
                if (!reader.IsDBNull(5))
                    deviceData.Name = (string)reader["Name"];
                if (!reader.IsDBNull(6))
                    deviceData.HomeServer = (string)reader["HomeServer"];
                if (!reader.IsDBNull(7))
                    deviceData.Configuration = (string)reader["Configuration"];
                deviceData.Status = "";

                deviceDataList.Add(deviceData);
            }

            this.CloseConnection();

            return deviceDataList;
        }

        /// <summary>
        /// Flips the device's State using the value the caller passes, matching the row by ID.
        /// </summary>
        public void ChangeDeviceState(int id, int currentState)
        {
            int newstate = UpdatedObjectState(currentState);

            this.OpenConnection();

            string query = "UPDATE devices SET State=" + newstate + " where ID=" + id;

            SQLiteCommand command = new SQLiteCommand(query, m_dbConnection);
            command.ExecuteReader();

            this.CloseConnection();
        }

        /// <summary>
        /// Maps 2 to its own label; 1 and any other value map to the default label.
        /// </summary>
        private string MapTypeOfSource(int type)
        {
            string deviceTypeText = "";

            switch (type)
            {
                case 1:
                default:
                    deviceTypeText = "NetApp";
                    break;

                case 2:
                    deviceTypeText = "PoINT TAFS";
                    break;
            }

            return deviceTypeText;
        }

        /// <summary>
        /// The reverse of MapTypeOfSource: text matching neither label gives 1, the same as the
        /// default label.
        /// </summary>
        private int MapTypeOfSourceToInt(string type)
        {
            int displayType = 0;

            if (string.Equals(type, "NetApp"))
            {
                displayType = 1;
            }
            else if (string.Equals(type, "PoINT TAFS"))
            {
                displayType = 2;
            }
            else
            {
                displayType = 1;
            }

            return displayType;
        }

        /// <summary>
        /// Maps 1 to "Object Store" and 2 to "NAS"; 0 and any other value give "Unknown".
        /// </summary>
        private string MapDeviceType(int type)
        {
            string deviceTypeText = "";

            switch (type)
            {
                case 0:
                default:
                    deviceTypeText = "Unknown";
                    break;

                case 1:
                    deviceTypeText = "Object Store";
                    break;

                case 2:
                    deviceTypeText = "NAS";
                    break;
            }

            return deviceTypeText;
        }
        /// <summary>
        /// Returns the inner text of the first child of the FPolicy root named nodeType, or "" if
        /// there is none. For example, "&lt;FPolicy&gt;&lt;Mode&gt;4&lt;/Mode&gt;&lt;/FPolicy&gt;"
        /// with "Mode" gives "4". If the name appears more than once, SelectSingleNode still
        /// returns the first. Text that is not well-formed XML throws from LoadXml.
        /// </summary>
        private string StringToXMLParserForConfigurations(string text, string nodeType)
        {
            string returnValue = "";

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(text);

            foreach (XmlNode node in doc.SelectNodes("/FPolicy"))
            {
                foreach (XmlNode childrenNode in node.ChildNodes)
                {
                    if (string.Equals(childrenNode.Name, nodeType))
                    {
                        returnValue = node.SelectSingleNode(nodeType).InnerText;
                    }
                }
            }

            return returnValue;
        }
        /// <summary>
        /// Toggles a stored state: 1 gives 2 and 2 gives 1; 0 or any value outside the enum, such
        /// as 5, gives 2 (Disabled).
        /// </summary>
        int UpdatedObjectState(int currentState)
        {
            int newstate = 0;

            switch ((ObjectState)currentState)
            {
                case ObjectState.STATE_Unknown:
                default:
                    newstate = (int)ObjectState.STATE_Disabled;
                    break;

                case ObjectState.STATE_Enabled:
                    newstate = (int)ObjectState.STATE_Disabled;
                    break;

                case ObjectState.STATE_Disabled:
                    newstate = (int)ObjectState.STATE_Enabled;
                    break;
            }

            return newstate;

        }
        /// <summary>
        /// Gives the suffix shown after a server's last-update time: the failure codes 10 to 13 get
        /// a label with a leading space, and 0, 1 and any other value give "", so a good connection
        /// shows the time alone.
        /// </summary>
        private string ServerStatusToString(int status)
        {
            string stateText = "";

            switch ((ServerStatus)status)
            {
                case ServerStatus.CYTERIA_Failure:
                    stateText = " (Failure)";
                    break;

                case ServerStatus.CYTERIA_AccessDenied:
                    stateText = " (Access denied)";
                    break;

                case ServerStatus.CYTERIA_WrongVersion:
                    stateText = " (Wrong version)";
                    break;

                case ServerStatus.CYTERIA_LicenseFailure:
                    stateText = " (Not licensed)";
                    break;

                default:
                    break;
            }

            return stateText;
        }
    }
}
