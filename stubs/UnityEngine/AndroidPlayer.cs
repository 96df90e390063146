// Stand-in for the Unity Android player's native side: UnityPlayer.currentActivity with the game's plug-in (rewarded ads, Google sign-in and cloud save, device info, analytics events), answering through UnitySendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>The stand-in's settings (the host may set them before the start) and what it recorded.</summary>
    public static class AndroidPlayer
    {
        static string s_AdjustAdid;
        /// <summary>The GameObject the native side sends its answers to (UnitySendMessage's first argument).</summary>
        public static string Receiver { get; set; } = "BridgeCtrl";
        /// <summary>This machine's stand-in account: sign-in answers with it (the id also stands for the ID token).</summary>
        public static string AccountId { get; set; } = "local-player";
        public static string AccountEmail { get; set; } = "player@localhost";
        public static string AdjustAdid { get => s_AdjustAdid ?? SystemInfo.deviceUniqueIdentifier.Substring(0, 32); set => s_AdjustAdid = value; }
        static string s_Region;
        /// <summary>The user's region, read from the device's locale: this machine's (LC_ALL, else LANG: en_US.UTF-8 is "US",
        /// a locale without a region such as C.UTF-8 has none); CheckIfUserIsUSUser answers "1" (a US payer) for "US", else "0".</summary>
        public static string Region
        {
            get => s_Region ?? System.Text.RegularExpressions.Regex.Match(
                System.Environment.GetEnvironmentVariable("LC_ALL") is { Length: > 0 } all ? all : System.Environment.GetEnvironmentVariable("LANG") ?? "",
                @"^[a-zA-Z]+_([a-zA-Z]{2})\b").Groups[1].Value.ToUpperInvariant();
            set => s_Region = value;
        }
        /// <summary>Game time (unscaled) a rewarded ad takes to load, and to play before it answers RewardADSuccess.</summary>
        public static float RewardLoadSeconds { get; set; } = 1f;
        public static float RewardShowSeconds { get; set; } = 6f;
        /// <summary>What the info calls answer, by method name; GetVersion, GetPackageName and GetApplicationName answer
        /// Application.version, identifier and productName.</summary>
        public static readonly Dictionary<string, object> Info = new Dictionary<string, object>
        {
            ["GetCurrentPlatform"] = "GooglePlay", ["IsDevicesRoot"] = false, ["IsEnableNotification"] = true,
            ["IsPrivacySettingsButtonEnabled"] = false, ["GetSSID"] = "", ["GetSignatureHashCode"] = "", ["GetPMName"] = "",
            ["GetHwAttributionValue"] = "", ["GetHwABTestValue"] = "", ["GetFireBaseABTestValue"] = "",
        };
        /// <summary>Every call the native side only takes note of (events, tracking, settings pushed to it), as "Name(arg, ...)"; nothing is sent.</summary>
        public static readonly List<string> Events = new List<string>();

        static AndroidActivity s_Activity;
        internal static AndroidJavaObject Activity => s_Activity ??= new AndroidActivity();
    }

    /// <summary>The activity: answers the plug-in's calls by name; its answers reach the receiver on a later frame.</summary>
    sealed class AndroidActivity : AndroidJavaObject
    {
        readonly List<(float at, Action action)> m_Pending = new List<(float, Action)>();
        readonly Dictionary<string, string> m_Cloud = new Dictionary<string, string>();
        bool m_Loading, m_Loaded;

        public AndroidActivity() : base("com.unity3d.player.UnityPlayerActivity")
        {
            EngineLoop.PreUpdate += RunDue;
            // The ad service loads its first rewarded ad when the app starts.
            LoadReward();
        }

        void After(float seconds, Action action) => m_Pending.Add((Time.unscaledTime + seconds, action));
        void RunDue()
        {
            var due = m_Pending.FindAll(p => p.at <= Time.unscaledTime);
            m_Pending.RemoveAll(p => p.at <= Time.unscaledTime);
            foreach (var p in due) p.action();
        }
        /// <summary>UnitySendMessage: delivered on the next frame.</summary>
        void SendMessage(string method, string message) =>
            After(0, () => GameObject.Find(AndroidPlayer.Receiver)?.SendMessage(method, message, SendMessageOptions.DontRequireReceiver));

        void LoadReward()
        {
            if (m_Loading) return;
            m_Loading = true;
            After(AndroidPlayer.RewardLoadSeconds, () => { m_Loading = false; m_Loaded = true; SendMessage("RewardADCached", ""); });
        }

        public override void Call(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "LoadReward":
                    if (m_Loaded) SendMessage("RewardADCached", "");
                    else LoadReward();
                    break;
                case "ShowReward":
                    if (!m_Loaded) { SendMessage("RewardADFail", "no ad loaded"); break; }
                    m_Loaded = false;
                    // Once shown, the service loads the next one.
                    After(AndroidPlayer.RewardShowSeconds, () => { SendMessage("RewardADSuccess", args[0] as string); LoadReward(); });
                    break;
                case "GooglePlayLogin":
                    SendMessage("GoogleLoginSuccess", AndroidPlayer.AccountId);
                    SendMessage("GoogleEmailSave", AndroidPlayer.AccountEmail);
                    break;
                case "Login": SendMessage("LoginSuccess", AndroidPlayer.AccountId); break;
                case "LoginOut": SendMessage("LoginOutSuccess", ""); break;
                case "CheckIfUserIsUSUser": SendMessage("CheckIfUserIsUSUser", AndroidPlayer.Region == "US" ? "1" : "0"); break;
                case "GetAdjustAdid": SendMessage("OnGetAdjustAdid", AndroidPlayer.AdjustAdid); break;
                case "SaveCloud": m_Cloud[(string)args[0]] = (string)args[1]; SendMessage("SaveCloudSuccess", ""); break;
                case "LoadCloud":
                    if (m_Cloud.TryGetValue((string)args[0], out var saved)) SendMessage("LoadCloudSuccess", saved);
                    else SendMessage("LoadCloudIsEmpty", "");
                    break;
                default:
                    var entry = methodName + "(" + string.Join(", ", args) + ")";
                    AndroidPlayer.Events.Add(entry);
                    Debug.Log("Android: " + entry);
                    break;
            }
        }

        public override T Call<T>(string methodName, params object[] args)
        {
            object value = methodName switch
            {
                "IsReadyReward" => m_Loaded,
                "GetVersion" => Application.version,
                "GetPackageName" => Application.identifier,
                "GetApplicationName" => Application.productName,
                _ => AndroidPlayer.Info.GetValueOrDefault(methodName),
            };
            return value is T t ? t : default;
        }
    }
}
