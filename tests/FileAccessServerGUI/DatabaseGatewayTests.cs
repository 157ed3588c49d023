/*
 * Checks DatabaseGateway against a fresh SQLite file for each test, built from schema.sql in the
 * output folder and deleted by Dispose. Rows are seeded or changed with raw SQL through Exec and
 * read back through the gateway. The tests show how stored columns and XML become the gateway's
 * lists, and how state changes and removals act on related rows.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using FileAccessServerGUI;
using Xunit;

public class DatabaseGatewayTests : IDisposable
{
    /// <summary>
    /// GetTempFileName creates an empty file, which SQLite opens as a new database when the schema
    /// runs.
    /// </summary>
    readonly DatabaseGateway db = new DatabaseGateway { databaseFilePath = Path.GetTempFileName() };

    public DatabaseGatewayTests() => Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));

    public void Dispose() => File.Delete(db.databaseFilePath);

    /// <summary>
    /// Opens its own connection for each call and returns the first column of the first row as
    /// long. Statements without rows give null, which Convert.ToInt64 turns into 0.
    /// </summary>
    long Exec(string sql)
    {
        using (var c = new SQLiteConnection("Data Source=" + db.databaseFilePath))
        {
            c.Open();
            return Convert.ToInt64(new SQLiteCommand(sql, c).ExecuteScalar());
        }
    }

    [Fact]
    public void Configurations()
    {
        db.AddConfiguration("b-filer", "<FPolicy><CifsAddress>b.lab</CifsAddress><Other>keep</Other></FPolicy>");
        db.AddConfiguration("a-filer", "<FPolicy><CifsAddress>a.lab</CifsAddress><MgtAddress>m.lab</MgtAddress><OntapiUser>u</OntapiUser><OntapiPassword>p</OntapiPassword><Mode>2</Mode></FPolicy>");
        var list = db.GetConfigurationsData().InfoList;
        // a-filer, added second, is listed first.
        Assert.Equal(new[] { "a-filer", "b-filer" }, list.Select(c => c.Name));
        var a = list[0].AdditionalConfig;
        // The XML fields fill the additional config, and a newly added configuration starts in
        // state 1.
        Assert.Equal(("NetApp", 1, "a.lab", "m.lab", "u", "p", 2), (list[0].Type, list[0].State, a.SystemName, a.ManagementInterface, a.Username, a.Password, a.ServerMode));
        Assert.Equal(("", 3), (list[1].AdditionalConfig.Username, list[1].AdditionalConfig.ServerMode)); // no Mode: Secondary_Single

        var b = list[1];
        // Mode is passed as the text "4" and reads back as the number 4. The old ConfigText is
        // passed in, and the check below shows that unknown elements such as Other survive.
        db.UpdateConfiguration(b.ID, b.ConfigText, "c-filer", "c.lab", "cu", "cp", "4", "cm.lab");
        // Passing the current state 1 stores 2; the server and device tests show the same switch
        // between 1 and 2.
        db.ChangeConfigurationState(b.State, b.ID);
        b = db.GetConfigurationsData().InfoList[1];
        Assert.Equal(("c-filer", 2, "c.lab", "cm.lab", "cu", "cp", 4), (b.Name, b.State, b.AdditionalConfig.SystemName, b.AdditionalConfig.ManagementInterface, b.AdditionalConfig.Username, b.AdditionalConfig.Password, b.AdditionalConfig.ServerMode));
        Assert.Contains("<Other>keep</Other>", b.ConfigText);

        db.RemoveConfiguration(list[0].ID);
        Assert.Equal("c-filer", Assert.Single(db.GetConfigurationsData().InfoList).Name);
    }

    [Fact]
    public void Servers()
    {
        db.AddServer("s2.lab");
        db.AddServer("s1.lab");
        long fileTime = new DateTime(2024, 5, 6, 7, 8, 9).ToFileTime();
        Exec($"UPDATE servers SET LastAddress='10.0.0.1', Connection=11, LastUpdate={fileTime} where FQDN='s2.lab'");
        db.ChangeServerState("s1.lab", 1);
        var servers = db.GetServersData();
        // Given state 1, s1.lab now holds 2. With no data set, its address reads as empty, its
        // connection as 0 and its last update as null.
        Assert.Equal(("s1.lab", "", 0, 2, null), (servers[0].FQDN, servers[0].LastAddress, servers[0].Connection, servers[0].State, servers[0].LastUpdate));
        // Connection 11 makes the last update read as the local time text followed by (Access
        // denied).
        Assert.Equal(DateTime.FromFileTime(fileTime) + " (Access denied)", servers[1].LastUpdate);

        Exec("INSERT INTO devices(ID, HomeServer) VALUES (1,'s2.lab'),(2,'s2.lab'),(3,'s1.lab');" +
             "INSERT INTO instances VALUES (10,1),(11,2),(12,3)");
        // Removing s2.lab also deletes devices 1 and 2, which are homed there, and their instances
        // 10 and 11. That leaves only instance 12, hence a sum of 12.
        db.RemoveServer("s2.lab");
        Assert.Equal("s1.lab", Assert.Single(db.GetServersData()).FQDN);
        Assert.Equal(1, Exec("select count(*) from devices"));
        Assert.Equal(12, Exec("select sum(InstanceID) from instances")); // both removed devices lose their instances
    }

    [Fact]
    public void Devices()
    {
        Exec("INSERT INTO devices VALUES (1,'uid-b',2,1,5,'nas-b','s1.lab','<c/>'),(2,'uid-a',7,2,3,'a-dev','s1.lab',NULL);" +
             "INSERT INTO instances VALUES (10,1),(11,1)");
        var devices = db.GetDevicesData();
        // a-dev, ID 2, is listed first. It has no instance rows, so its count is 0; type code 7
        // reads Unknown, and its NULL configuration comes back null.
        Assert.Equal(("a-dev", 0, "Unknown", 2, 3, null), (devices[0].Name, devices[0].InstanceCount, devices[0].Type, devices[0].State, devices[0].Priority, devices[0].Configuration));
        var d = devices[1];
        // nas-b has two instance rows, and its type code 2 reads NAS.
        Assert.Equal((1, 2, "uid-b", "NAS", 1, 5, "s1.lab", "<c/>"), (d.ID, d.InstanceCount, d.UID, d.Type, d.State, d.Priority, d.HomeServer, d.Configuration));

        db.ChangeDeviceState(d.ID, d.State);
        db.ChangeDeviceState(devices[0].ID, devices[0].State);
        // Each call was given the device's current state, and the states swapped: a-dev goes from
        // 2 to 1, and nas-b from 1 to 2.
        Assert.Equal(new[] { 1, 2 }, db.GetDevicesData().Select(x => x.State));
    }
}
