/*
 * Recolors UI elements and can undo it. Each Set method stores a component's original sprite or
 * color in a static map the first time, then overwrites it. The matching Reset method restores
 * that original and removes the entry. Repeated Sets keep the first original, and a Reset with no
 * prior Set does nothing. The InCircScroll variants write without recording anything. The class
 * also caches button sprites and two shared materials, fills scroll content from a data sequence,
 * and sets rank icons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public static class UIHelper
{
    /// <summary>
    /// Holds one sprite per ButtonColor after its first atlas load, so later requests skip the
    /// loader.
    /// </summary>
    static Dictionary<ButtonColor, Sprite> m_spriteDic      = new Dictionary<ButtonColor, Sprite>();

    //统一存放btn图片和灰化外框的backup字典
    private static Dictionary<Image, Sprite> BtnSwitchToGreenRecordMap = new Dictionary<Image, Sprite>();

    //统一存放文本颜色的backup字典，可以覆盖text.color
    private static Dictionary<Text, Color> TextColorMap = new Dictionary<Text, Color>();

    //统一存放text二维描边颜色的backup字典
    private static Dictionary<Text2DOutline, Color> Text2DOutlineColorMap = new Dictionary<Text2DOutline, Color>();

    /// <summary>
    /// A grey with all three channels at 0x49/255 (about 0.29), used to grey out text and outlines.
    /// </summary>
    private static readonly Color GrayColor = new Color(0x49 / 255f, 0x49 / 255f, 0x49 / 255f);

    private static readonly Color GreenColor = new Color(0x23 / 255f, 103 / 255f, 0x2A / 255f);

    private static readonly Color DarkRedColor = new Color(0x66 / 255f, 0x1D / 255f, 0x1B / 255f);
    /// <summary>
    /// Each color maps to one fixed atlas path. Whatever the loader returns is stored under that
    /// color, so each color is loaded at most once.
    /// </summary>
    private static Sprite GetButtonSpriteByColor(ButtonColor color)
    {
        if (!m_spriteDic.ContainsKey(color))
        {
            string path = null;
            switch (color)
            {
                case ButtonColor.Gray:
                    {
                        path = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png";
                        break;
                    }
                case ButtonColor.Green:
                    {
                        path = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png";
                        break;
                    }
                case ButtonColor.Blue:
                    {
                        path = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn3.png";
                        break;
                    }
                case ButtonColor.Yellow:
                    {
                        path = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn2.png";
                        break;
                    }
                case ButtonColor.Cream:
                    {
                        path = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn0.png";
                        break;
                    }
                case ButtonColor.Red:
                    {
                        path = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn4.png";
                        break;
                    }
                default:
                    break;
            }
            var sprite = GameEntity.LoaderCtrl.GetSpriteInAtlas(path);
            m_spriteDic[color] = sprite;
        }
        return m_spriteDic[color];
    }
    
  
    #region 整体置灰
    //整体置灰
    public static void SetBtnAndText2DOutlineGray(Button btn, params Text2DOutline[] txtOutLines)
    {
        SetBtnToColor(btn, ButtonColor.Gray);
        foreach (var txtOutLine in txtOutLines)
        {
            SetText2DOutlineColorGray(txtOutLine);
        }
    }
    
    /// <summary>
    /// Undoes SetBtnAndText2DOutlineGray. Pass the same outlines, because each one is restored only
    /// if it has a recorded original.
    /// </summary>
    public static void ResetBtnAndText2DOutline(Button btn, params Text2DOutline[] txtOutLines)
    {
        ResetBtnColor(btn);
        foreach (var txtOutLine in txtOutLines)
        {
            ResetText2DOutlineColor(txtOutLine);
        }
    }
    
    //整体置灰
    public static void SetBtnAndImageAndText2DOutlineGray(Button btn, Image image, params Text2DOutline[] txtOutLines)
    {
        SetBtnToColor(btn, ButtonColor.Gray);
        // The icon image is set to white, and its prior color is recorded for
        // ResetBtnAndImageAndText2DOutline.
        SetImageColorWhite(image);
        foreach (var txtOutLine in txtOutLines)
        {
            SetText2DOutlineColorGray(txtOutLine);
        }
    }
    
    public static void ResetBtnAndImageAndText2DOutline(Button btn, Image image, params Text2DOutline[] txtOutLines)
    {
        ResetBtnColor(btn);
        ResetImageColor(image);
        foreach (var txtOutLine in txtOutLines)
        {
            ResetText2DOutlineColor(txtOutLine);
        }
    }
    #endregion
    
    
    #region Set btn to opitional color
    //操作button
    public static void SetBtnToColor(Button btn, ButtonColor color)
    {
        SetBtnToColor(btn.image, color);
    }

    /// <summary>
    /// The sprite is recorded only on the first Set for this image. So Gray, then Green, then Reset
    /// returns to the sprite from before Gray, not to Gray.
    /// </summary>
    static void SetBtnToColor(Image btnImg, ButtonColor color)
    {
        if (!BtnSwitchToGreenRecordMap.ContainsKey(btnImg))
        {
            BtnSwitchToGreenRecordMap.Add(btnImg, btnImg.sprite);
        }

        btnImg.sprite = GetButtonSpriteByColor(color);
    }

    public static void ResetBtnColor(Button btn)
    {
        ResetBtnColor(btn.image);
    }

    /// <summary>
    /// Does nothing for an image that was never set. After restoring, it drops the entry so the
    /// next Set records a fresh original.
    /// </summary>
    static void ResetBtnColor(Image btnImg)
    {
        if (BtnSwitchToGreenRecordMap.ContainsKey(btnImg))
        {
            btnImg.sprite = BtnSwitchToGreenRecordMap[btnImg];
            BtnSwitchToGreenRecordMap.Remove(btnImg);
        }
    }
    /// <summary>
    /// Changes the sprite without recording it, so ResetBtnColor cannot undo it and callers must
    /// set the color they want each time.
    /// </summary>
    public static void SetBtnToColorInCircScroll(Image btnImg, ButtonColor color)
    {
        btnImg.sprite = GetButtonSpriteByColor(color);
    }
    #endregion
    
    
    #region 文字置灰处理
    //操作text
    public static void SetTextColorGray(Text txt)
    {
        // Follows the same record-once-then-overwrite rule as SetTextColor, using the fixed grey.
        if (!TextColorMap.ContainsKey(txt))
        {
            TextColorMap.Add(txt, txt.color);
        }
        txt.color = GrayColor;
    }
    
    public static void SetTextColorGreen(Text txt)
    {
        SetTextColor(txt, GreenColor);
    }
    
    public static void SetTextColorDarkRed(Text txt)
    {
        SetTextColor(txt, DarkRedColor);
    }
    
    public static void SetTextColor(Text txt, Color newColor)
    {
        if (!TextColorMap.ContainsKey(txt))
        {
            TextColorMap.Add(txt, txt.color);
        }
        txt.color = newColor;
    }
    
    public static void ResetTextColor(Text txt)
    {
        if (TextColorMap.ContainsKey(txt))
        {
            txt.color = TextColorMap[txt];
            TextColorMap.Remove(txt);
        }
    }
    #endregion
    
    
    #region TXT二维描边置灰处理
    //操作Text2DOutline
    public static void SetText2DOutlineColorGray(Text2DOutline txtOutLine)
    {
        SetText2DOutlineColor(txtOutLine, GrayColor);
    }
    
    public static void SetText2DOutlineColorGreen(Text2DOutline txtOutLine)
    {
        SetText2DOutlineColor(txtOutLine, GreenColor);
    }
    
    public static void SetText2DOutlineColorDarkRed(Text2DOutline txtOutLine)
    {
        SetText2DOutlineColor(txtOutLine, DarkRedColor);
    }


    /// <summary>
    /// The first call for an outline records its original color and later calls only overwrite. So
    /// any sequence of colors resets to the value from before the first call.
    /// </summary>
    public static void SetText2DOutlineColor(Text2DOutline txtOutLine, Color newColor)
    {
        if (!Text2DOutlineColorMap.ContainsKey(txtOutLine))
        {
            Text2DOutlineColorMap.Add(txtOutLine, txtOutLine.OutlineColor);
        }
        txtOutLine.OutlineColor = newColor;
    }
    
    
    public static void ResetText2DOutlineColor(Text2DOutline text2DOutLine)
    {
        if (Text2DOutlineColorMap.ContainsKey(text2DOutLine))
        {
            text2DOutLine.OutlineColor = Text2DOutlineColorMap[text2DOutLine];
            Text2DOutlineColorMap.Remove(text2DOutLine);
        }
    }
    
    /// <summary>
    /// Unlike SetText2DOutlineColor, this accepts null and records nothing, so
    /// ResetText2DOutlineColor cannot restore the color afterwards.
    /// </summary>
    public static void SetText2DOutLineColorGrayInCircScroll(Text2DOutline txtOutLine)
    {
        if (txtOutLine == null)
        {
            return;
        }
        txtOutLine.OutlineColor = GrayColor;
    }
    
    public static void SetText2DOutLineColorGreenInCircScroll(Text2DOutline txtOutLine)
    {
        if (txtOutLine == null)
        {
            return;
        }
        txtOutLine.OutlineColor = GreenColor;
    }
    #endregion
    
    #region Image与Panel整体置灰
    /// <summary>
    /// Image colors use ImageColorMap, declared at the end of this region, with the same rule as
    /// the text and outline maps.
    /// </summary>
    public static void SetImageColorWhite(Image img)
    {
        if (!ImageColorMap.ContainsKey(img))
        {
            ImageColorMap.Add(img, img.color);
        }
        img.color = Color.white;
    }
    
    public static void SetImageColorGreen(Image img)
    {
        if (!ImageColorMap.ContainsKey(img))
        {
            ImageColorMap.Add(img, img.color);
        }
        img.color = GreenColor;
    }
    
    public static void ResetImageColor(Image img)
    {
        if (ImageColorMap.ContainsKey(img))
        {
            img.color = ImageColorMap[img];
            ImageColorMap.Remove(img);
        }
    }
    
    static Dictionary<Image, Color> ImageColorMap = new Dictionary<Image, Color>();
    #endregion

    private static Material uiGrayMat;
    private static Material uiLight;
    /// <summary>
    /// Loads the grey material through LoadAndNeverRelease on the first call and returns the cached
    /// instance after that. GetLight works the same way for its material.
    /// </summary>
    public static Material GetUIGray()
    {
        if (uiGrayMat == null)
        {
            uiGrayMat = GameEntity.LoaderCtrl.LoadAndNeverRelease<Material>("Assets/ResBundles/Materials/UIGray.mat");
        }

        return uiGrayMat;
    }

    public static Material GetLight()
    {
        if (uiLight == null)
        {
            uiLight = GameEntity.LoaderCtrl.LoadAndNeverRelease<Material>("Assets/ResBundles/Materials/StreamLight.mat");
        }

        return uiLight;
    }

    /// <summary>
    /// <para>callback(index, item, data)</para>
    /// </summary>
    public static void AutoScrollView<T>(Transform content, IEnumerable<T> dataList, Action<int, GameObject, T> callback = null)
    {
        // Child 0 is both the template for clones and the first item, so content needs at least
        // one child. Example: 3 children and 5 items reuse children 0 to 2 and clone two more; 5
        // children and 2 items fill children 0 and 1 and hide children 2 to 4.
        int itemCount = content.childCount;
        int dataCount = dataList != null ? dataList.Count() : 0;

        var itemTemplate = content.GetChild(0);

        // Looping to the larger count lets one pass both fill data slots and hide leftover
        // children. Empty or null data hides every child, the template included.
        var countMax = Mathf.Max(itemCount, dataCount);

        var itemTempObj = itemTemplate.gameObject;

        for (int i = 1; i <= countMax; ++i)
        {
            int index = i - 1;
            GameObject itemObj = null;

            if (index < itemCount)
            {
                itemObj = content.GetChild(index).gameObject;
            }

            if (i <= dataCount)
            {
                if (itemObj == null)
                {
                    // A clone copies the template's current state, which the callback has already
                    // changed for index 0. So the callback should set every field it relies on.
                    itemObj = GameObject.Instantiate(itemTempObj);
                    itemObj.transform.SetParent(content.transform, false);
                }

                itemObj.SetActive(true);
                // For a sequence that is not an IList, ElementAt enumerates from the start on
                // every call.
                callback?.Invoke(index, itemObj, dataList.ElementAt(index));
            }
            else
            {
                if (itemObj != null)
                {
                    itemObj.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Only ranks 1, 2 and 3 change the sprite; any other rank leaves the image as it was.
    /// </summary>
    public static void SetRankImg(Image img, int rank)
    {
        if (rank == 1)
        {
            img.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking1.png");
        }

        if (rank == 2)
        {
            img.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking2.png");
        }

        if (rank == 3)
        {
            img.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking3.png");
        }
    }
}
