/*
 * Fills UI Text components from language IDs, formatted currency values or raw strings, optionally
 * through a format pattern. SetDynamicText chooses a language ID from the current terrain id and a
 * leading bool flag. It then strips every bool argument and passes the rest to the formatting
 * SetTextID overload.
 */
using System.Linq;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public static class TextExtension
{
    public static void SetTextID(this Text text, string textID)
    {
        // Unlike the params overload, there is no empty check here, so the ID goes straight to the
        // language lookup.
        var str = GameEntity.LanguageCtrl.GetById(textID);
        text.text = str;
    }

    public static void SetTextID(this Text text, string textID, params object[] args)
    {
        if (string.IsNullOrEmpty(textID))
        {
            return;
        }

        var str = GameEntity.LanguageCtrl.GetById(textID, args);
        text.text = str;
    }

    /// <summary>
    /// 设置货币字体 格式可选
    /// </summary>
    public static void SetCurrencyCountText(this Text text, double count, string format = "")
    {
        if (!string.IsNullOrEmpty(format))
        {
            // The converted currency string fills placeholder {0} of the format.
            text.text = string.Format(format, UnitUtils.ConvertCurrencyFormatDynamic(count));
        }
        else
        {
            text.text = UnitUtils.ConvertCurrencyFormatDynamic(count);
        }
    }

    public static void SetText(this Text text, string txt, string format = "")
    {
        if (!string.IsNullOrEmpty(format))
        {
            // txt fills placeholder {0}; with an empty format the string is assigned unchanged.
            text.text = string.Format(format, txt);
        }
        else
        {
            text.text = txt;
        }
    }

    public static void SetDynamicText(this MyText text, DynamicTextEnum dynamicTextEnum, params object[] args)
    {
        if (text == null)
        {
            return;
        }

        var cityId = GameEntity.Terrain.CurrentTerrainId;
        var textId = "";
        var isCalSugarPrice = false;
        // 处理解码器动态文本信息 第一个参数为bool即可
        if (args.Length > 0)
        {
            // Only args[0] sets the flag. A bool anywhere else is still removed by the filter
            // below but has no effect.
            if (args[0] is bool lastParam)
            {
                isCalSugarPrice = lastParam;
            }
        }

        // Every bool is removed, so the remaining arguments line up with the language string's
        // placeholders. A null element would make GetType throw.
        args = args.Where(arg => arg.GetType() != typeof(bool)).ToArray();
        switch (dynamicTextEnum)
        {
            case DynamicTextEnum.UIActDeviceDirectoryWindow:
                // Terrain 104 and the flag give the same ID here. In the next two cases terrain
                // 104 takes precedence over the flag, and UIManagerProfitWindow_2 ignores the flag
                // entirely.
                if (cityId == 104 || isCalSugarPrice)
                {
                    textId = "Renovation_17";
                }
                else
                {
                    textId = "Renovation_15";
                }

                break;
            case DynamicTextEnum.UIActDeviceInfoWindow:
                if (cityId == 104)
                {
                    textId = "Battle_Attribute_2";
                }
                else if (isCalSugarPrice)
                {
                    textId = "Renovation_19";
                }
                else
                {
                    textId = "Renovation_12";
                }

                break;
            case DynamicTextEnum.UIManagerProfitWindow_1:
                if (cityId == 104)
                {
                    textId = "Renovation_18";
                }
                else if (isCalSugarPrice)
                {
                    textId = "Renovation_20";
                }
                else
                {
                    textId = "Renovation_9";
                }

                break;
            case DynamicTextEnum.UIManagerProfitWindow_2:
                if (cityId == 104)
                {
                    textId = "Manager_43";
                }

                else
                {
                    textId = "Manager_29";
                }

                break;
            default:
                // Unlisted values leave textId empty, and the params SetTextID overload then
                // returns without touching the text.
                Debug.LogError("请添加对应类型使用的语言Id！");
                break;
        }

        
        text.SetTextID(textId, args);
    }
}
