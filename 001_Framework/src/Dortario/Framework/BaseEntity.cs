// =============================================================================
/// @file       BaseEntity
/// @brief      基础模块，用于外部的接口Call，充当统一的列表

//==============================================================================

using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary> 实体的基础数据模块 </summary>
    public class BaseEntity : Entity
    {
        #region property 框架子类
        /// <summary>
        /// Shared handles to the framework Ctrls, filled by InitBaseCtrls during Awake; they are
        /// null before then, and any type not found in the registry stays null after GetCtrlByType
        /// logs an error.
        /// </summary>
        public static AudioCtrl AudioCtrl { get; private set; }
        public static DataSaveCtrl DataSaveCtrl { get; private set; }
        public static EventCtrl EventCtrl { get; private set; }
        public static FsmCtrl FsmCtrl { get; private set; }
        public static LanguageCtrl LanguageCtrl { get; private set; }
        public static LoaderCtrl LoaderCtrl { get; private set; }
        public static CommandCtrl CommandCtrl { get; private set; }
        public static TimeRateCtrl TimeRateCtrl { get; private set; }
        public static TimerCtrl TimerCtrl { get; private set; }
        public static UICtrl UICtrl { get; private set; }
        public static DownloadCtrl DownloadCtrl { get; private set; }
        public static SceneCtrl SceneCtrl { get; private set; }
        public static TestCtrl TestCtrl { get; private set; }
        public static TestArchiveCtrl TestArchiveCtrl { get; private set; }
        public static GameObjectPoolCtrl GameObjectPool { get; private set; }
        public static GestureCtrl Gesture { get; private set; }
        public static PlatformCtrl Platform { get; private set; }
        public static DateTimeCtrl DateTime { get; private set; }
        #endregion
        /// <summary>
        /// Runs on Unity's Awake; the scanned assembly is the one that contains this class, so
        /// Ctrls defined in other assemblies are not registered by this call.
        /// </summary>
        public override void Awake()
        {
            // Keeps the entity alive across scene loads, together with the Ctrl objects that
            // RegisterCtrlTypeInAssembly parents under its transform.
            DontDestroyOnLoad(gameObject);
            // 设置默认区域文化，统一小数点格式
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US");
            // 注册实体内部基类子对象
            RegisterCtrlTypeInAssembly(Assembly.GetExecutingAssembly());
            // Must run after registration: InitBaseCtrls only looks up Ctrls already in the shared
            // list, so swapping the two calls would leave every property null.
            InitBaseCtrls();            
        }
        #region 具体的基础模块Assign接口
        /// <summary> 手动分配各基础模块（负责所有的Ctrl内存管理） </summary>
        // 框架内部集成的Entity类型的 ctrl
        private void InitBaseCtrls()
        {
            // Each lookup matches the exact type, so a subclass of AudioCtrl registered in its
            // place would not be returned here.
            AudioCtrl = GetCtrlByType<AudioCtrl>();
            DataSaveCtrl = GetCtrlByType<DataSaveCtrl>();
            EventCtrl = GetCtrlByType<EventCtrl>();
            FsmCtrl = GetCtrlByType<FsmCtrl>();
            LanguageCtrl = GetCtrlByType<LanguageCtrl>();
            LoaderCtrl = GetCtrlByType<LoaderCtrl>();
            CommandCtrl = GetCtrlByType<CommandCtrl>();
            TimeRateCtrl = GetCtrlByType<TimeRateCtrl>();
            TimerCtrl = GetCtrlByType<TimerCtrl>();
            UICtrl = GetCtrlByType<UICtrl>();
            DownloadCtrl = GetCtrlByType<DownloadCtrl>();
            SceneCtrl = GetCtrlByType<SceneCtrl>();
            TestCtrl = GetCtrlByType<TestCtrl>();
            TestArchiveCtrl = GetCtrlByType<TestArchiveCtrl>();
            GameObjectPool = GetCtrlByType<GameObjectPoolCtrl>();
            Gesture = GetCtrlByType<GestureCtrl>();
            Platform = GetCtrlByType<PlatformCtrl>();
            DateTime = GetCtrlByType<DateTimeCtrl>();
        }
        #endregion
    }
}
