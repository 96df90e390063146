/*
 * Tests the asset loader on a text file under the test's own Assets folder. The constructor points
 * the folder there, unloads any earlier copy and makes a fresh loader. Dispose unloads the file
 * again, clears the folder and destroys the loader, so no cached asset passes between tests.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using BM;
using Dortario.Framework;
using ET;
using UnityEngine;
using Xunit;

[Collection("EngineLoop")]
public class LoaderTests : IDisposable
{
    const string TextPath = "Assets/ResBundles/Configs/LoaderTest.txt";
    readonly LoaderCtrl loader;

    public LoaderTests() => loader = NewLoader();

    /// <summary>
    /// CallerFilePath fills here with this source file's path at compile time, so the folder does
    /// not depend on the working directory.
    /// </summary>
    static LoaderCtrl NewLoader([CallerFilePath] string here = "")
    {
        // The loader reads this test's own Assets folder.
        AssetComponent.AssetsFolder = Path.Combine(Path.GetDirectoryName(here), "Assets");
        AssetComponent.UnLoadByPath(TextPath);
        return new GameObject("Loader").AddComponent<LoaderCtrl>();
    }

    public void Dispose()
    {
        AssetComponent.UnLoadByPath(TextPath);
        AssetComponent.AssetsFolder = null;
        UnityEngine.Object.DestroyImmediate(loader.gameObject);
    }

    [Fact]
    public void AsyncLoadOfATextAssetEndsOnTheFrameLoop()
    {
        string text = null;
        async ETTask Read(ETTask<TextAsset> load) => text = (await load).text.Trim();
        Read(loader.LoadWithHandlerAsync<TextAsset>(TextPath, out var handler)).Coroutine();

        // The load waits for the next frame; then the ETTask chain runs to its end.
        Assert.Null(text);
        EngineLoop.Step(0.02f);
        Assert.Equal("loader test text", text);
        Assert.Equal(TextPath, handler.ResPath);
    }

    [Fact]
    public void UnloadReleasesTheAssetOnlyWithItsLastReference()
    {
        var first = loader.LoadAndNeverRelease<TextAsset>(TextPath);
        Assert.Same(first, loader.LoadAndNeverRelease<TextAsset>(TextPath));

        // Two loads hold two references, so the first unload leaves the asset alive. The second
        // unload destroys it, which Unity's == null shows.
        loader.Unload(TextPath);
        Assert.True(first != null);
        loader.Unload(TextPath);
        Assert.True(first == null);
    }
}
