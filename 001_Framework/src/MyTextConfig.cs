/*
 * A serializable pairing of a language list with font data, used by MyText as its default and
 * per-language font overrides. It also builds a label for the Inspector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MyTextConfig
{
    [SerializeField]
    public int id;

    /// <summary>
    /// 语言列表
    /// </summary>
    [SerializeField]
    public List<Language> languages;
    [SerializeField]
    public FontData fontData;

    public static MyTextConfig DefaultCfg(FontData fd = null)
    {
        MyTextConfig config = new MyTextConfig();
        // The id comes from the new instance's hash code; MyText treats an id of 0 as an
        // uninitialized config.
        config.id = config.GetHashCode();
        config.languages = new List<Language>();
        // A null argument falls back to FontData.defaultFontData.
        config.fontData = fd == null ? FontData.defaultFontData : fd;
        return config;
    }

    /// <summary>
    /// A single builder shared by all configs and cleared on each use.
    /// </summary>
    private static StringBuilder sbr;

    public string NameInInspector
    {
        get
        {
            if (sbr == null)
            {
                sbr = new StringBuilder();
            }

            if (languages.Count == 0)
            {
                // An empty list gives "new+"; otherwise each short language name is followed by
                // "/", so two languages give two slashes, one of them trailing.
                return "new+";
            }
            else
            {
                sbr.Clear();
                foreach (var l in languages)
                {
                    sbr.Append(MyTextHelper.ToShort(l));
                    sbr.Append("/");
                }

                return sbr.ToString();
            }
        }
    }

    public Language GetFirstLanguage()
    {
        if (languages.Count > 0)
        {
            return languages[0];
        }
        else
        {
            // Returns Language.Default when the list is empty, as GetLastLanguage does.
            return Language.Default;
        }
    }

    public Language GetLastLanguage()
    {
        if (languages.Count > 0)
        {
            return languages[languages.Count - 1];
        }
        else
        {
            return Language.Default;
        }
    }
}
