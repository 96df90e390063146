/*
 * Fills the attribute detail window from a BattleInfo, for either the player or a boss; only the
 * title differs between the two. UpdateUI refreshes the title, the best-attribute tags and then
 * three attribute groups. Each group writes text into pre-placed child rows by index. The first
 * time an attribute is seen, its row is wrapped in a UIPlayerDataAttrItem and kept in attrItemDic,
 * so later refreshes only rewrite the text.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

///<summary>
/// 玩家详情界面
///</summary>
[UIWindowConfigBinding((int)UIWindowEnum.PlayerDataWindow)]
public class UIPlayerDataWindow : UIWindow
{
    [UIViewBinding] private uiUIPlayerDataWindow ui;

    private BattleInfo battleInfo;

    /// <summary>
    /// Keyed by attribute. Entries are never removed here, so reopening the window reuses the rows
    /// already wired.
    /// </summary>
    private  Dictionary<BattleAttributeEnum, UIPlayerDataAttrItem> attrItemDic = new Dictionary<BattleAttributeEnum, UIPlayerDataAttrItem>();
    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
    }
    
        
    public void InitView(BattleInfo battleInfo)
    {
        this.battleInfo = battleInfo;
      
        UpdateUI(true);
    }

    public void InitViewFromBoss(BattleInfo battleInfo)
    {
        this.battleInfo = battleInfo;

        UpdateUI(false);
    }

    private void UpdateUI(bool isPlayer)
    {
        RefreshTitleText(isPlayer);
        RefreshTopAttr();
        // The three group refreshes are async but not awaited. UpdateUI returns while any row
        // Awake in them is still pending.
        RefreshBasicAttr();
        RefreshBattleAttr();
        RefreshResistanceAttr();
    }

    private void RefreshTitleText(bool isPlayer)
    {
        ui.Title.SetTextID(isPlayer ? "UIPlayerDataWindow_1" : "UIPlayerDataWindow_3");
    }

    private void RefreshTopAttr()
    {
        // A null result is treated as zero best attributes, which hides every tag.
        var bestAttrEnums = battleInfo.GetBestBattleAttributeEnums();
        int count = 0;
        if (bestAttrEnums != null)
        {
            count = bestAttrEnums.Length;
        }

        var root = ui.BestAttrs_ContentSizeFitter.transform;

        // Walks the existing children rather than the attributes. Example: 3 children and 2
        // attributes set and show the first two and hide the third. Attributes beyond the child
        // count are not shown.
        for (int i = 0; i < root.childCount; i++)
        {
            var item = root.GetChild(i);
            if (i < count)
            {
                item.Find("AttrName").GetComponent<Text>().SetText(BattleAttributeCfgHelper.GetAttrName(bestAttrEnums[i]));
            }

            item.gameObject.SetActive(i < count);
        }

        // Rebuilds after toggling, so the content size fitter resizes to the visible tags.
        LayoutRebuilder.ForceRebuildLayoutImmediate(root as RectTransform);
    }

    private void RefreshBasicAttr()
    {
        RefreshAttrs(ui.BaseAttrGroup.transform, AttributeType.Basic);
    }

    private void RefreshBattleAttr()
    {
        RefreshAttrs(ui.BattleAttrGroup.transform, AttributeType.Attribute);
    }

    private void RefreshResistanceAttr()
    {
        RefreshAttrs(ui.ResistanceAttrGroup.transform, AttributeType.Resistance);
    }

    private async ETTask RefreshAttrs( Transform attrRoot, AttributeType attrType)
    {
        var attrEnums = BattleAttributeCfgHelper.GetBattleAttrsByAttrType(attrType);
        // attrRoot must have at least as many children as attrEnums has entries, or GetChild
        // throws.
        for (int i = 0; i < attrEnums.Length; i++)
        {
            var item = attrRoot.GetChild(i);
            var attrName = BattleAttributeCfgHelper.GetAttrName(attrEnums[i]);
            var attrInfo = battleInfo.GetValueStrByAttribute(attrEnums[i]);

            // Writes the name and value as one rich-text string with two color spans.
            item.Find("AttrInfo").GetComponent<Text>().SetText($"<color=#764D2F>{attrName}：</color><color=#FFFFFF>{attrInfo}</color>");

            if (!attrItemDic.ContainsKey(attrEnums[i]))
            {
                UIPlayerDataAttrItem newitem = new UIPlayerDataAttrItem();
                // The item is added before the await, so a refresh that runs while this Awake is
                // pending does not create a second wrapper for the same attribute.
                attrItemDic.Add(attrEnums[i], newitem);
                await newitem.Awake(item.gameObject);
                newitem.Init(attrEnums[i]);
            }
        }
    }
}
