// The player's hands and eyes: commands read one a line after the start, with frames run at the clock's pace between them.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Dortario.Framework;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class HostCommands
{
    static readonly Stopwatch s_Clock = Stopwatch.StartNew();
    static double s_Last;
    static bool s_Paused;
    static double Now => s_Clock.Elapsed.TotalSeconds;

    /// <summary>Runs frames for that many seconds of real time (at least one); Time.deltaTime is the real time between
    /// frames, capped as the engine caps it, so game time never runs ahead of the clock. While paused only the time passes.</summary>
    public static void RunFrames(float seconds)
    {
        double end = Now + seconds;
        do Frame(); while (Now < end);
    }

    public static void Frame()
    {
        double wait = s_Last + 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30) - Now;
        if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
        double now = Now;
        if (!s_Paused) EngineLoop.Step((float)Math.Min(now - s_Last, Time.maximumDeltaTime));
        s_Last = now;
    }

    /// <summary>Runs the commands of the input, frames running while none is waiting; ends on quit or the end of the
    /// input, with the application quitting.</summary>
    public static void Run(TextReader input, TextWriter output)
    {
        var lines = new BlockingCollection<string>();
        new Thread(() => { for (string l; (l = input.ReadLine()) != null;) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
        while (!lines.IsCompleted)
        {
            if (!lines.TryTake(out var line)) { Frame(); continue; }
            line = line.Trim();
            if (line.Length == 0) continue;
            output.WriteLine("> " + line);
            if (line == "quit") break;
            try { Do(line, output); }
            catch (Exception e) { output.WriteLine(e.Message); }
        }
        EngineLoop.ApplicationQuit();
    }

    static void Do(string line, TextWriter output)
    {
        int sp = line.IndexOf(' ');
        string cmd = sp < 0 ? line : line.Substring(0, sp), arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
        switch (cmd)
        {
            case "tap": if (Lookup(arg, output) is GameObject go) Tap(go); break;
            case "drag": case "pinch":
                var a = Array.ConvertAll(arg.Split(' ', StringSplitOptions.RemoveEmptyEntries), x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture));
                if (a.Length < 4) { output.WriteLine(cmd + " takes <x> <y> " + (cmd == "drag" ? "<dx> <dy>" : "<from> <to>") + " [seconds]"); break; }
                var at = new Vector2(a[0], a[1]);
                if (cmd == "drag") Drag(at, new Vector2(a[2], a[3]), a.Length > 4 ? a[4] : 0.3f);
                else Pinch(at, a[2], a[3], a.Length > 4 ? a[4] : 0.3f);
                ShowCamera(output);
                break;
            case "wait": RunFrames(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
            case "windows": Windows(output); break;
            case "show": if (Lookup(arg, output) is GameObject root) Show(root.transform, output); break;
            case "type":
                sp = arg.IndexOf(' ');
                if (Lookup(sp < 0 ? arg : arg.Substring(0, sp), output) is GameObject f) Type(f, sp < 0 ? "" : arg.Substring(sp + 1), output);
                break;
            case "back": Input.SetKey(KeyCode.Escape, true); Frame(); Input.SetKey(KeyCode.Escape, false); Frame(); break;
            case "pause": s_Paused = true; EngineLoop.ApplicationPause(true); break;
            case "resume": EngineLoop.ApplicationPause(false); s_Paused = false; break;
            default: output.WriteLine("unknown command: " + cmd); break;
        }
    }

    // GameObject.Find's path, also to inactive objects and without growing placeholder children.
    static GameObject Lookup(string path, TextWriter output)
    {
        var parts = path.Trim('/').Split('/');
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>(true))
            if (t.parent == null && t.name == parts[0] && Descend(t, parts, 1) is Transform found)
            {
                if (found.gameObject.activeInHierarchy) return found.gameObject;
                output.WriteLine(path + " is inactive");
                return null;
            }
        output.WriteLine("nothing at " + path);
        return null;
    }

    // "name[k]" is the k-th of several siblings of that name (as show prints them).
    static Transform Descend(Transform t, string[] parts, int i)
    {
        if (i == parts.Length) return t;
        var m = System.Text.RegularExpressions.Regex.Match(parts[i], @"^(.*)\[(\d+)\]$");
        for (int c = 0, k = 0; c < t.childCount; c++)
            if (t.GetChild(c).name == parts[i] && Descend(t.GetChild(c), parts, i + 1) is Transform found) return found;
            else if (m.Success && t.GetChild(c).name == m.Groups[1].Value && k++ == int.Parse(m.Groups[2].Value))
                return Descend(t.GetChild(c), parts, i + 1);
        return null;
    }

    static string PathOf(Transform t)
    {
        if (t.parent == null) return t.name;
        int k = 0, n = 0;
        foreach (Transform s in t.parent) { if (s.name != t.name) continue; if (s == t) k = n; n++; }
        return PathOf(t.parent) + "/" + t.name + (n > 1 ? $"[{k}]" : "");
    }

    // A finger's tap: down, held a tenth of a second, up. A UI object takes it through the EventSystem alone (the pointer
    // its input module reads): no raw touch that code forwarding touches to what lies under it (the guide's) would
    // deliver a second time. Elsewhere it is a touch on the object's screen point under the main camera, where the
    // game's own raycasts find it.
    static void Tap(GameObject go)
    {
        var raycaster = go.GetComponentInParent<BaseRaycaster>();
        var colliders = go.GetComponentsInChildren<Collider2D>();
        var center = colliders.Length > 0 ? colliders[0].bounds.center : go.transform.position;
        Vector2 point = raycaster != null ? RectTransformUtility.WorldToScreenPoint(raycaster.eventCamera, go.transform.position)
            : Camera.main != null ? (Vector2)Camera.main.WorldToScreenPoint(center) : Vector2.zero;
        EventSystem.tapTarget = go;
        Press(raycaster != null, point, true);
        RunFrames(0.1f);
        Press(raycaster != null, point, false);
        Frame();
        EventSystem.tapTarget = null;
    }

    // A finger down at a screen point, moved a step a frame by (dx, dy) over the time, then up; the EventSystem raycasts
    // where it lies, as it does for any touch.
    static void Drag(Vector2 from, Vector2 by, float seconds)
    {
        Input.SetTouch(from, true);
        Frame();
        for (int i = 1, n = Steps(seconds); i <= n; i++) { Input.SetTouch(from + by * ((float)i / n), true); Frame(); }
        Input.SetTouch(from + by, false);
        Frame();
    }

    // Two fingers on a horizontal line through (x, y), from `from` to `to` pixels apart, a step a frame, then up.
    static void Pinch(Vector2 at, float from, float to, float seconds)
    {
        void Fingers(float d, bool down) { Input.SetTouch(0, at - new Vector2(d / 2, 0), down); Input.SetTouch(1, at + new Vector2(d / 2, 0), down); }
        Fingers(from, true);
        Frame();
        for (int i = 1, n = Steps(seconds); i <= n; i++) { Fingers(from + (to - from) * i / n, true); Frame(); }
        Fingers(to, false);
        Frame();
    }

    static int Steps(float seconds) => Math.Max(1, (int)Math.Round(seconds * (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30)));

    static void ShowCamera(TextWriter output)
    {
        var cam = Camera.main;
        if (cam == null) { output.WriteLine("no main camera"); return; }
        var p = cam.transform.position;
        output.WriteLine(FormattableString.Invariant($"camera {PathOf(cam.transform)}: pos {p.x:0.##},{p.y:0.##},{p.z:0.##} size {(cam.orthographic ? cam.orthographicSize : cam.fieldOfView):0.##}"));
    }

    static void Press(bool ui, Vector2 point, bool pressed)
    {
        if (!ui) { Input.SetTouch(point, pressed); return; }
        Input.mousePosition = point;
        Input.SetMouseButton(0, pressed);
    }

    static void Windows(TextWriter output)
    {
        int n = 0;
        foreach (UIGroupEnum group in Enum.GetValues(typeof(UIGroupEnum)))
            foreach (var w in BaseEntity.UICtrl.GetAllOpenWindows(group) ?? new())
            {
                output.WriteLine($"{group}: {w.WindowName} {(w.transform != null ? PathOf(w.transform) : "")}");
                n++;
            }
        if (n == 0) output.WriteLine("no open window");
    }

    static void Show(Transform t, TextWriter output)
    {
        if (!t.gameObject.activeInHierarchy) return;
        var path = PathOf(t);
        foreach (var c in t.GetComponents<Behaviour>())
        {
            if (!c.isActiveAndEnabled) continue;
            switch (c)
            {
                case Text x: output.WriteLine($"text {path}: {Quote(x.text)}"); break;
                case TextMeshProUGUI x: output.WriteLine($"text {path}: {Quote(x.text)}"); break;
                case Toggle x: output.WriteLine($"toggle {path} {(x.isOn ? "on" : "off")}{NotInteractable(x)}"); break;
                case InputField x: output.WriteLine($"input {path}: {Quote(x.text)}{NotInteractable(x)}"); break;
                case Button x: output.WriteLine($"button {path}{NotInteractable(x)}"); break;
            }
        }
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), output);
    }

    static string NotInteractable(Selectable s) => s.IsInteractable() ? "" : " (not interactable)";
    static string Quote(string s) => "\"" + new StringBuilder(s).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\"", "\\\"") + "\"";

    // Typing: the field takes the selection, gets the text (onValueChanged) and loses the selection (onEndEdit).
    static void Type(GameObject go, string text, TextWriter output)
    {
        // GetComponents, as GetComponent would add a field to a placeholder view
        var fields = go.GetComponents<InputField>();
        var field = fields.Length > 0 ? fields[0] : null;
        if (field == null || !field.IsInteractable()) { output.WriteLine(PathOf(go.transform) + " takes no typing"); return; }
        EventSystem.current.SetSelectedGameObject(go);
        field.text = text;
        EventSystem.current.SetSelectedGameObject(null);
    }
}
