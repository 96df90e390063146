/*
 * Renders one row of a chest's quality odds: the percentage, the quality name in its configured
 * colours, and its star count. The stars are shown through a nested UIStarsItem that is created at
 * wake and destroyed with the row.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.UIPetBoxProbabilityItem)]
public class UIPetBoxProbabilityItem : UIWindow
{
    [UIViewBinding]
    private uiUIPetBoxProbabilityItem ui;

    private UIStarsItem starsItem;

    private Text2DOutline qualityNameOutline;

    protected override async ETTask OnAwake()
    {
        Init();
    }

    protected override void OnDestroy()
    {
        starsItem.Destroy();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        starsItem = new UIStarsItem();
        starsItem.Awake(ui.UIStarsItem.gameObject);
        qualityNameOutline = ui.Quality_MyText.GetComponent<Text2DOutline>();
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    /// <param name="quality">装备品质</param>
    /// <param name="probability">装备品质概率</param>
    public void RefreshUI(EquipQuality quality, float probability)
    {
        Data_EquipQuality qualityCfg = EquipQualityCfgHelper.GetQualityCfg(quality);

        // The probability is a fraction scaled by 100 and rounded to two decimals; for example,
        // 0.25 becomes 25% and 0.123456 becomes 12.35%.
        ui.Probability.SetText(
            $"{Math.Round(probability * 100, 2)}%");
        // A fixed x1 prefix comes before the localized quality name, which is looked up by its
        // config key.
        ui.Quality_MyText.SetText("x1  " + GameEntity.LanguageCtrl.GetById(qualityCfg.Name, Language.Default));
        ui.Quality_MyText.color = qualityCfg.NameColor;

        qualityNameOutline.OutlineColor = qualityCfg.OutlineColor;

        starsItem.SetStar(qualityCfg.StarNum);
    }
}
