// Stand-in for Unity (UnityEngine): Application, Screen, SystemInfo and their enums — values the host sets.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18 }
    public enum ApplicationInstallMode { Unknown, Store, DeveloperBuild, Adhoc, Enterprise, Editor }
    public enum DeviceType { Unknown, Handheld, Console, Desktop }
    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

    public static class Application
    {
        static string s_DataPath, s_PersistentPath, s_StreamingPath, s_Created;
        internal static bool s_Quitting;

        /// <summary>The folder holding Game.slnx, found by walking up from the current directory (null if none).</summary>
        internal static string RepoRoot
        {
            get
            {
                for (var d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Game.slnx"))) return d.FullName;
                return null;
            }
        }
        /// <summary>
        /// Unlike Unity, where dataPath is read-only and set by the player or project, this stub
        /// lets the host assign it. Otherwise it uses the Assets folder next to Game.slnx, or the
        /// current directory when there is none, and caches the result after the first read.
        /// </summary>
        public static string dataPath
        {
            get
            {
                if (s_DataPath != null) return s_DataPath;
                var root = RepoRoot;
                var assets = root == null ? null : Path.Combine(root, "Assets");
                return s_DataPath = assets != null && Directory.Exists(assets) ? assets : Directory.GetCurrentDirectory();
            }
            set => s_DataPath = value;
        }
        /// <summary>
        /// Unlike Unity, which picks a per-user folder and has no setter, this stub uses
        /// temp/unity-persistent/identifier, or "app" when identifier is empty. It creates that
        /// folder on any read where the path differs from the last one created.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                s_PersistentPath ??= Path.Combine(Path.GetTempPath(), "unity-persistent", string.IsNullOrEmpty(identifier) ? "app" : identifier);
                if (s_Created != s_PersistentPath) { Directory.CreateDirectory(s_PersistentPath); s_Created = s_PersistentPath; }
                return s_PersistentPath;
            }
            set => s_PersistentPath = value;
        }
        public static string streamingAssetsPath { get => s_StreamingPath ?? Path.Combine(dataPath, "StreamingAssets"); set => s_StreamingPath = value; }
        public static string temporaryCachePath => Path.Combine(Path.GetTempPath(), "unity-cache");

        public static bool isEditor { get; set; }
        /// <summary>
        /// Fixed at true in this stub, while Unity's isPlaying is false in the editor outside play
        /// mode and its isFocused follows window focus.
        /// </summary>
        public static bool isPlaying => true;
        public static bool isFocused => true;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        /// <summary>
        /// Always true here, whereas Unity reports true only when the process was started with
        /// -batchmode.
        /// </summary>
        public static bool isBatchMode => true;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static string version { get; set; } = "1.0.0";
        public static string identifier { get; set; } = "";
        public static string bundleIdentifier => identifier;
        public static string productName { get; set; } = "";
        public static string companyName { get; set; } = "";
        public static string unityVersion => "2021.3.0f1";
        public static string installerName => "";
        public static ApplicationInstallMode installMode => ApplicationInstallMode.Unknown;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        /// <summary>Every URL passed to OpenURL (nothing is opened).</summary>
        public static readonly System.Collections.Generic.List<string> openedUrls = new System.Collections.Generic.List<string>();
        public static void OpenURL(string url) { openedUrls.Add(url); Debug.Log("OpenURL: " + url); }

        public static event Action quitting;
        public static bool isQuitting => s_Quitting;
        public static void Quit() => Quit(0);
        /// <summary>
        /// In this stub exitCode is ignored, while Unity's standalone players pass it to the
        /// process as its exit code.
        /// </summary>
        public static void Quit(int exitCode)
        {
            if (s_Quitting) return;
            EngineLoop.ApplicationQuit();
            quitting?.Invoke();
        }

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        internal static bool HasLogListeners => logMessageReceived != null || logMessageReceivedThreaded != null;
        internal static void RaiseLog(string text, string stack, LogType type)
        {
            logMessageReceived?.Invoke(text, stack, type);
            logMessageReceivedThreaded?.Invoke(text, stack, type);
        }
    }

    public struct Resolution { public int width, height, refreshRate; }

    public static class Screen
    {
        static Rect? s_SafeArea;
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static float dpi { get; set; } = 420;
        public static Rect safeArea { get => s_SafeArea ?? new Rect(0, 0, width, height); set => s_SafeArea = value; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; } = true;
        public static FullScreenMode fullScreenMode { get; set; }
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; fullScreen = fullscreen; }
        public static void SetResolution(int w, int h, FullScreenMode mode) { width = w; height = h; fullScreenMode = mode; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class SystemInfo
    {
        static string s_Id;
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_Id != null) return s_Id;
                using var sha = System.Security.Cryptography.SHA1.Create();
                var h = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return s_Id = BitConverter.ToString(h).Replace("-", "").ToLowerInvariant();
            }
            set => s_Id = value;
        }
        public static string deviceModel { get; set; } = "PC";
        public static string deviceName { get; set; } = Environment.MachineName;
        public static DeviceType deviceType { get; set; } = DeviceType.Desktop;
        public static string operatingSystem => Environment.OSVersion.ToString();
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        public static int graphicsMemorySize => 1024;
        public static string graphicsDeviceName => "Null Device";
        public static int processorCount => Environment.ProcessorCount;
        public static string processorType => "CPU";
        public static float batteryLevel => -1f;
        public static bool supportsVibration => false;
        public static string unsupportedIdentifier => "n/a";
    }
}
