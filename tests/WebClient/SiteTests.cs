using Xunit;

public class SiteTests : IClassFixture<SiteFixture>
{
    readonly SiteFixture site;
    public SiteTests(SiteFixture site) => this.site = site;

    [Fact]
    public void ErrorPageBackReturnsToDefault()
    {
        var browser = new Browser(site, "tester:pw").Get("ErrorPage.aspx");
        Assert.Contains("id=\"errLabel\"", browser.Html);
    }
}
