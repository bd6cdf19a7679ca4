/*
 * Loads the shipped config tables once per test: the constructor walks up from this source file to
 * StreamingAssets/1, feeds NFCElementManager a reader rooted there, then runs
 * ConfigDataManager.LoadAll. The tests read rows through ConfigManager, look up strings through
 * StringManager for the language each test sets, and check that UIManager.ReplaceString replaces
 * only texts that begin with "*". StringManager.Language is static, so every test that depends on
 * it sets it first.
 */
using System.Runtime.CompilerServices;
using NFCoreEx;
using Xunit;

namespace Game.Tests;

/// <summary>The config tables shipped in Assets/StreamingAssets/1/Config, read through ConfigManager and StringManager.</summary>
[Collection("Engine")]
public class ConfigTests
{
    public ConfigTests()
    {
        string dir = SourceFile();
        while (!File.Exists(Path.Combine(dir, "Assets", "StreamingAssets", "1", "Config", "LogicClass.xml")))
            dir = Path.GetDirectoryName(dir);
        string root = Path.Combine(dir, "Assets", "StreamingAssets", "1");
        // Paths handed to the reader are relative to StreamingAssets/1, so root is joined in front
        // before the file is read.
        NFCElementManager.Instance.Load(string.Empty, path => File.ReadAllText(Path.Combine(root, path)));
        SingletonTemplate<ConfigDataManager>.Instance.LoadAll();
    }

    static string SourceFile([CallerFilePath] string path = "") => path;

    [Fact]
    public void RowsComeFromTheShippedTables()
    {
        ChannelConfig channel = ConfigManager.GetChannelConfig("local");
        Assert.Equal("127.0.0.1", channel.Domain);
        Assert.StartsWith("http://127.0.0.1:", channel.UpdateDomain);
        Assert.Equal(3000, ConfigManager.GetConstConfig().StartWaitTime);
        Assert.Equal("M000", ConfigManager.GetCampaignConfig("TestPVE").Map);
        Assert.Equal(120.5, ConfigManager.GetMapConfig("M000").AvgTime);
        Assert.Equal(string.Empty, ConfigManager.GetAircraftConfig("SJ-1").SkillIDRef);
        // An id with no row gives null rather than throwing.
        Assert.Null(ConfigManager.GetAircraftConfig("no such aircraft"));
        Assert.Equal(new[] { "en-US", "zh_CN" }, ConfigManager.GetLanguageIds());
    }

    [Fact]
    public void StringsFollowTheLanguage()
    {
        StringManager.Language = "en-US";
        Assert.Equal("Update", StringManager.GetString("VersionHintAccept"));
        StringManager.Language = "zh_CN";
        Assert.Equal("更新", StringManager.GetString("VersionHintAccept"));
        // A numeric id with no string entry comes back as its own digits.
        Assert.Equal("10139", StringManager.GetString(10139));
    }

    [Fact]
    public void ScreenTextsMarkedWithALeadingStarAreLocalised()
    {
        StringManager.Language = "en-US";
        var panel = new UnityEngine.GameObject("Panel");
        // Builds a child of the panel, active or not, holding a Text with the given content.
        UnityEngine.UI.Text Label(string name, string text, bool active = true)
        {
            var child = new UnityEngine.GameObject(name);
            child.transform.SetParent(panel.transform);
            child.SetActive(active);
            var label = child.AddComponent<UnityEngine.UI.Text>();
            label.text = text;
            return label;
        }
        var marked = Label("Marked", "*VersionHintAccept");
        var hidden = Label("Hidden", "*VersionHintRefuse", false);
        var plain = Label("Plain", "VersionHintAccept");
        var inner = Label("Inner", "Later *VersionHintAccept");

        UIManager.ReplaceString(panel);

        Assert.Equal("Update", marked.text);
        // The inactive child is localised too ("*VersionHintRefuse" becomes "Later" in en-US), so
        // ReplaceString also reaches hidden objects.
        Assert.Equal("Later", hidden.text);
        // Without the leading star the key is left as it is.
        Assert.Equal("VersionHintAccept", plain.text);
        // A star that is not the first character does not count.
        Assert.Equal("Later *VersionHintAccept", inner.text);
    }
}
