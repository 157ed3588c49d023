/*
 * Builds the example form afresh for each test, with its fixed answers to the property control's
 * requests. Each test checks the form through the accessor interface, the control's child controls
 * and painted pixels. Child controls are found by walking the whole control tree and matching type
 * names. Buttons are pressed by invoking Control.OnClick, so no mouse input is needed. A theory
 * sets each vault type's settings and reads them back, and the facts cover answered requests, the
 * device dialog, file readers, and the common controls' layout and painting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ElvaRel.Ctrls;
using ElvaRel.Ctrls.Definitions;
using PoINT.Common;
using Xunit;
using static Members;


/// <summary>
/// Drives the control libraries 007, 008 and 013 in-process through the README example's Form:
/// ArchiveProperties beside the PoINT.Common controls, answering the control's requests as the
/// example does. Windows Forms runs on this thread, so these tests run apart from the others.
/// </summary>
[CollectionDefinition("ElvaRelCtrls", DisableParallelization = true)]
public class ElvaRelCtrlsCollection { }

/// <summary>The README example's Form.</summary>
class ExampleForm : Form
{
    public class VaultItem : AccordeonItem
    {
        public VaultItem(string name)
        {
            panelTitel.Controls.Add(new Label { Text = name, Dock = DockStyle.Fill });
            // The 90 set here is the open height that the accordion layout test expects of an
            // opened item.
            Size = new Size(180, 90);
        }
    }

    public readonly TitlePanel Title = new TitlePanel { Dock = DockStyle.Top, Height = 40, TitleText = "Storage Vault Properties" };
    public readonly BackgroundPanel Side = new BackgroundPanel { Dock = DockStyle.Left, Width = 200 };
    public readonly AccordeonControl Vaults = new AccordeonControl { Bounds = new Rectangle(10, 10, 180, 200) };
    /// <summary>
    /// The button and paint tests rely on this 120 by 30 size and sample its centre at (60, 15).
    /// </summary>
    public readonly Bitmap Picture = new Bitmap(120, 30);
    public readonly BitmapButton ShowButton;
    public readonly ArchiveProperties Properties = new ArchiveProperties { Dock = DockStyle.Fill };

    public ExampleForm()
    {
        Text = "Storage Vaults";
        ClientSize = new Size(860, 740);
        Vaults.Controls.Add(new VaultItem("Vault1"));
        Vaults.Controls.Add(new VaultItem("Vault2"));
        using (var g = Graphics.FromImage(Picture)) g.Clear(Color.SteelBlue);
        // The button is created here, after Picture has been cleared, so it receives the already
        // painted bitmap.
        ShowButton = new BitmapButton { ActiveBitmap = Picture, Location = new Point(40, 250) };
        Side.Controls.Add(Vaults);
        Side.Controls.Add(ShowButton);
        // Docked controls are laid out in reverse order of adding. Title takes the top strip
        // first, Side takes the left edge below it, and Properties, added first, fills what
        // remains.
        Controls.Add(Properties);
        Controls.Add(Side);
        Controls.Add(Title);
        // These handlers give the fixed answers the request and dialog tests expect: a data
        // source, an account, a policy of the asked type, a capacity-tier path, and two devices
        // for the selection dialog.
        Properties.DataSourceRequested += (s, e) => e.Value = @"D:\projects";
        Properties.UserAccountAndPwRequired += (s, e) => e.UserAccount = @"FILER\admin";
        Properties.PolicyRequested += (s, e) => e.Policy = new ElvaRel.Ctrls.Policy(e.Type, "Archive after 30 days", 1);
        Properties.Tier2TargetRequired += (s, e) => e.Path = @"\\nas\capacity";
        Properties.DeviceListRequested += (s, e) => e.Devices = new[] { new Device(1, "Jukebox 1", DeviceType.Jukebox, false), new Device(2, "Tape Library", DeviceType.Tape, false) };
        // Control.Visible reads false while the form is hidden, so showing the form here is what
        // lets the visibility, layout and painting checks see real values.
        Show();
    }
}

[Collection("ElvaRelCtrls")]
public class ArchivePropertiesTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance of the class for each test case, so every test gets its own
    /// form, and Dispose closes it.
    /// </summary>
    readonly ExampleForm form = new ExampleForm();
    /// <summary>
    /// The same control seen through its accessor interface, which the tests use to write settings
    /// and read them back.
    /// </summary>
    IArchivePropertyAccessor Vault => form.Properties;

    public void Dispose() => form.Dispose();

    /// <summary>
    /// Yields the control itself and then all of its descendants, depth first, so a lookup does not
    /// need to know how deeply a row is nested.
    /// </summary>
    static IEnumerable<Control> All(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));

    /// <summary>The controls of an internal type (by name) under a page of ArchiveProperties.</summary>
    List<Control> Find(string page, string type) => All((Control)Field(form.Properties, page)).Where(c => c.GetType().Name == type).ToList();

    /// <summary>
    /// Reads a public instance property by name through reflection, for controls that the tests
    /// know only by their type name.
    /// </summary>
    static object Property(object o, string name) => o.GetType().GetProperty(name).GetValue(o);

    /// <summary>
    /// Invokes the protected Control.OnClick, which raises Click as a user's click would, with no
    /// mouse movement or focus needed.
    /// </summary>
    static void Click(Control c) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });

    /// <summary>Clicks the Add button of a list row.</summary>
    static void ClickAdd(Control row) => Click((Control)Field(row, "addButton1"));

    /// <summary>
    /// The text a list row shows in its labelHeadContent label, which the tests compare with what
    /// the accessor holds.
    /// </summary>
    static string Shown(Control row) => ((Label)Field(row, "labelHeadContent")).Text;

    [GuiTheory]
    [InlineData(StorageVaultType.Standard, true)]
    [InlineData(StorageVaultType.TAFS, true)]
    [InlineData(StorageVaultType.VFS, true)]
    [InlineData(StorageVaultType.NetApp_7Mode, true)]
    [InlineData(StorageVaultType.NetApp_cDotMode, true)]
    [InlineData(StorageVaultType.EFM, true)]
    [InlineData(StorageVaultType.Database, false)]
    [InlineData(StorageVaultType.VFS2, false)]
    public void SettingsSetThroughTheAccessorShowInThePanelsAndComeBack(StorageVaultType type, bool threeTier)
    {
        // Only the type is set before the checks below, so the type alone decides the three-tier
        // flag and the navigation panel: true for six types, false for Database and VFS2.
        Vault.StorageVaultType = type;
        Assert.Equal(threeTier, Vault.IsThreeTier);
        Assert.Equal(threeTier, ((Control)Field(form.Properties, "navigationPanel_3Tier1")).Visible);
        // A VFS vault has only its archive tier, and that page shows.
        Assert.Equal(type == StorageVaultType.VFS, ((Control)Field(form.Properties, "panel_Tier31")).Visible);

        // Type-specific rows of the tier 1 page.
        if (type == StorageVaultType.TAFS)
        {
            // The client computer set here is the same one named in the UNC data source set below.
            Vault.TAFSClientComputer = "CLIENT1";
            Vault.WriteProtectionMode = WriteProtectionMode.AfterPurge;
            Assert.Equal(WriteProtectionMode.AfterPurge, Vault.WriteProtectionMode);
        }
        Vault.DataSources = new[] { type == StorageVaultType.TAFS ? @"\\CLIENT1\share\dir" : @"D:\data" };
        // For TAFS the row shows the path without its \\CLIENT1 prefix, as share\dir, while the
        // accessor still returns the full UNC path; other types show the path as given.
        Assert.Equal(type == StorageVaultType.TAFS ? @"share\dir" : @"D:\data", Shown(Find("panel_Tier11", "DataSourceRow")[0]));
        Assert.Equal(type == StorageVaultType.TAFS ? @"\\CLIENT1\share\dir" : @"D:\data", Vault.DataSources.Single());
        if (type == StorageVaultType.NetApp_7Mode || type == StorageVaultType.EFM)
        {
            Vault.NfsParam = "vers=3";
            // The NFS parameter box is expected to be the only cue-banner text box on the page
            // with text; Single throws if more than one has text.
            Assert.Equal("vers=3", Find("panel_Tier11", "TextBoxWithCueBanner").Single(t => t.Text != "").Text);
        }
        if (type == StorageVaultType.NetApp_cDotMode)
        {
            Vault.ManagementAddress = "10.0.0.5";
            Assert.Equal("10.0.0.5", Vault.ManagementAddress);
        }
        if (type == StorageVaultType.Standard)
        {
            Vault.SymLinkPath = @"D:\links";
            Vault.CaseSensitivityOption = CaseSensitivityOption.CaseNotSet;
            // A click on the page's check box comes back through the accessor.
            ((CheckBox)Field(Find("panel_Tier11", "CaseSensitiveCheckBoxRow")[0], "caseSensitiveEnableCheckbox")).Checked = true;
            // The option was CaseNotSet before the box was checked, so CaseEnabled here shows that
            // the check box writes back into the accessor's value.
            Assert.Equal(CaseSensitivityOption.CaseEnabled, Vault.CaseSensitivityOption);
            Assert.Equal(@"D:\links", Vault.SymLinkPath);
            // Removing deleted files after a number of jobs, then switched off.
            form.Properties.NotFoundMinJobs = 5;
            // Setting zero after five checks that the count can be switched off and reads back as
            // zero, not as the earlier value.
            form.Properties.NotFoundMinJobs = 0;
            Assert.Equal(0, form.Properties.NotFoundMinJobs);
        }

        // Tiers 2 and 3, policies and schedules.
        Vault.Tier2Targets = new[] { new Tier2Target { Path = @"\\nas\cap" } };
        // The capacity-tier row shows the target's path unchanged.
        Assert.Equal(@"\\nas\cap", Shown(Find("panel_Tier21", "CapacityTierDeviceRow")[0]));
        Vault.ArchivePolicies = new[] { new ElvaRel.Ctrls.Policy(PolicyType.Archive, "Yearly", 7) };
        Assert.Equal("Yearly", Vault.ArchivePolicies.Single().Name);
        Vault.ArchiveSchedule = new Schedule { ScheduleType = ScheduleType.Weekly, DayOfWeek = ElvaRel.Ctrls.DayOfWeek.Friday, Multiplier = 2, StartHour = 22, StartMinute = 30 };
        var schedule = Vault.ArchiveSchedule;
        Assert.Equal((ScheduleType.Weekly, ElvaRel.Ctrls.DayOfWeek.Friday, 2, 22, 30), (schedule.ScheduleType, schedule.DayOfWeek, schedule.Multiplier, schedule.StartHour, schedule.StartMinute));
        // 5L << 30 is 5 × 1,073,741,824 = 5,368,709,120 bytes, which the size control shows as 5
        // GByte. The long literal keeps the shift from overflowing int.
        Vault.ArchiveTierThreshold = 5L << 30;
        Vault.PerformanceTierThreshold = 85;
        Assert.Equal((5L << 30, 85), (Vault.ArchiveTierThreshold, Vault.PerformanceTierThreshold));
        Assert.Equal("5 GByte", Find("panel_ArchivePolicies", "SizeControl").Single().Text);
        Vault.StorageDevices = new[] { new Device(3, "Jukebox 3", DeviceType.Jukebox, false) };
        Assert.Equal("Jukebox 3", Shown(Find("panel_Tier31", "StorageDeviceRow")[0]));
        Vault.LogLevel = LogLevel.Detailed;
        // FileAge is 30 × 86,400 = 2,592,000 seconds, thirty days, and the threshold is 2 to the
        // 30th. Both read back as ulong, hence the UL literals in the expected tuple.
        Vault.FileDeletionSettings = new FileDeletionSettings { FileAge = 30 * 86400, TriggerVolumeCleanupEnabled = true, CleanupThresold = 1073741824 };
        Assert.Equal((30UL * 86400, true, 1073741824UL), (Vault.FileDeletionSettings.FileAge, Vault.FileDeletionSettings.TriggerVolumeCleanupEnabled, Vault.FileDeletionSettings.CleanupThresold));
        // The cycle and age values read back as uint, so the expected tuple uses U literals for
        // Assert.Equal to compare matching types.
        Vault.Vfs2Settings = new Vfs2Param { m_minCycleSec = 600, m_maxCycleSec = 3600, m_minFileAgeSec = 30 };
        Assert.Equal((600U, 3600U, 30U), (Vault.Vfs2Settings.m_minCycleSec, Vault.Vfs2Settings.m_maxCycleSec, Vault.Vfs2Settings.m_minFileAgeSec));
        Vault.IsDelayedPurgeEnabled = true;
        Vault.CopyPermissions = true;
        Assert.True(Vault.IsDelayedPurgeEnabled && Vault.CopyPermissions);

        // A choice in the logging row comes back through the accessor.
        var logging = Find("panel_Tier31", "LoggingRow")[0];
        // Once LogLevel is Detailed, the row's last combo box sits at index 2. Choosing index 1
        // then reads back as Standard, so the row maps list positions to levels in both
        // directions.
        Assert.Equal(2, All(logging).OfType<ComboBox>().Last().SelectedIndex);
        All(logging).OfType<ComboBox>().Last().SelectedIndex = 1;
        Assert.Equal(LogLevel.Standard, Vault.LogLevel);
    }

    [GuiFact]
    public void RequestsReachTheHostAndItsAnswersShow()
    {
        Vault.StorageVaultType = StorageVaultType.NetApp_cDotMode;

        // Data source, and the login that the cluster mode asks for it.
        ClickAdd(Find("panel_Tier11", "DataSourceRow")[0]);
        // One Add click raised both the data source request and the account request, and the
        // accessor holds both answers from the form's handlers.
        Assert.Equal(@"D:\projects", Vault.DataSources.Single());
        Assert.Equal(@"FILER\admin", Vault.UserAccount);
        Assert.Contains(Find("panel_Tier11", "OntapiLoginRow").SelectMany(All).OfType<Label>(), l => l.Text == @"FILER\admin");

        // Archive policy: the row shows it and a new empty row follows.
        var policies = (Control)Field(Field(form.Properties, "panel_ArchivePolicies"), "listControlPolicies");
        // Before the click, the list holds exactly one PolicyRow; Single throws on any other
        // count.
        ClickAdd(policies.Controls.Cast<Control>().Single(c => c.GetType().Name == "PolicyRow"));
        Assert.Equal("Archive after 30 days", Vault.ArchivePolicies.Single().Name);
        // After the add, the filled row comes first and a fresh row reading Not selected follows
        // it, giving exactly two rows in this order.
        Assert.Equal(new[] { "Archive after 30 days", "Not selected" }, policies.Controls.Cast<Control>().Where(c => c.GetType().Name == "PolicyRow").Select(Shown));

        // Capacity tier target.
        ClickAdd(Find("panel_Tier21", "CapacityTierDeviceRow")[0]);
        // The path comes from the form's Tier2TargetRequired handler, and both the accessor and
        // the row show it.
        Assert.Equal(@"\\nas\capacity", Vault.Tier2Targets.Single().Path);
        Assert.Equal(@"\\nas\capacity", Shown(Find("panel_Tier21", "CapacityTierDeviceRow")[0]));
    }

    [GuiFact]
    public void ATier3DeviceIsPickedInTheDeviceSelectionDialog()
    {
        // The product name set here is expected as the device dialog's title, which is checked
        // after the dialog has closed.
        form.Properties.SetProductName("Vault Manager");
        string dialogTitle = null;
        var buttonsShown = new List<bool>();
        Color[] nameColors = null;
        int changes = 0;
        form.Properties.StorageDeviceChanged += (s, e) => changes++;
        using (new Answerer(() =>
        {
            // The callback does nothing until a form whose type is named DeviceSelectionDialog is
            // open. It acts only on its first pass, because dialogTitle is set there and the guard
            // then returns.
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DeviceSelectionDialog");
            if (dialog == null || dialogTitle != null) return;
            // Each button's screen origin is converted into the dialog's client coordinates, so
            // the containment test compares rectangles in the same space.
            dialogTitle = dialog.Text;
            // Both buttons lie whole in the dialog, and an unselected device's name is dark on white.
            foreach (Button b in All(dialog).OfType<Button>())
                buttonsShown.Add(dialog.ClientRectangle.Contains(new Rectangle(dialog.PointToClient(b.PointToScreen(Point.Empty)), b.Size)));
            // The item is matched by the Device it carries, read through reflection; Tape Library
            // is the second device the form's DeviceListRequested handler supplies.
            var item = All(dialog).First(c => c.GetType().Name == "DeviceSelectionItem" && ((Device)Property(c, "Device")).Name == "Tape Library");
            nameColors = new[] { item.ForeColor, item.BackColor };
            // The colours were read before this click selects the item, so they are those of an
            // unselected entry.
            Click(item);
            All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        }, 100))
            ClickAdd(Find("panel_Tier31", "StorageDeviceRow")[0]);

        Assert.Equal("Vault Manager", dialogTitle);
        Assert.Equal(new[] { true, true }, buttonsShown);
        // Brightness below 0.5 for the text and above 0.5 for the background means dark on light,
        // without tying the test to exact colours.
        Assert.True(nameColors[0].GetBrightness() < 0.5 && nameColors[1].GetBrightness() > 0.5);
        Assert.Equal("Tape Library", Vault.StorageDevices.Single().Name);
        Assert.Equal("Tape Library", Shown(Find("panel_Tier31", "StorageDeviceRow")[0]));
        // At least one StorageDeviceChanged event fired for the pick; the exact number is not
        // fixed.
        Assert.True(changes > 0);
    }

    [GuiFact]
    public void RetentionPoliciesAndLabelEditorFilesAreRead()
    {
        // A uniquely named folder under the temp path; the finally block deletes the whole tree
        // even when an assertion fails.
        string dir = Path.Combine(Path.GetTempPath(), "erc-" + Guid.NewGuid().ToString("N"));
        try
        {
            // Retention policies: saved into a new folder and read back.
            string file = Path.Combine(dir, "policies", "retention.xml");
            var list = new RetentionPolicyList { new RetentionPolicy { PolicyName = "10 years" }, new RetentionPolicy { PolicyName = "Legal hold" } };
            // The policies folder does not exist yet, so this save must create it before writing
            // the file.
            RetentionPolicyLoader.SaveToFile(file, list);
            Assert.Equal(new[] { "10 years", "Legal hold" }, RetentionPolicyLoader.LoadFromFile(file).Select(p => p.PolicyName));

            // A label editor file of format 2: header, description, then the preview image.
            string mark = (string)typeof(LabelHeader).GetField("POINT_FILEMARK", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var preview = new MemoryStream();
            new Bitmap(32, 16).Save(preview, System.Drawing.Imaging.ImageFormat.Png);
            string label = Path.Combine(dir, "label.lbl");
            // Written field by field in this order: the mark taken from LabelHeader's own
            // constant, two uint values, a description of 256 bytes, a long, and then the
            // preview's PNG bytes.
            using (var w = new BinaryWriter(File.Create(label)))
            {
                w.Write(Encoding.ASCII.GetBytes(mark));
                w.Write(1u);
                w.Write(2u);
                w.Write(Encoding.ASCII.GetBytes("Archive label".PadRight(256, '\0')));
                w.Write(295L);
                w.Write(preview.ToArray());
            }
            var header = new LabelHeader(label);
            Assert.True(header.IsLabelEditorFile);
            // The stored description keeps its zero padding to 256 bytes, so trailing nulls are
            // trimmed before comparing.
            Assert.Equal("Archive label", header.Description.TrimEnd('\0'));
            // The preview decodes to the 32 by 16 bitmap saved above.
            Assert.Equal(new Size(32, 16), header.Preview.Size);
            // The retention XML file starts without the mark, so it is not taken for a label
            // editor file.
            Assert.False(new LabelHeader(file).IsLabelEditorFile);
        }
        finally
        {
            // Exists covers the case where the test failed before the folder was created.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }
    }

    static Bitmap Paint(Control c)
    {
        // The control is rendered as currently laid out into a bitmap of its own size, so pixel
        // positions are control coordinates.
        var bmp = new Bitmap(c.Width, c.Height);
        c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
        return bmp;
    }

    [GuiFact]
    public void PoINTCommonControlsLayOutAndPaint()
    {
        // Accordion: the first item is open, the second shows its title strip below it; a click
        // on the second's title opens it and closes the first.
        var items = form.Vaults.Controls.Cast<Control>().ToList();
        var strip = items[1].Controls["panelTitel"];
        // The open first item is 90 high, and the closed second item shows only its title strip
        // and sits at 93, three pixels below the first.
        Assert.Equal((90, strip.Height, 93), (items[0].Height, items[1].Height, items[1].Top));
        // The click goes to the strip's label, the only child that VaultItem adds to panelTitel.
        Click(strip.Controls[0]);
        // Now the first item shrinks to the strip height, and the second opens to 90 and starts
        // three pixels below the shrunk first item.
        Assert.Equal((strip.Height, 90, strip.Height + 3), (items[0].Height, items[1].Height, items[1].Top));

        // The bitmap button takes its picture's size and paints it; the background panel paints
        // its fill, the title panel its text.
        Assert.Equal(form.Picture.Size, form.ShowButton.Size);
        // (60, 15) is the centre of the 120 by 30 picture that was cleared to SteelBlue.
        Assert.Equal(Color.SteelBlue.ToArgb(), Paint(form.ShowButton).GetPixel(60, 15).ToArgb());
        // (100, 400) lies inside the 200-wide side panel, below both the accordion and the button,
        // where only the panel's fill is painted.
        Assert.Equal(Color.FromArgb(84, 84, 84).ToArgb(), Paint(form.Side).GetPixel(100, 400).ToArgb());
        var title = Paint(form.Title);
        // At least one pixel of row 20 within the first 200 columns differs from the top-left
        // corner, which shows that text was drawn over the background.
        Assert.Contains(Enumerable.Range(0, 200), x => title.GetPixel(x, 20).ToArgb() != title.GetPixel(0, 0).ToArgb());
    }
}
