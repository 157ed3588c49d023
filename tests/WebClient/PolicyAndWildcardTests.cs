/*
 * Tests two things: matching a computer name against a wildcard pattern, and the XML that Policy
 * writes for the recall, archive and archive-plus-purge policies. The wildcard theory matches each
 * pattern case-insensitively and compares the result with the expected flag. Each policy test
 * passes its generator to Write, which gives it a fresh temporary file path, loads the XML written
 * there and returns the root element. The test then checks the attributes, conditions and actions
 * of the Policy elements under that root.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

public class WildcardTests
{
    [Theory]
    [InlineData("*", "ANYHOST", true)]
    [InlineData("ws-??", "WS-01", true)]
    [InlineData("ws-??", "ws-001", false)]
    [InlineData("pc*.lab", "pc7.lab", true)]
    [InlineData("pc*.lab", "pc7xlab", false)]   // the dot is literal, not "any character"
    [InlineData("ws-1", "xws-1", false)]        // anchored: the whole name must match
    public void ClientNamePatternMatchesAsMapPathUsesIt(string pattern, string computer, bool expected)
    {
        // IgnoreCase is why "ws-??" matches "WS-01". Each "?" stands for exactly one character, so
        // "ws-001", which has three after the dash, fails.
        Assert.Equal(expected, new Wildcard(pattern, RegexOptions.IgnoreCase).IsMatch(computer));
    }
}

public class PolicyTests
{
    static XElement Write(System.Action<Policy, string> generate)
    {
        string path = Path.GetTempFileName();
        // The finally block deletes the temporary file even when the generator or the XML load
        // throws, so a failing test leaves no file behind.
        try
        {
            generate(new Policy(), path);
            return XDocument.Load(path).Root;
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void RecallPolicyFile()
    {
        var root = Write((p, f) => p.GenerateXmlFileForRecallPolicy(f));
        var policy = Assert.Single(root.Elements("Policy"));
        Assert.Equal(("Migration", "Recall", "1"), ((string)policy.Attribute("Type"), (string)policy.Attribute("Name"), (string)policy.Attribute("Id")));
        Assert.Equal("purged", (string)policy.Element("Conditions").Element("FileTier1Status").Attribute("Value"));
        Assert.Equal("1", (string)policy.Element("Actions").Element("CopyFileToTier").Attribute("Value"));
    }

    [Fact]
    public void ArchivePolicyFile()
    {
        var policy = Assert.Single(Write((p, f) => p.GenerateXmlFileForArchivePolicy(f)).Elements("Policy"));
        Assert.Equal(("Archiving", "Archive", "1"), ((string)policy.Attribute("Type"), (string)policy.Attribute("Name"), (string)policy.Attribute("Id")));
        Assert.Equal("new changed", (string)policy.Element("Conditions").Element("FileArchiveStatus").Attribute("Value"));
        var action = policy.Element("Actions").Element("ArchiveFile");
        Assert.NotNull(action);
        // ArchiveFile is expected to carry no Value attribute, unlike CopyFileToTier in the recall
        // policy, whose Value is "1".
        Assert.Null(action.Attribute("Value"));
    }

    [Fact]
    public void ArchiveAndPurgePolicyFile()
    {
        var policies = Write((p, f) => p.GenerateXmlFileForArchiveAndPurgePolicy(f)).Elements("Policy").ToList();
        // Order matters here. Archive must come first with Id 1 and Purge second with Id 2, and
        // policies[1] below depends on Purge being second.
        Assert.Equal(new[] { "Archive", "Purge" }, policies.Select(p => (string)p.Attribute("Name")));
        Assert.Equal(new[] { "1", "2" }, policies.Select(p => (string)p.Attribute("Id")));
        var purge = policies[1];
        Assert.Equal("4096", (string)purge.Element("Conditions").Element("FileSizeHigher").Attribute("Value"));
        Assert.Equal("archived", (string)purge.Element("Conditions").Element("FileArchiveStatus").Attribute("Value"));
        Assert.NotNull(purge.Element("Actions").Element("PurgeFile"));
    }
}
