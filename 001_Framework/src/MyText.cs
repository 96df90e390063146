/*
 * A Text subclass that fills its text from the language table by id and swaps its font data per
 * language. It does the swap by writing Text's private m_FontData field through reflection. Awake
 * caches that field and captures the font data set in the Inspector as the default config. Start
 * applies the current language to static texts and subscribes them to the language-change event,
 * and OnDestroy unsubscribes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using System.Reflection;

/// <summary>
/// 支持动态语言的文本，具有屏蔽标签功能
/// </summary>
[AddComponentMenu("UI/MyText", 20)]
public class MyText : Text
{
    [Tooltip("初始文本索引，对应语言表中id")] public string showTextId;
    [Tooltip("是否为固定文本项。勾选后，则会在切换语言时自动更新")] public bool isStaticText = false;

    [SerializeField, HideInInspector] public List<MyTextConfig> overrideConfigs = new List<MyTextConfig>();
    [SerializeField, HideInInspector] public MyTextConfig defaultConfig;

    private static FieldInfo _mFontDataFieldInfo;

    protected override void Awake()
    {
        base.Awake();

        // The FieldInfo is static, so it is looked up once and shared by every instance.
        if (_mFontDataFieldInfo == null)
        {
            _mFontDataFieldInfo = typeof(Text).GetField("m_FontData",
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.ExactBinding);
        }

        InitDefaultCfg();
    }

    public int VisibleLines { get; private set; }

    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        base.OnPopulateMesh(toFill);
        // Stays 0 until the first mesh build, then tracks the line count of the last build.
        VisibleLines = cachedTextGenerator.lineCount;
    }

    public void InitDefaultCfg()
    {
        // A config whose id is 0 counts as missing, so a serialized default with a real id
        // survives and is not overwritten.
        if (defaultConfig == null || defaultConfig.id == 0)
        {
            // Needs _mFontDataFieldInfo to be set already, so this must run after some instance's
            // Awake.
            defaultConfig = MyTextConfig.DefaultCfg((FontData)_mFontDataFieldInfo.GetValue(this));
        }
    }

    [ContextMenu("UI/MyText")]
    protected override void Start()
    {
        base.Start();

        if (isStaticText)
        {
            // The args are unused, so null applies the current language's text and font
            // immediately.
            OnChangeLanguage(null);

            BaseEntity.EventCtrl?.AddListener("Event_Change_Language", OnChangeLanguage);
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        if (!Application.isPlaying)
        {
            return;
        }
    }
    
    public void SetTextID(string textID, params object[] args)
    {
        // Does nothing in edit mode, so Inspector text is left untouched.
        if (Application.isEditor && !Application.isPlaying)
        {
            return;
        }

        // An empty id leaves both showTextId and the displayed text unchanged.
        if (string.IsNullOrEmpty(textID))
        {
            return;
        }

        showTextId = textID;

        string value = BaseEntity.LanguageCtrl.GetById(showTextId, args);
        text = value;
    }

    public void SetText(string text)
    {
        this.text = text;
    }

    /// <summary>
    /// 切换语言回调，根据当前语言取文本，设置新的字体
    /// </summary>
    public void OnChangeLanguage(BaseEventArgs args)
    {
        SetTextID(showTextId);

        if (Application.isEditor && !Application.isPlaying)
        {
            return;
        }

        // Text is set before the font, and the font is replaced only in play mode.
        _mFontDataFieldInfo?.SetValue(this, GetFontData(BaseEntity.LanguageCtrl.CurrentLanguage));
    }

    /// <summary>
    /// 根据当前语言取字体
    /// </summary>
    private FontData GetFontData(Language lang)
    {
        // The first override listing the language wins, so list order decides when two configs
        // share a language; otherwise the default font is used.
        foreach (var oc in overrideConfigs)
        {
            if (oc.languages.Contains(lang))
            {
                return oc.fontData;
            }
        }

        return defaultConfig.fontData;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (Application.isPlaying)
            BaseEntity.EventCtrl.RemoveListener("Event_Change_Language", OnChangeLanguage);
    }
}
