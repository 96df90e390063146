/*
 * Central list of string keys for events that code raises and listens for through the event
 * controller; LanguageCtrl, for one, triggers Event_Change_Language. The keys are grouped by area:
 * language change, back key, pause and resume, day change, offline resumption, the loading window
 * and its progress, UI show and hide with async UI loading, and cloud login, logout and save
 * recovery. Each value is the same text as its constant's name. A trigger and a listener meet only
 * when both use the same constant or the exact same string.
 */
namespace Dortario.Framework
{
    /// <summary>
    /// Holds only constants, so it is used through the type name and never needs an instance.
    /// </summary>
    public class EventDefines
    {
        // 切换语言
        public const string Event_Change_Language = "Event_Change_Language";
        //安卓后退键
        public const string Event_Click_BackKey = "Event_Click_BackKey";
        // 游戏被暂停
        public const string Event_Pause_Application = "Event_Pause_Application";
        // 游戏继续
        public const string Event_Resume_Application = "Event_Resume_Application";
        // 隔天通知
        public const string Event_Time_Day_Change = "Event_Time_Day_Change";
        // 游戏离线补偿
        public const string Event_ResumeFromOffline = "Event_ResumeFromOffline";

        /// <summary>
        /// 普通Loading界面
        /// </summary>
        public const string Event_ShowLoadingWindow = "Event_ShowLoadingWindow";
        /// <summary>
        /// These follow Event_ShowLoadingWindow and belong to the same loading-window group.
        /// </summary>
        public const string Event_HideLoadingWindow = "Event_HideLoadingWindow";
        public const string Event_LoadingProgress = "Event_LoadingProgress";
        public const string Event_ResetLoadingProgress = "Event_ResetLoadingProgress";
        public const string Event_LoadingDescription = "Event_LoadingDescription";

        // 界面事件
        public const string Event_UIBeofreShow = "Event_UIBeofreShow";
        /// <summary>
        /// The UI keys pair before and after with show and hide, so listeners can act on either
        /// side of a window change.
        /// </summary>
        public const string Event_UIAfterShow = "Event_UIAfterShow";
        public const string Event_UIBeofreHide = "Event_UIBeofreHide";
        public const string Event_UIAfterHide = "Event_UIAfterHide";
        public const string Event_Has_FullScreen_Window = "Event_Has_FullScreen_Window";

        // 异步加载事件
        public const string Event_UIAsyncStartLoad = "Event_UIAsyncStartLoad";
        public const string Event_UIAsyncEndLoad = "Event_UIAsyncEndLoad";


        /// <summary>
        /// Cloud keys follow a start, success and fail pattern for login and logout. They add
        /// recovery outcomes and the UseLocalArchive and UseRemoteArchive keys.
        /// </summary>
        public const string Event_Cloud_StartLogin = "Event_Cloud_StartLogin";
        public const string Event_CloudSave_LoginSuccess = "Event_CloudSave_LoginSuccess";
        public const string Event_CloudSave_LoginFail = "Event_CloudSave_LoginFail";
        public const string Event_Cloud_StartLogout = "Event_Cloud_StartLogout";
        public const string Event_CloudSave_LogoutSuccess = "Event_CloudSave_LogoutSuccess";
        public const string Event_CloudSave_LogoutFail = "Event_CloudSave_LogoutFail";
        public const string Event_CloudSave_RecoverySuccess = "Event_CloudSave_RecoverySuccess";
        public const string Event_CloudSave_RecoveryFail = "Event_CloudSave_RecoveryFail";
        public const string Event_CloudSave_RecoveryIsEmpty = "Event_CloudSave_RecoveryIsEmpty";
        public const string Event_CloudSave_UseLocalArchive = "Event_CloudSave_UseLocalArchive";
        public const string Event_CloudSave_UseRemoteArchive = "Event_CloudSave_UseRemoteArchive";
    }
}
