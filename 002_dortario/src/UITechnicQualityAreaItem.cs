/*
 * Builds one quality row element for each child of QualityItemGroup on awake, keeping them in
 * child order, and destroys them all on destroy. RefreshUI reads the proficiency level and the
 * max-level flag. It shows either the current and next level labels or the max label. It then
 * fills the leading rows with every configured print quality and hides the rows beyond the quality
 * count.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UITechnicQualityAreaItem : UIElement
{
    [UIViewBinding] uiUITechnicQualityAreaItem ui;

    /// <summary>
    /// Index i matches child i of QualityItemGroup.
    /// </summary>
    private List<UITechnicLevelQualityItem> qualityItems = new List<UITechnicLevelQualityItem>();

    private int currLevel;

    protected override async ETTask OnAwake()
    {
        Init();
     }
    protected override void OnDestroy()
    {
        for (int i = 0; i < qualityItems.Count; i++) {
            qualityItems[i].Destroy();
        }
    }

    private void Init()
    {
        var tr = ui.QualityItemGroup.transform;
        for (int i = 0; i < tr.childCount; i++) {
            var item = tr.GetChild(i);
            UITechnicLevelQualityItem viewItem = new UITechnicLevelQualityItem();
            // Each row's Awake is started without awaiting.
            viewItem.Awake(item.gameObject).Coroutine();
            qualityItems.Add(viewItem);
        }
    }

    public void RefreshUI(EquipQuality currQuality)
    {
        currLevel = GameEntity.DataCtrl.Blueprint.GetProficiencyLv();

        // At max level, CurrLv and NextLv are hidden and their texts are left untouched.
        bool isLvMax = BlueprintCfgHelper.IsShopProficiencyLvMax();

        ui.CurrLv.gameObject.SetActive(isLvMax == false);
        ui.NextLv.gameObject.SetActive(isLvMax == false);
        ui.LevelMax.gameObject.SetActive(isLvMax);

        if(isLvMax == false){
            // Each label is a localized prefix plus a level, e.g. level 3 gives Lv.3 here and Lv.4
            // on the next line.
            ui.CurrLv.SetText($"{GameEntity.LanguageCtrl.GetById("Common_10")}：Lv.{currLevel}");
            ui.NextLv.SetText($"{GameEntity.LanguageCtrl.GetById("Common_11")}：Lv.{currLevel + 1}");
        }

        List<EquipQuality> qualitys = BlueprintCfgHelper.GetPrintAllQualitys();
        // Loops over the child count, so the list must hold one row per child. For example, 6
        // children and 4 qualities fill rows 0 to 3 and hide rows 4 and 5.
        for (int i = 0; i < ui.QualityItemGroup.transform.childCount; i++) {
            UITechnicLevelQualityItem item = qualityItems[i];
            item.gameObject.SetActive(i < qualitys.Count);
            if (i < qualitys.Count) {
                item.InitView(currQuality, qualitys[i], currLevel, isLvMax);
            }
        }
    }

}
