/*
 * Lists a flag's attributes in two columns: the value at the current flag level and rank, and the
 * value at the maximum level and rank. The attributes shown are HP, ATK and then every
 * Resistance-type attribute, in that order. Each one is written into the child of the #Bottom#
 * node with the same index. SetData must give the flag id before UpdateUI is called.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIFlagDetailInfoItem : UIElement
{
    [UIViewBinding] private uiUIFlagDetailInfoItem ui;
    private int selectFlagId;
    private Transform attrNodeParent;

    private int flagLv => GameEntity.DataCtrl.Flag.GetLv();
    private int flagRank => GameEntity.DataCtrl.Flag.GetRank();

    /// <summary>
    /// Read once when the item is created, while maxRank and the current level and rank are read
    /// again on each use.
    /// </summary>
    private int maxLv = FlagCfgHelper.GetFlagMaxLv();
    private int maxRank => FlagCfgHelper.GetFlagMaxRank();
    private List<BattleAttributeEnum> showAttrs = new List<BattleAttributeEnum>();
    
    protected override async ETTask OnAwake()
    {
        InitShowAttrs();
        attrNodeParent = ui.transform.Find("#Bottom#");
    }

    protected override void OnDestroy()
    {
        
    }

    private void InitShowAttrs()
    {
        showAttrs.Add(BattleAttributeEnum.HP);
        showAttrs.Add(BattleAttributeEnum.ATK);
        BattleAttributeEnum[] attrs = BattleAttributeCfgHelper.GetBattleAttrsByAttrType(AttributeType.Resistance);
        showAttrs.AddRange(attrs);
    }

    public void SetData(int selectFlagId)
    {
        this.selectFlagId = selectFlagId;
    }

    public void UpdateUI()
    {
        UpdateAttrInfos();
    }

    private void UpdateAttrInfos()
    {
        BattleInfo curInfo = FlagCfgHelper.GetFlagBattleInfo(selectFlagId, flagLv, flagRank);
        BattleInfo maxInfo = FlagCfgHelper.GetFlagBattleInfo(selectFlagId, maxLv, maxRank);
        
        for (int i = 0; i < showAttrs.Count; i++)
        {
            // Needs #Bottom# to have at least showAttrs.Count children, each holding name,
            // curValue and maxValue children that carry a Text.
            UpdateAttrInfoNode(attrNodeParent.GetChild(i), showAttrs[i], curInfo, maxInfo);
        }
    }

    private void UpdateAttrInfoNode(Transform trans, BattleAttributeEnum attr, BattleInfo curInfo, BattleInfo maxInfo)
    {
        Text attrTxt = trans.Find("name").GetComponent<Text>();
        Text curValTxt = trans.Find("curValue").GetComponent<Text>();
        Text maxValTxt = trans.Find("maxValue").GetComponent<Text>();
        //属性名
        attrTxt.SetText(BattleAttributeCfgHelper.GetAttrName(attr) + ":");
        //属性加成
        curValTxt.SetText(curInfo.GetValueStrByAttribute(attr));
        maxValTxt.SetText(maxInfo.GetValueStrByAttribute(attr));
    }
}
