// The start: does the engine's part (what a Unity scene and player loop would do) and starts the game.
using System;
using System.IO;
using Dortario.Framework;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        int frames = args.Length > 0 && int.TryParse(args[0], out int n) ? n : 300;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "dortario-save");
        Directory.CreateDirectory(Application.persistentDataPath);

        // The boot scene's objects: the main camera and the framework entity, whose Awake registers the
        // framework controllers. The boot code that would init the time rates is not in the tree.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        new GameObject("BaseEntity").AddComponent<BaseEntity>();
        BaseEntity.TimeRateCtrl.InitCtrl();
        BaseEntity.TimerCtrl.Delay(1f, () => Debug.Log($"host: a TimerCtrl timer fired at {Time.time:0.00}s"));
        BaseEntity.TimerCtrl.NextFrame(() => Debug.Log($"host: a TimerCtrl coroutine ran on frame {Time.frameCount}"));

        EngineLoop.Run(frames, 1f / 30f);
        Debug.Log($"host: ran {Time.frameCount} frames, {Time.time:0.0}s of game time");
        EngineLoop.ApplicationQuit();
    }
}
