using System.Linq;
using System.Net;
using Xunit;

// The web client's jobs, run from the browser's side against the site served by the stand-in.
public class SiteTests : IClassFixture<SiteFixture>
{
    readonly SiteFixture site;
    public SiteTests(SiteFixture site) => this.site = site;

    // Types a path on Default, presses a start button and follows the progress page until it ends.
    Browser RunJob(string button, string path)
    {
        var browser = new Browser(site, "tester:pw").Get("Default.aspx").Post(("__EVENTTARGET", button), ("TextBox1", path));
        Assert.EndsWith("/ProgressPage.aspx", browser.Url);
        for (int i = 0; i < 10 && browser.Html.Contains("http-equiv=\"Refresh\""); i++)
            browser.Get("ProgressPage.aspx");
        return browser;
    }

    // The jobs of the stand-in's state that list the file, by type (2 archive, 1 recall).
    int JobsListing(string type, string file) => site.Jobs().Count(j => j[0].Split('\t')[1] == type && j.Contains(file));

    [Fact]
    public void ArchiveFromTypedClientPath()
    {
        Assert.Contains("Status: Archiving job has sucessfully been completed.", RunJob("StartBtn0", @"X:\share\docs\a.txt").Html);
        Assert.Equal(1, JobsListing("2", @"\docs\a.txt"));
    }

    [Fact]
    public void RecallFromTypedClientPath()
    {
        Assert.Contains("Status: Retrieval job has sucessfully been completed.", RunJob("StartBtn", @"X:\share\docs").Html);
        Assert.Equal(1, JobsListing("1", @"\docs"));
    }

    [Theory]
    [InlineData(@"Y:\share\docs")]
    [InlineData(@"X:\shared\docs")] // beside the mapped X:\share, so not mapped
    public void PathNoVaultHoldsEndsOnErrorPage(string path)
    {
        var browser = new Browser(site, "tester:pw").Get("Default.aspx").Post(("__EVENTTARGET", "StartBtn0"), ("TextBox1", path));
        Assert.EndsWith("/ErrorPage.aspx", browser.Url);
        Assert.Contains("Data source info not found.", browser.Html);
    }

    [Fact]
    public void BackButtonsReturnToDefault()
    {
        Assert.EndsWith("/Default.aspx", RunJob("StartBtn", @"X:\share\docs\a.txt").Post(("StartBtn", "Back")).Url);
        Assert.EndsWith("/Default.aspx", new Browser(site, "tester:pw").Get("ErrorPage.aspx").Post(("Button1", "Back")).Url);
    }

    [Fact]
    public void RequestWithoutCredentialsIsAskedToSignIn()
    {
        var request = (HttpWebRequest)WebRequest.Create(site.BaseUrl + "Default.aspx");
        var response = (HttpWebResponse)Assert.Throws<WebException>(() => request.GetResponse()).Response;
        Assert.Equal(401, (int)response.StatusCode);
        Assert.StartsWith("Basic realm=", response.Headers["WWW-Authenticate"]);
    }

    [Fact]
    public void WrongCredentialsEndOnErrorPage()
    {
        int jobs = site.Jobs().Length;
        var browser = new Browser(site, "tester:wrong").Get("Default.aspx");
        Assert.EndsWith("/ErrorPage.aspx", browser.Url);
        Assert.Contains("Cannot authenticate user.", browser.Html);
        // Default's form, posted with wrong credentials and the vault's own path, starts no job either.
        var form = new Browser(site, "tester:pw").Get("Default.aspx");
        browser = new Browser(site, "tester:wrong") { Url = form.Url, Html = form.Html };
        browser.Post(("__EVENTTARGET", "StartBtn0"), ("TextBox1", (site.State + "/data/docs").Replace('/', '\\')));
        Assert.Contains("Cannot authenticate user.", browser.Html);
        Assert.Equal(jobs, site.Jobs().Length);
    }
}
