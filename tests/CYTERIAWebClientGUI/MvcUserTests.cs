/*
 * Checks user administration and settings through the site's pages, mostly as admin, and asserts
 * both the page shown and the lines the REST process keeps in its users, permissions and
 * downloaddir files. Helpers read those files, pull a page's message text and list the values of
 * ticked boxes in the assignment dialogs. The tests change users, permissions and the download
 * directory of the fixture they share, so each one checks only the entries it changes itself.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

// The MVC web client's users and settings, run from the browser's side against a site of their own
// (these tests change its users, each other ones).
public class MvcUserTests : IClassFixture<MvcSiteFixture>
{
    /// <summary>
    /// SIDs of the admin, web and staff lines in the fixture's users file.
    /// </summary>
    const string Admin = "S-1-5-21-9-500", Web = "S-1-5-21-9-1000", Staff = "S-1-5-21-9-3000";
    readonly MvcSiteFixture site;
    public MvcUserTests(MvcSiteFixture site) => this.site = site;

    Browser As(string user) => new Browser(site, user + ":pw");

    /// <summary>
    /// Reads the current lines of a REST state file, such as users or permissions, after each
    /// change.
    /// </summary>
    string[] Rest(string file) => File.ReadAllLines(Path.Combine(site.Rest, file));

    /// <summary>
    /// The text of the message element, or an empty string when the page shows none.
    /// </summary>
    static string Message(Browser browser) => Regex.Match(browser.Html, "class=\"message\">([^<]*)<").Groups[1].Value;

    // The names ticked in a dialog's form, as the boxes' hidden fields name them.
    static string[] Ticked(string html) =>
        Regex.Matches(html, "value=\"([^\"]+)\" /><input checked=\"checked\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public void AdministratorListsUsersChangesPermissionsAndDeletesThem()
    {
        // web lacks the a flag, so the user list is refused with a message.
        Assert.Equal("You are not authorized to use this function.", Message(As("web").Get("User")));
        Browser admin = As("admin").Get("User");
        Assert.Contains(">web</a>", admin.Html);
        Assert.Contains(">staff</a>", admin.Html);
        admin.Get("User/Detail?SID=" + Web);
        // web's flags w show as storage access ticked and administrator unticked; its V1
        // assignment appears as Demo.
        Assert.Contains("<input checked=\"checked\" id=\"HasStvAccess\"", admin.Html);
        Assert.DoesNotContain("checked=\"checked\" id=\"IsAdmin\"", admin.Html);
        Assert.Contains(">Demo</a>", admin.Html);
        // Ticking web links and client policies; then administrator, which stands for storage access.
        admin.PostTo("User/Detail", ("SID", Web), ("HasStvAccess", "true"), ("HasWebLinkAccess", "true"), ("HasClientPoliciesAccess", "true"));
        // The stored flags grow from w to wlu, one letter for each ticked box.
        Assert.Contains(Web + "\tweb\twlu\t1", Rest("users"));
        Assert.Contains("checked=\"checked\" id=\"HasClientPoliciesAccess\"", admin.Html);
        admin.PostTo("User/Detail", ("SID", Web), ("IsAdmin", "true"), ("HasStvAccess", "true"));
        // With IsAdmin posted, the stored flags shrink to a alone.
        Assert.Contains(Web + "\tweb\ta\t1", Rest("users"));

        // Opened before the removal below; trying the same removal from it finds the permission
        // gone and reports it.
        Browser vault = As("admin").Get("Storage/Detail?vaultUID=V1");
        // With requestType=2 the site returns to the user's detail page, where Demo is gone, and
        // web's V1 line leaves the permissions file.
        admin.Submit("User/RemovePermission?SID=" + Web + "&VaultUID=V1&requestType=2");
        Assert.EndsWith("/User/Detail?SID=" + Web, admin.Url);
        Assert.DoesNotContain(">Demo</a>", admin.Html);
        Assert.DoesNotContain(Web + "\tV1\t", Rest("permissions"));
        Assert.Equal("User " + Web + " has no permission on storage vault V1.",
            Message(vault.Submit("User/RemovePermission?SID=" + Web + "&VaultUID=V1")));

        // Deleting the group staff also drops its line from the permissions file.
        admin.Get("User").Submit("User/Delete?SID=" + Staff);
        Assert.EndsWith("/User", admin.Url);
        Assert.DoesNotContain(">staff</a>", admin.Html);
        Assert.DoesNotContain(Staff + "\tV1\t", Rest("permissions"));
    }

    [Fact]
    public void AdministratorFindsAPrincipalInADomainAndAddsIt()
    {
        Browser admin = As("admin").Get("User/SelectDomain");
        Assert.Contains(">lab.example</a>", admin.Html);
        Assert.Contains(">partner.example</a>", admin.Html);
        admin.Get("User/AddADPrincipal?DomainName=lab.example");
        Assert.Contains("<td>Archivists (lab.example)</td>", admin.Html);
        // The add form's action is HTML-decoded and its leading slash trimmed, since pages are
        // requested by relative paths here; the path starts with newbie's SID from the directory
        // file.
        string add = HttpUtility.HtmlDecode(Regex.Match(admin.Html, "action=\"(/User/Add/S-1-5-21-9-5000[^\"]*)\"").Groups[1].Value);
        admin.Submit(add.TrimStart('/'));
        Assert.EndsWith("/User/Detail?SID=S-1-5-21-9-5000", admin.Url);
        // The new user is stored with a domain-qualified name and the flags w.
        Assert.Contains("S-1-5-21-9-5000\tnewbie@lab.example\tw\t1", Rest("users"));
        // The new user signs in.
        Assert.Contains("No storage vault is available.", As("newbie").Get("").Html);
    }

    [Fact]
    public void ATrustedDomainIsSearchedAsOneOfItsAccounts()
    {
        Browser admin = As("admin").Get("User/AddADPrincipal?DomainName=partner.example");
        // partner.example is trusted, so listing it asks for credentials before any search.
        Assert.Contains("<li>Credentials required</li>", admin.Html);
        admin.PostTo("User/AddADPrincipal", ("DomainName", "partner.example"), ("UserName", "dave"), ("Password", "wrong"), ("PrincipalName", ""));
        Assert.Contains("<li>Logon failure</li>", admin.Html);
        admin.PostTo("User/AddADPrincipal", ("DomainName", "partner.example"), ("UserName", "dave@partner.example"), ("Password", "secret"), ("PrincipalName", "dave"));
        Assert.Contains("<td>dave@partner.example</td>", admin.Html);
        // The search ended the impersonation.
        Assert.Contains("<li>Credentials required</li>", admin.Get("User/AddADPrincipal?DomainName=partner.example").Html);
    }

    [Fact]
    public void AdministratorAssignsVaultsToAUserAndUsersToAVault()
    {
        // admin has no line in the permissions file, so no vault is ticked.
        Browser admin = As("admin").Get("Storage/AssignStvVault?SID=" + Admin);
        Assert.Empty(Ticked(admin.Html));
        // The fields follow indexed list binding: each entry posts a vault ID and whether it is
        // selected.
        admin.PostTo("Storage/AssignStvVault", ("SID", Admin), ("VaultList[0].Vault.Id", "V1"), ("VaultList[0].Selected", "true"),
            ("VaultList[1].Vault.Id", "V2"), ("VaultList[1].Selected", "true"));
        Assert.Equal(new[] { "V1", "V2" }, Ticked(admin.Get("Storage/AssignStvVault?SID=" + Admin).Html));
        // Unticking V1 removes admin's V1 permission and returns to admin's detail page, which
        // lists only Other.
        admin.PostTo("Storage/AssignStvVault", ("SID", Admin), ("VaultList[0].Vault.Id", "V1"), ("VaultList[0].Selected", "false"),
            ("VaultList[1].Vault.Id", "V2"), ("VaultList[1].Selected", "true"));
        Assert.EndsWith("/User/Detail?SID=" + Admin, admin.Url);
        Assert.Contains(">Other</a>", admin.Html);
        Assert.DoesNotContain(">Demo</a>", admin.Html);
        Assert.DoesNotContain(Admin + "\tV1\t", Rest("permissions"));

        admin.Get("User/Assign?vaultUID=V2");
        // From the vault side, V2 lists admin as its only ticked user; posting web ticked and
        // admin unticked swaps the two in the permissions file.
        Assert.Equal(new[] { Admin }, Ticked(admin.Html));
        admin.PostTo("User/Assign", ("VaultUID", "V2"), ("UserList[0].User.SID", Admin), ("UserList[0].Selected", "false"),
            ("UserList[1].User.SID", Web), ("UserList[1].Selected", "true"));
        Assert.EndsWith("/Storage/Detail?vaultUID=V2", admin.Url);
        Assert.Contains("<td>web</td>", admin.Html);
        Assert.DoesNotContain("<td>admin</td>", admin.Html);
        Assert.Contains(Web + "\tV2\t", Rest("permissions"));
        Assert.DoesNotContain(Admin + "\tV2\t", Rest("permissions"));
    }

    [Fact]
    public void SettingsShowAndChangeTheDownloadDirectory()
    {
        Browser admin = As("admin").Get("Setting");
        // The page shows the current download directory and its disk usage as a percentage.
        Assert.Contains("value=\"" + site.Downloads + "\"", admin.Html);
        Assert.Matches("of .* used \\(\\d+%\\)", admin.Html);
        string other = Path.Combine(site.State, "other downloads"), locked = Path.Combine(site.State, "locked");
        Directory.CreateDirectory(other);
        admin.PostTo("Setting", ("DirectoryPath", other));
        Assert.Contains("value=\"" + other + "\"", admin.Html);
        // The new directory is written to the REST downloaddir file, and no message is shown.
        Assert.Equal(other, File.ReadAllText(Path.Combine(site.Rest, "downloaddir")));
        Assert.Equal("", Message(admin));
        // A folder that the web process may not list.
        Directory.CreateDirectory(locked);
        // chmod 000 takes every right away from the folder, so the web process cannot list it.
        Process.Start("chmod", "000 \"" + locked + "\"").WaitForExit();
        try
        {
            Assert.StartsWith("Directory is not accessible to web service: ", Message(admin.PostTo("Setting", ("DirectoryPath", locked))));
        }
        finally
        {
            // Runs even when the assertion fails, giving the owner full rights back so the folder
            // under State can be used again.
            Process.Start("chmod", "700 \"" + locked + "\"").WaitForExit();
        }
        // An empty path is refused with its own message.
        Assert.Equal("Directory cannot be empty.", Message(admin.PostTo("Setting", ("DirectoryPath", ""))));
    }
}
