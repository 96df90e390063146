/*
 * Fills a compact flag summary: name, icon, quality background and badge, level against the rank's
 * cap, one special attribute and a common resistance percentage. The attribute and resistance
 * values are each shown at the current rank beside the top rank. SetData only stores the flag id,
 * and nothing is drawn until the owning window calls UpdateUI. Level, rank and quality come from
 * shared flag data on each access rather than from the stored flag id.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIFlagShortInfo2Item : UIElement
{
    [UIViewBinding] private uiUIFlagShortInfo2Item ui;
    
    private UIQualityItem qualityItem = new UIQualityItem(); 

    private int selectFlagId;
    private int flagLv => GameEntity.DataCtrl.Flag.GetLv();
    private int flagRank => GameEntity.DataCtrl.Flag.GetRank();
    /// <summary>
    /// Quality depends on rank alone, so every flag at the same rank gets the same background and
    /// badge.
    /// </summary>
    private EquipQuality flagQuality => FlagCfgHelper.GetFlagQuality(flagRank); 

    protected override async ETTask OnAwake()
    {
        qualityItem.Awake(ui.transform.Find("#UIQualityItem#").gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        qualityItem.Destroy();
    }
      
    public void SetData(int selectFlagId)
    {
        this.selectFlagId = selectFlagId;
    }

    public void UpdateUI()
    {
        UpdateFlag();
        UpdateAttrInfos();
    }
    
    private void UpdateFlag()
    {
        ui.txtFlagName.SetText(FlagCfgHelper.GetFlagName(selectFlagId));
        
        ui.imgBg.SetSpritePath(EquipQualityCfgHelper.GetQualityBgPath(flagQuality));
        ui.imgFlag.SetSpritePath(FlagCfgHelper.GetFlagIconPath(selectFlagId));

        int maxLv = FlagCfgHelper.GetFlagRankMaxLvLimit(flagRank);
        ui.txtLv.SetText($"Lv.{flagLv}/{maxLv}");

        qualityItem.InitItem(flagQuality);
    }

    /// <summary>
    /// Read once when the item is constructed, then used for every max-value column.
    /// </summary>
    private int maxRank = FlagCfgHelper.GetFlagMaxRank();
    
    private void UpdateAttrInfos()
    {
        BattleAttributeEnum[] attrEnums = FlagCfgHelper.GetFlagRankBattleAttrs(selectFlagId, flagRank);
        // With no rank attributes the special row is hidden; otherwise only the first listed
        // attribute is shown.
        if (attrEnums.Length == 0)
        {
            ui.SpeAttrNode.SetActive(false);
        }
        else
        {
            ui.SpeAttrNode.SetActive(true);
            UpdateAttrInfoNode(ui.SpeAttrNode.transform, attrEnums[0]);
        }
        
        UpdateComAttrInfoNode(ui.ComAttrNode.transform);
    }

    private void UpdateAttrInfoNode(Transform trans, BattleAttributeEnum attr)
    {
        // Both row helpers descend into a child named ## before looking up their texts.
        trans = trans.Find("##");
        
        var txtAttr = trans.Find("txtName").GetComponent<Text>();
        var txtCurValue = trans.Find("txtCurValue").GetComponent<Text>();
        var txtMaxValue = trans.Find("txtMaxValue").GetComponent<Text>();
        
        BattleInfo curInfo = FlagCfgHelper.GetFlagBattleInfo(selectFlagId, flagLv, flagRank);
        BattleInfo maxInfo = FlagCfgHelper.GetFlagBattleInfo(selectFlagId, flagLv, maxRank);
        
        txtAttr.SetText(BattleAttributeCfgHelper.GetAttrName(attr));
        txtCurValue.SetText(curInfo.GetValueStrByAttribute(attr));
        txtMaxValue.SetText(maxInfo.GetValueStrByAttribute(attr));
    }

    private void UpdateComAttrInfoNode(Transform trans)
    {
        trans = trans.Find("##");
        
        var txtCurValue = trans.Find("txtCurValue").GetComponent<Text>();
        var txtMaxValue = trans.Find("txtMaxValue").GetComponent<Text>();
        
        double curAnti = FlagCfgHelper.GetFlagRankComAnti(selectFlagId, flagRank);
        // Rounded to two decimals before the percent sign, so 12.3456 shows as 12.35%.
        txtCurValue.SetText($"{Math.Round(curAnti,2)}%");
        
        double maxAnti = FlagCfgHelper.GetFlagRankComAnti(selectFlagId, maxRank);
        txtMaxValue.SetText($"{Math.Round(maxAnti,2)}%");
    }
}
