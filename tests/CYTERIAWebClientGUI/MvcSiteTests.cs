/*
 * Drives the web client over HTTP as the fixture's users and checks the returned HTML, JSON and
 * headers, as well as the files the REST process keeps under site.Rest. Helpers build DataBrowser
 * URLs, post a copy selection the way the page does, read the job table from the status poll, and
 * pull a download link or a message out of a page. Most entry IDs are looked up by name with
 * MvcSiteFixture.Ids, starting from the root ID 0. Every test of the class runs against one shared
 * fixture, so vault flags, cache and jobs carry over between them.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;
using Xunit;

// The MVC web client's jobs, run from the browser's side against the site served by the stand-ins.
public class MvcSiteTests : IClassFixture<MvcSiteFixture>
{
    /// <summary>
    /// xUnit gives every test of this class the same fixture instance, so each test sees the users,
    /// vaults and jobs left by the others.
    /// </summary>
    readonly MvcSiteFixture site;
    public MvcSiteTests(MvcSiteFixture site) => this.site = site;

    /// <summary>
    /// Every login in the fixture's logins file has the password pw, so the user:pw pair is built
    /// from the name alone; the wrong-password case creates its Browser directly.
    /// </summary>
    Browser As(string user) => new Browser(site, user + ":pw");

    /// <summary>
    /// currentId 0 is the vault's root; startIndex is the first entry of a page, e.g. 100 for the
    /// second page when pages hold 100 entries.
    /// </summary>
    static string Browse(string vault, string id, int start = 0) =>
        "Storage/DataBrowser?vaultId=" + vault + "&currentId=" + id + "&startIndex=" + start;

    // Ticks the entries on the page and presses Copy, as the page's script does.
    static Browser Copy(Browser browser, string page, params string[] ids)
    {
        // The page is fetched first so that browser.Url holds the folder or history page, which
        // goes out as currentURL; the ids become an array text such as [4,7].
        browser.Get(page);
        return browser.PostTo("Storage/CopySelectedFiles", ("selectedFileList", "[" + string.Join(",", ids) + "]"), ("vaultID", "V1"), ("currentURL", browser.Url));
    }

    // The copy jobs' table of the status poll.
    static string Jobs(Browser browser) => (string)JObject.Parse(browser.Get("Storage/CheckCopyJobStatus").Html)["Notification"];

    // The job folder and job ID of a Download link.
    static (string folder, string job) DownloadLink(string html)
    {
        // The page HTML-encodes the ampersand, hence &amp;; the path runs to the next & or quote
        // and is URL-decoded into the job folder on disk. With no link, both values come back as
        // empty strings.
        Match link = Regex.Match(html, "Download\\?SourcePath=([^&\"]+)&amp;JobID=(\\d+)");
        return (HttpUtility.UrlDecode(link.Groups[1].Value), link.Groups[2].Value);
    }

    /// <summary>
    /// Takes the text of the first element with class message up to the next tag; an empty string
    /// means the page showed no message.
    /// </summary>
    static string Error(Browser browser) => Regex.Match(browser.Html, "class=\"message\">([^<]*)<").Groups[1].Value;

    [Fact]
    public void SignedInUserListsVaultsAndOpensADetail()
    {
        // admin sees V2 as well, although the permissions file assigns V1 only, and only to web
        // and staff.
        string list = As("admin").Get("").Html;
        Assert.Contains(">Demo</a>", list);
        Assert.Contains(">Other</a>", list);
        // A web user sees the vaults assigned to the user only.
        list = As("web").Get("").Html;
        Assert.Contains(">Demo</a>", list);
        Assert.DoesNotContain(">Other</a>", list);
        // The principals come from the permissions file: web as a User and staff as a Group, each
        // with the flags w from the users file.
        string detail = As("web").Get("Storage/Detail?vaultUID=V1").Html;
        Assert.Contains("<tr><th>Archive tier</th><td>9 Byte (2 files)</td></tr>", detail);
        Assert.Contains("<tr><td>web</td><td>User</td><td>w</td></tr>", detail);
        Assert.Contains("<tr><td>staff</td><td>Group</td><td>w</td></tr>", detail);
    }

    [Fact]
    public void OnlyAnAdministratorActivatesAndDeactivates()
    {
        // web lacks the a flag that admin has in the users file, so deactivation is refused and
        // the active field of the vaults file's first line stays 1.
        Browser web = As("web").Get("Storage/Detail?vaultUID=V1").Submit("Storage/Deactivate?vaultUID=V1");
        Assert.Equal("You are not authorized to use this function.", Error(web));
        Assert.Contains("\t1\t", File.ReadAllLines(Path.Combine(site.Rest, "vaults"))[0]);
        // admin is sent back to the detail page, which shows Inactive, and the field becomes 0;
        // the Activate below restores 1 so the other tests find V1 active.
        Browser admin = As("admin").Get("Storage/Detail?vaultUID=V1").Submit("Storage/Deactivate?vaultUID=V1");
        Assert.Contains("/Storage/Detail?vaultUID=V1", admin.Url);
        Assert.Contains("Inactive", admin.Html);
        Assert.Contains("\t0\t", File.ReadAllLines(Path.Combine(site.Rest, "vaults"))[0]);
        Assert.Contains("value=\"Deactivate\"", admin.Submit("Storage/Activate?vaultUID=V1").Html);
        Assert.Contains("\t1\t", File.ReadAllLines(Path.Combine(site.Rest, "vaults"))[0]);
    }

    [Fact]
    public void SignInGoesThroughGroupsAndRefusesOthers()
    {
        // member has no line in the users file; it gets in through the staff group SID listed with
        // its login, and that group's permission shows Demo.
        Assert.Contains(">Demo</a>", As("member").Get("").Html);
        // Neither stranger's SID nor any group of it is known to the server, so the refusal comes
        // as a page message, not an HTTP error.
        Assert.Equal("The user is not allowed to use the web client.", Error(As("stranger").Get("")));
        // A wrong password fails at the HTTP level: the 401 arrives as a WebException whose
        // response carries a Basic challenge.
        var response = (HttpWebResponse)Assert.Throws<WebException>(() => new Browser(site, "admin:wrong").Get("")).Response;
        Assert.Equal(401, (int)response.StatusCode);
        Assert.StartsWith("Basic realm=", response.Headers["WWW-Authenticate"]);
    }

    [Fact]
    public void BrowsesAFolderPageByPage()
    {
        Browser browser = As("web").Get(Browse("V1", "0"));
        Assert.Single(MvcSiteFixture.Ids(browser.Html, "docs"));
        string many = MvcSiteFixture.Ids(browser.Html, "many").Single();
        browser.Get(Browse("V1", many));
        // many holds 120 files and a page holds 100, so the first page shows entries 1 to 100 with
        // no Previous; its HTML-decoded Next link leads to 101 to 120, ending with f119.txt and
        // with no Next.
        Assert.Contains("Entries 1 to 100 of 120", browser.Html);
        Assert.Equal(100, Regex.Matches(browser.Html, "name=\"entry\"").Count);
        Assert.DoesNotContain(">Previous<", browser.Html);
        browser.Get(HttpUtility.HtmlDecode(Regex.Match(browser.Html, "<a href=\"([^\"]+)\">Next</a>").Groups[1].Value));
        Assert.Contains("Entries 101 to 120 of 120", browser.Html);
        Assert.Single(MvcSiteFixture.Ids(browser.Html, "f119.txt"));
        Assert.Contains(">Previous<", browser.Html);
        Assert.DoesNotContain(">Next<", browser.Html);
    }

    [Fact]
    public void SearchesAndShowsAFilesVersions()
    {
        // The key is given as B.TXT and still finds docs/b.txt, whose path is shown with
        // backslashes.
        Browser browser = As("web").Get("Storage/Search?searchKey=B.TXT&vault_ID=V1&vault_Name=Demo&parent_ID=1&selectedSearchOption=1&startIndex=0&requestUrl=/");
        Assert.Contains("<td>\\docs\\b.txt</td>", browser.Html);
        Assert.Single(MvcSiteFixture.Ids(browser.Html, "b.txt"));
        string many = MvcSiteFixture.Ids(browser.Get(Browse("V1", "0")).Html, "many").Single();
        // Option 2 with many as the parent finds nothing, because b.txt lies in docs; the option 1
        // search above started from parent 1 and found it.
        Assert.Contains("Nothing found.", browser.Get("Storage/Search?searchKey=b.txt&vault_ID=V1&vault_Name=Demo&parent_ID=" + many + "&selectedSearchOption=2&startIndex=0&requestUrl=/").Html);
        string docs = MvcSiteFixture.Ids(browser.Get(Browse("V1", "0")).Html, "docs").Single();
        string a = MvcSiteFixture.Ids(browser.Get(Browse("V1", docs)).Html, "a.txt").Single();
        // The history lists a.txt twice, the current file and its one older version, whose time is
        // shown in OldVersion's default string form.
        browser.Get("Storage/VersionHistory?vaultId=V1&parentId=" + docs + "&fileID=" + a);
        Assert.Equal(2, MvcSiteFixture.Ids(browser.Html, "a.txt").Count);
        Assert.Contains("<td>" + MvcSiteFixture.OldVersion + "</td>", browser.Html);
    }

    [Fact]
    public void CopiesFilesAndVersionsAndThePollShowsTheJobs()
    {
        Browser browser = As("web");
        string docs = MvcSiteFixture.Ids(browser.Get(Browse("V1", "0")).Html, "docs").Single();
        string folder = Browse("V1", docs), a = MvcSiteFixture.Ids(browser.Get(folder).Html, "a.txt").Single();
        // The copy finishes within the response; its Download link names the job folder, where
        // a.txt lands with its current content.
        Copy(browser, folder, a);
        Assert.Contains("Copy job completed successfully.", browser.Html);
        var (current, job) = DownloadLink(browser.Html);
        Assert.Equal("current a", File.ReadAllText(Path.Combine(current, "a.txt")));
        string history = "Storage/VersionHistory?vaultId=V1&parentId=" + docs + "&fileID=" + a;
        // The last a.txt entry of the history is taken as the older version; its copy is named
        // with the version time inserted before the extension, in the yyyy-MM-dd HH-mm-ss form of
        // OldVersion.
        string old = MvcSiteFixture.Ids(browser.Get(history).Html, "a.txt").Last();
        Copy(browser, history, old);
        var (version, _) = DownloadLink(browser.Html);
        Assert.Equal("old a", File.ReadAllText(Path.Combine(version, "a (" + MvcSiteFixture.OldVersion.ToString("yyyy-MM-dd HH-mm-ss") + ").txt")));
        // The poll's table tells the two jobs apart as entries and versions, each counting one,
        // and offers removal of the first job.
        string jobs = Jobs(browser);
        Assert.Contains("Copy of 1 entries from Demo", jobs);
        Assert.Contains("Copy of 1 versions from Demo", jobs);
        Assert.Contains("RemoveJob?JobID=" + job + "\"", jobs);
        Assert.DoesNotContain("JOB_FAILED", jobs);
    }

    [Fact]
    public void RestartsAndRemovesJobsAndClearsTheCache()
    {
        Browser browser = As("member");
        string docs = MvcSiteFixture.Ids(browser.Get(Browse("V1", "0")).Html, "docs").Single(), folder = Browse("V1", docs);
        browser.Get(folder);
        string added = Path.Combine(site.Vault, "docs/added.txt");
        File.WriteAllText(added, "added");
        // The listing was cached by the previous fetch, so the file just written to the vault does
        // not appear until ClearCache.
        Assert.Empty(MvcSiteFixture.Ids(browser.Get(folder).Html, "added.txt"));
        browser.PostTo("Storage/ClearCache");
        // Polls up to 50 times at 100 ms, about 5 seconds, until the refreshed listing shows
        // added.txt.
        for (int i = 0; i < 50 && MvcSiteFixture.Ids(browser.Get(folder).Html, "added.txt").Count == 0; i++) Thread.Sleep(100);
        string id = MvcSiteFixture.Ids(browser.Html, "added.txt").Single();
        // A job whose file went away fails; once the file is back, its restart succeeds.
        File.Delete(added);
        // The file was deleted after its ID was read, so the copy fails with a not-found message,
        // and the failed job's restart link supplies its ID.
        Copy(browser, folder, id);
        Assert.Contains("<p>File added.txt not found.</p>", browser.Html);
        string job = Regex.Match(Jobs(browser), "RestartJob\\?JobID=(\\d+)&").Groups[1].Value;
        File.WriteAllText(added, "added");
        // An AJAX restart answers with an empty JSON object while the copy runs afterwards, so the
        // poll is repeated for up to about 5 seconds until a Download link appears.
        Assert.Equal("{}", browser.Submit("Storage/RestartJob?JobID=" + job + "&isAjaxRequest=True", Jobs(browser)).Html);
        string jobs = null;
        for (int i = 0; i < 50 && !(jobs = Jobs(browser)).Contains("Download?SourcePath="); i++) Thread.Sleep(100);
        var (copied, _) = DownloadLink(jobs);
        Assert.Equal("added", File.ReadAllText(Path.Combine(copied, "added.txt")));
        string shown = Jobs(browser);
        // Removal answers {"result":true}, drops the job from the next poll and deletes its copied
        // folder; a second removal of the same ID reports it as not found.
        Assert.Equal("{\"result\":true}", browser.Submit("Storage/RemoveJob?JobID=" + job, shown).Html);
        Assert.DoesNotContain("JobID=" + job + "\"", Jobs(browser));
        Assert.False(Directory.Exists(copied));
        Assert.Contains("Job " + job + " not found.", browser.Submit("Storage/RemoveJob?JobID=" + job, shown).Html);
    }

    [Fact]
    public void DownloadsAJobFolderSharesItAndDownloadsAFile()
    {
        Browser browser = As("web");
        string docs = MvcSiteFixture.Ids(browser.Get(Browse("V1", "0")).Html, "docs").Single();
        // Copying docs from the root places the folder itself in the job folder, so the zip's
        // entry names start with docs/; sorting makes the assertion independent of entry order.
        Copy(browser, Browse("V1", "0"), docs);
        var (folder, job) = DownloadLink(browser.Html);
        byte[] zip = browser.Get("Storage/Download?SourcePath=" + HttpUtility.UrlEncode(folder) + "&JobID=" + job).Data;
        Assert.Equal("application/zip", browser.Headers["Content-Type"]);
        using (var archive = new ZipArchive(new MemoryStream(zip)))
        {
            Assert.Equal(new[] { "docs/a.txt", "docs/b.txt" }, archive.Entries.Select(e => e.FullName).OrderBy(n => n));
            Assert.Equal("bee", new StreamReader(archive.GetEntry("docs/b.txt").Open()).ReadToEnd());
        }
        // The next poll reports no download error.
        Assert.False((bool)JObject.Parse(browser.Get("Storage/CheckCopyJobStatus").Html)["hasError"]);
        // Only the download directory's folders are handed out.
        browser.Get("Storage/Download?SourcePath=" + HttpUtility.UrlEncode(site.Vault) + "&JobID=" + job);
        // The vault folder lies outside the download directory, so the download is refused with a
        // page message.
        Assert.Equal("Download directory is not accessible to the web service.", Error(browser));
        browser.Get("Storage/Explore?JobID=" + job + "&isModalRequest=true");
        Assert.Contains("Copy and paste the below link into your File Explorer.", browser.Html);
        // The Explore dialog shows the job folder as a share path: two backslashes, the machine
        // name, then the folder's last name.
        Assert.Contains("<td>\\\\" + Environment.MachineName + "\\" + Path.GetFileName(folder) + "</td>", browser.Html);
        string b = MvcSiteFixture.Ids(browser.Get(Browse("V1", docs)).Html, "b.txt").Single();
        // DirectDownload returns the vault file itself, here b.txt's three bytes, named in
        // Content-Disposition, without a copy job.
        Assert.Equal("bee", browser.Get("Storage/DirectDownload?vaultId=V1&currentId=" + b).Html);
        Assert.Contains("filename=b.txt", browser.Headers["Content-Disposition"]);
        Assert.False((bool)JObject.Parse(browser.Get("Storage/CheckCopyJobStatus").Html)["hasError"]);
    }

    [Fact]
    public void AnAdministratorExportsTheFileList()
    {
        Browser admin = As("admin").Get("Storage/ExportFileList?vaultUID=V1&fileFilter=FLF_ExportAll");
        Assert.Contains("filename=Export_FileList.csv", admin.Headers["Content-Disposition"]);
        string[] lines = admin.Html.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        // Sizes follow the contents: "current a" is 9 bytes and each file in many holds the single
        // byte n; gone.txt has only versions left, so size and time are empty and Deleted is yes.
        Assert.Contains(lines, l => l.StartsWith("\"\\docs\\a.txt\",9,"));
        Assert.Contains("\"\\docs\\gone.txt\",,,yes", lines);
        Assert.Contains(lines, l => l.StartsWith("\"\\many\\f119.txt\",1,"));
        // With FLF_ExportOnlyDeleted the whole response is the header line plus gone.txt.
        Assert.Equal(new[] { "Path,Size,Modified,Deleted", "\"\\docs\\gone.txt\",,,yes" },
            As("admin").Get("Storage/ExportFileList?vaultUID=V1&fileFilter=FLF_ExportOnlyDeleted").Html.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
        Assert.Equal("You are not authorized to use this function.", Error(As("web").Get("Storage/ExportFileList?vaultUID=V1&fileFilter=FLF_ExportAll")));
        // Exports made through the site leave no file behind under rest/exports.
        Assert.Empty(Directory.GetFiles(Path.Combine(site.Rest, "exports")));
        // Through the library, the export also works on a client that has sent requests before.
        var api = CYTERIAWeb.RESTGateway.CYTERIAWebClientRESTFactory.GetInstance(site.RestUrl);
        string token = api.GetUserAuthenticationStatus("S-1-5-21-9-500").User.Token;
        Assert.Equal("x.csv", api.ExportFileList("V1", "x", 1, "", token).FileName);
    }

    [Fact]
    public void NavigationAboutAndLogout()
    {
        // The shared layout links to the vault list, the copy jobs, About and Logout.
        Browser browser = As("web").Get("Shared/Index");
        foreach (string link in new[] { "href=\"/\">Storage vaults", "href=\"/Storage/ViewDownloadList\">Copy jobs", "href=\"/Shared/About\"", "href=\"/Shared/Logout\"" })
            Assert.Contains(link, browser.Html);
        Assert.Contains("<div id=\"notifications\"></div>", browser.Get("Storage/ViewDownloadList").Html);
        // About shows the product name reported by the REST process.
        Assert.Contains("<tr><th>Product</th><td>Archive agent REST API (stand-in)</td></tr>", browser.Get("").Get("Shared/About").Html);
        Assert.Contains("Close all browser windows to sign out.", browser.Get("Shared/Logout").Html);
    }
}
