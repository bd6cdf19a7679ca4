/*
 * Each test finds the repository's Assets folder by walking up from this source file, points
 * EngineHost at it with a fresh temporary data folder, and initialises AssetManager in AssetBundle
 * mode from the shipped AssetDatabase.bytes. The load tests cover the path with and without an
 * extension, a placeholder for a missing prefab, and null for a missing text asset. The update
 * tests run AssetUpdater against a local file URI, stepping the engine until the request is done:
 * a newer remote version is copied into the data folder and then wins after Reinit, the same
 * version copies nothing, and a missing remote fails. The Engine collection keeps these tests from
 * running in parallel with others that share the static engine state.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngineExt;
using Xunit;

namespace Game.Tests;

/// <summary>The asset manager over the shipped asset folder, and the asset update into the data folder.</summary>
[Collection("Engine")]
public class AssetTests : IDisposable
{
    readonly string m_assets;
    readonly string m_streaming;
    /// <summary>
    /// xUnit makes a new instance for every test, so each test gets its own temporary folder and
    /// none sees another's data.
    /// </summary>
    readonly string m_temp = Path.Combine(Path.GetTempPath(), "AssetTests-" + Guid.NewGuid().ToString("N"));

    public AssetTests()
    {
        string dir = SourceFile();
        // Goes up one folder at a time until a folder holding Assets/StreamingAssets appears; past
        // the root, GetDirectoryName gives null and Path.Combine throws, which fails the test.
        while (!Directory.Exists(Path.Combine(dir, "Assets", "StreamingAssets")))
            dir = Path.GetDirectoryName(dir);
        m_assets = Path.Combine(dir, "Assets");
        m_streaming = Path.Combine(m_assets, "StreamingAssets");
        EngineHost.SetPaths(m_assets, m_streaming, Path.Combine(m_temp, "data"));
        EngineHost.Reset();
        AssetManager.Init(AssetManager.Source.AssetBundle, "AssetDatabase", Path.Combine(m_streaming, "1", "AssetDatabase.bytes"), null);
    }

    /// <summary>
    /// CallerFilePath fills in this file's compile-time path, so the search does not depend on the
    /// test runner's working directory.
    /// </summary>
    static string SourceFile([CallerFilePath] string path = "") => path;

    public void Dispose()
    {
        // Resets the engine again on the way out, so no loaded assets or requests carry into the
        // next test in the collection.
        EngineHost.Reset();
        if (Directory.Exists(m_temp))
            Directory.Delete(m_temp, true);
    }

    [Fact]
    public void ShippedTextAssetLoadsWithOrWithoutItsExtension()
    {
        string shipped = File.ReadAllText(Path.Combine(m_streaming, "1", "Config", "LogicClass.xml"));

        var withExtension = AssetManager.Load("Config/LogicClass.xml") as TextAsset;
        var withoutExtension = AssetManager.Load<TextAsset>("Config/LogicClass");

        Assert.NotNull(withExtension);
        Assert.Equal(shipped, withExtension.text);
        // Same, not just equal: both spellings resolve to one cached asset.
        Assert.Same(withExtension, withoutExtension);
    }

    [Fact]
    public void MissingAssetLoadsAsPlaceholderPrefab()
    {
        var prefab = AssetManager.Load("Prefabs/NotShipped/Nothing") as GameObject;
        var request = AssetManager.LoadAsync("Prefabs/NotShipped/Nothing");

        Assert.True(prefab != null);
        // The asynchronous load is not finished when it returns; it completes on the next
        // EngineHost.Step.
        Assert.False(request.isDone);
        EngineHost.Step();
        Assert.True(request.isDone);
        Assert.True(request.asset is GameObject);
        // Only prefab look-ups fall back to a placeholder; a missing text asset comes back null.
        Assert.Null(AssetManager.Load<TextAsset>("Config/NotShipped.xml"));
    }

    [Fact]
    public void NewerRemoteVersionIsFetchedAndThenLoadedFirst()
    {
        string remote = Path.Combine(m_temp, "remote", "1");
        string data = Path.Combine(m_temp, "data") + "/";
        Directory.CreateDirectory(Path.Combine(remote, "Config"));
        // The remote database declares version 1.1 and lists the one file to fetch;
        // request.version reports that 1.1.
        File.WriteAllText(Path.Combine(remote, "AssetDatabase.bytes"), "version=1.1\nConfig/LogicClass.xml\n");
        File.WriteAllText(Path.Combine(remote, "Config", "LogicClass.xml"), "<XML/>");

        // The last argument turns message keys into text, and the "#" prefix shows that the final
        // message went through it ("#UPDATE_DONE").
        AssetUpdateRequest request = AssetUpdater.Update(Path.Combine(m_streaming, "1", "AssetDatabase.bytes"), data, new Uri(remote).AbsoluteUri, key => "#" + key);
        // The update advances only as the engine steps; ten steps bound the wait, and the isDone
        // assert catches an update that never ends.
        for (int i = 0; i < 10 && !request.isDone; i++)
            EngineHost.Step();

        Assert.True(request.isDone);
        Assert.True(request.success);
        Assert.Equal("1.1", request.version);
        Assert.Equal(1f, request.progress);
        Assert.Equal("#UPDATE_DONE", request.message);
        Assert.Equal("<XML/>", File.ReadAllText(Path.Combine(data, "Config", "LogicClass.xml")));

        AssetManager.Reinit(data);
        Assert.Equal("<XML/>", AssetManager.Load<TextAsset>("Config/LogicClass.xml").text);
        // ChannelConfig.xml was not fetched, yet it still loads, so a file missing from the data
        // folder falls back to the shipped one.
        Assert.NotNull(AssetManager.Load<TextAsset>("Config/ChannelConfig.xml"));
    }

    [Fact]
    public void SameRemoteVersionFetchesNothing()
    {
        string data = Path.Combine(m_temp, "data") + "/";
        // The remote is the shipped folder itself, so both versions match and nothing should be
        // fetched.
        string remote = new Uri(Path.Combine(m_streaming, "1")).AbsoluteUri;

        AssetUpdateRequest request = AssetUpdater.Update(Path.Combine(m_streaming, "1", "AssetDatabase.bytes"), data, remote, key => key);
        for (int i = 0; i < 10 && !request.isDone; i++)
            EngineHost.Step();

        Assert.True(request.success);
        Assert.Equal("UPDATE_LATEST", request.message);
        // No Config folder appears in the data folder, which shows that no file was copied.
        Assert.False(Directory.Exists(Path.Combine(data, "Config")));
    }

    [Fact]
    public void FailedFetchEndsTheUpdateWithoutSuccess()
    {
        // A URI to a folder that is never created, so fetching the remote database fails.
        string missing = new Uri(Path.Combine(m_temp, "nowhere")).AbsoluteUri;

        AssetUpdateRequest request = AssetUpdater.Update(Path.Combine(m_streaming, "1", "AssetDatabase.bytes"), Path.Combine(m_temp, "data") + "/", missing, key => key);
        for (int i = 0; i < 10 && !request.isDone; i++)
            EngineHost.Step();

        Assert.True(request.isDone);
        Assert.False(request.success);
        Assert.Equal("UPDATE_FAILED", request.message);
    }
}
