/*
 * Holds the current UI language and a table of localized strings keyed by ID. At init the language
 * comes from the saved "Language" preference when that names a Language value. Otherwise it comes
 * from the device's system language, with English as the fallback. ChangeLanguage saves the choice
 * and raises Event_Change_Language. Strings are added as LanguageData rows and read with GetById,
 * which picks the requested or current language's column, turns escaped newlines into real ones,
 * and can format the text with arguments.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Framework{

    public class LanguageCtrl : BaseCtrl
    {
        /// <summary>
        /// This English default lasts only until InitCtrl, which sets the language on every path.
        /// </summary>
        public Language CurrentLanguage = Language.English;

        /// <summary>
        /// Keyed by LanguageData.Id; the capacity of 512 only presizes the dictionary.
        /// </summary>
        private Dictionary<string, LanguageData> languageData = new Dictionary<string, LanguageData>(512);

        public override void InitCtrl()
        {
            //开头是空的请自己设置
            string oldValue = PlayerPrefs.GetString("Language", string.Empty);
            // The saved text must equal an enum name exactly, since Equals is case-sensitive. An
            // empty or unknown value falls through to the system language.
            string[] names = System.Enum.GetNames(typeof(Language));
            for (int i = 0; i < names.Length; i++)
            {
                if (oldValue.Equals(names[i]))
                {
                    // A saved choice wins and returns before the system language is consulted.
                    CurrentLanguage = (Language)System.Enum.Parse(typeof(Language), oldValue);
                    return;
                }
            }
            Language languageType;
            // Both Chinese and ChineseSimplified map to Simplified Chinese. A system language
            // without a case, such as Dutch, becomes English.
            switch (Application.systemLanguage)
            {
                case SystemLanguage.ChineseSimplified:
                case SystemLanguage.Chinese:
                    languageType = Language.ChineseSimplified;
                    break;
                case SystemLanguage.ChineseTraditional:
                    languageType = Language.ChineseTraditional;
                    break;
                case SystemLanguage.English:
                    languageType = Language.English;
                    break;
                case SystemLanguage.Japanese:
                    languageType = Language.Japanese;
                    break;
                case SystemLanguage.Korean:
                    languageType = Language.Korean;
                    break;
                case SystemLanguage.German:
                    languageType = Language.German;
                    break;
                case SystemLanguage.French:
                    languageType = Language.French;
                    break;
                case SystemLanguage.Spanish:
                    languageType = Language.Spanish;
                    break;
                case SystemLanguage.Italian:
                    languageType = Language.Italian;
                    break;
                case SystemLanguage.Portuguese:
                    languageType = Language.Portuguese;
                    break;
                case SystemLanguage.Turkish:
                    languageType = Language.Turkish;
                    break;
                case SystemLanguage.Indonesian:
                    languageType = Language.Indonesian;
                    break;
                case SystemLanguage.Thai:
                    languageType = Language.Thai;
                    break;
                case SystemLanguage.Vietnamese:
                    languageType = Language.Vietnamese;
                    break;
                case SystemLanguage.Arabic:
                    languageType = Language.Arabic;
                    break;
                case SystemLanguage.Russian:
                    languageType = Language.Russian;
                    break;
                default:
                    languageType = Language.English;
                    break;
            }
            // The detected language is not written to PlayerPrefs; only ChangeLanguage saves.
            // Detection therefore runs again at each start until a language is chosen.
            CurrentLanguage = languageType;
        }

        public void ChangeLanguage(Language _type)
        {
            CurrentLanguage = _type;
            // 设置语言保存
            PlayerPrefs.SetString("Language", CurrentLanguage.ToString());

            // Fires after CurrentLanguage is updated, so listeners read the new value. It also
            // fires when the language did not actually change.
            BaseEntity.EventCtrl.TriggerEvent(EventDefines.Event_Change_Language);
        }


        public void AddData(LanguageData data)
        {
            // A duplicate ID is only warned about; the later row replaces the earlier one.
            if (languageData.ContainsKey(data.Id))
            {
                Debug.LogWarning("Warning:Add Same language key :" + data.Id);
            }
            languageData[data.Id] = data;
        }

        public string GetById(string id, Language lang = Language.Default)
        {

            // A missing ID logs a warning and returns the ID itself, so the raw key shows instead
            // of an exception.
            if (!languageData.ContainsKey(id))
            {
                Debug.LogWarning("语言表没有" + id + "编号");
                return id;
            }

            // Language.Default means the current language. An explicit language reads that column
            // without changing CurrentLanguage.
            Language language = lang == Language.Default ? CurrentLanguage : lang;
            string ret = null;
            switch (language)
            {
                case Language.ChineseSimplified:
                    ret = languageData[id].ChineseSimplified;
                    break;
                case Language.ChineseTraditional:
                    ret = languageData[id].ChineseTraditional;
                    break;
                case Language.English:
                    ret = languageData[id].English;
                    break;
                case Language.Japanese:
                    ret = languageData[id].Japanese;
                    break;
                case Language.Korean:
                    ret = languageData[id].Korean;
                    break;
                case Language.German:
                    ret = languageData[id].German;
                    break;
                case Language.French:
                    ret = languageData[id].French;
                    break;
                case Language.Spanish:
                    ret = languageData[id].Spanish;
                    break;
                case Language.Italian:
                    ret = languageData[id].Italian;
                    break;
                case Language.Portuguese:
                    ret = languageData[id].Portuguese;
                    break;
                case Language.Turkish:
                    ret = languageData[id].Turkish;
                    break;
                case Language.Indonesian:
                    ret = languageData[id].Indonesian;
                    break;
                case Language.Thai:
                    ret = languageData[id].Thai;
                    break;
                case Language.Vietnamese:
                    ret = languageData[id].Vietnamese;
                    break;
                case Language.Arabic:
                    ret = languageData[id].Arabic;
                    break;
                case Language.Russian:
                    ret = languageData[id].Russian;
                    break;
                default:
                    // Any Language value without its own case reads the English column.
                    ret = languageData[id].English;
                    break;
            }
            // The table stores line breaks as a backslash followed by n, and they become real
            // newlines here.
            return ret.Replace(@"\n", "\n");
        }

        public string GetById(string id, params object[] args)
        {
            // Always uses the current language; the arguments only feed the format step.
            string tx = GetById(id, Language.Default);

            try
            {
                // If formatting throws, for example when a placeholder has no matching argument,
                // the error is logged and the unformatted text is returned. For example, "{0} of
                // {1}" with one argument comes back as "{0} of {1}".
                return string.Format(tx, args);
            }
            catch (System.Exception)
            {
                Debug.LogError(string.Format("string【{0}】 params number != {1}!", tx, args.Length));
            }
            return tx;

        }

    }
}
