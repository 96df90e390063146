/*
 * Tests three framework services on the shared engine loop: event dispatch to handlers bound by
 * attribute on a MonoEventBinder, type lookup by name across the loaded assemblies, and
 * SceneCtrl's async scene loading. The event test creates a BaseEntity only when EventCtrl is
 * still null, so it works whether or not the started game already made one. The scene test uses
 * reflection on SceneCtrl's private fields, first to fake a load under way and then to clear it
 * before a real load.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// This collection makes these tests run one at a time with the others that step the engine loop,
/// and share the StartedGame fixture.
/// </summary>
[Collection("EngineLoop")]
public class FrameworkTests
{
    class Listener : MonoEventBinder
    {
        /// <summary>
        /// a starts at -1 so that a handler which never ran differs from one that received 0.
        /// </summary>
        public int a = -1, b;
        /// <summary>
        /// The cast needs event A raised with a single int, as Args1 does here.
        /// </summary>
        [EventBinding("FrameworkTests_A")] void OnA(BaseEventArgs e) => a = ((EventArgsOne<int>)e).param1;
        [EventBinding("FrameworkTests_B")] void OnB(BaseEventArgs e) => b++;
    }

    [Fact]
    public void TriggerEventReachesOnlyTheHandlerBoundToThatEvent()
    {
        if (BaseEntity.EventCtrl == null) new GameObject("Entity").AddComponent<BaseEntity>();
        var listener = new GameObject("Listener").AddComponent<Listener>();

        BaseEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("FrameworkTests_A", 7));
        Assert.Equal(7, listener.a);
        Assert.Equal(0, listener.b);

        // Destroying the binder removes its handlers.
        Object.DestroyImmediate(listener.gameObject);
        BaseEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("FrameworkTests_A", 8));
        // It still reads 7, not 8, so the second trigger reached no handler.
        Assert.Equal(7, listener.a);
    }

    [Fact]
    public void ATypeIsFoundInALoadedAssemblyThatNoOtherAssemblyReferences()
    {
        // As the game's own assembly in the player, this test assembly is loaded but referenced by none.
        Assert.Equal(typeof(FrameworkTests), AssemblyUtils.FindTypeInDomain(AppDomain.CurrentDomain, nameof(FrameworkTests)));
    }

    [Fact]
    public void AnAsyncSceneLoadReportsItsProgressOnTheFramesWhileItLoads()
    {
        // A load under way, as LoadSceneAsync leaves it (its scene not yet loaded).
        var scenes = new GameObject("Scenes").AddComponent<SceneCtrl>();
        var progress = new List<float>();
        var content = (SceneContent)typeof(SceneCtrl).GetField("content", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scenes);
        content.SetContent("Next", null, progress.Add, null, null);
        content.IsLoading = true;
        typeof(SceneCtrl).GetField("loadSceneOperation", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(scenes, new AsyncOperation());
        // One frame with IsLoading set and an operation present must report progress exactly once,
        // as 0.
        EngineLoop.Step(0.02f);
        Assert.Equal(new[] { 0f }, progress);

        // An awaited load is under way, a second load refused, until its scene has loaded. The world's scene objects
        // wait it out under a holder kept across loads, and go back after.
        content.IsLoading = false;
        // Clearing the faked operation and flag lets the real LoadSceneAsync below start.
        typeof(SceneCtrl).GetField("loadSceneOperation", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(scenes, null);
        var holder = new GameObject("FrameworkTests_Holder");
        Object.DontDestroyOnLoad(holder);
        var roots = SceneManager.GetActiveScene().GetRootGameObjects();
        // Under the DontDestroyOnLoad holder the scene's roots survive the load; the finally block
        // puts them back at the root.
        foreach (var root in roots) root.transform.SetParent(holder.transform);
        try
        {
            var loading = scenes.LoadSceneAsync("FrameworkTests_Next", "Assets/Scenes/FrameworkTests_Next.unity");
            Assert.True(scenes.IsLoadingScene);
            // This request arrives while the first is still under way; the checks below show that
            // the first scene becomes the active one.
            scenes.LoadSceneAsync("FrameworkTests_Other", "Assets/Scenes/FrameworkTests_Other.unity");
            // This allows at most 10 frames of 0.02 s, and IsLoadingScene must stay true on each
            // frame until the task completes.
            for (int i = 0; i < 10 && !loading.IsCompleted; i++)
            {
                Assert.True(scenes.IsLoadingScene);
                EngineLoop.Step(0.02f);
            }
            Assert.True(loading.IsCompleted);
            Assert.Equal("FrameworkTests_Next", SceneManager.GetActiveScene().name);
            Assert.False(scenes.IsLoadingScene);
            Assert.Equal("FrameworkTests_Next", scenes.CurrentSceneName);
        }
        finally
        {
            foreach (var root in roots) root.transform.SetParent(null);
            Object.DestroyImmediate(holder);
        }
        Object.DestroyImmediate(scenes.gameObject);
    }
}
