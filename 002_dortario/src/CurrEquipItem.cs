/*
 * Shows the equipment currently worn in one slot: its name, quality frame, icon, level, a row of
 * stars and a scrolling list of its nonzero battle attributes. InitUI fills attrList and
 * attrInfoDic, then asks the circular scroll view for that many cells. The view calls
 * OnUpdateAttrInfo for each visible cell, and that callback reads the same two collections.
 * OnAwake must bind the scroll view before InitUI runs, and each InitUI call clears the previous
 * slot's data first.
 */
using Dortario.Framework;
using Dortario.PB;
using ET;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CurrEquipItem : UIElement
{
    
    #region 声明
    [UIViewBinding]
    private uiCurrEquipItem ui;
    
    private CircularScrollView.UICircularScrollView circularScrollView;
    #endregion
    
    #region 属性

    private List<BattleAttributeEnum> attrList = new List<BattleAttributeEnum>();
    private Dictionary<BattleAttributeEnum, double> attrInfoDic = new Dictionary<BattleAttributeEnum, double>();
    /// <summary>
    /// Holds one attribute widget per recycled scroll cell. It is created the first time a cell is
    /// seen and reused whenever the view hands back the same GameObject.
    /// </summary>
    private Dictionary<GameObject, UIDressedEquipAttrItem> attrItemDic = new Dictionary<GameObject, UIDressedEquipAttrItem>();
    #endregion
    
    #region 生命周期
    protected override async ETTask OnAwake()
    {
        
        InitUICircularScroll();
    }
    
    protected override void OnDestroy()
    {
     
        if (starsItem != null)
        {
            starsItem.Destroy();
        }
    }
    #endregion
    
    #region 子UI
    private UIStarsItem starsItem;
    #endregion

    #region 初始化
    private void InitUICircularScroll()
    {
        circularScrollView = ui.AttrList_ScrollRect.GetComponent<CircularScrollView.UICircularScrollView>();
        circularScrollView.m_Spacing = new Vector2(0, 11);
        circularScrollView.Init(OnUpdateAttrInfo);
    }
    
    public void InitUI(EquipSlot slot)
    {
        // Runs before the slot lookup, so a slot that turns out empty keeps no attributes from the
        // previously shown slot.
        ClearOldData();
        if (!GameEntity.DataCtrl.Equip.TryGetEquipSlotInfoBySlot(slot, out var slotInfo))
        {
            SetActivatedState(false);
            return;
        }

        SetActivatedState(true);
        // 基础装备
        Data_BaseEquip equipData = BaseEquipCfgHelper.GetEquipCfg(slotInfo.BaseEquipId);
        if (equipData == null)
        {
            Debug.Log($"[CurrEquipItem] 基础装备配置不存在：id={slotInfo.BaseEquipId}");
            return;
        }

        // 装备信息
        EquipInfo equipInfo = BaseEquipCfgHelper.GetEquipInfo(slotInfo.BaseEquipId, slotInfo.Lv);

        // 品质
        Data_EquipQuality equipQualityCfg = EquipQualityCfgHelper.GetQualityCfg(equipData.Quality);// 这个是从List拿，拿不到反而是有问题的
        if (equipQualityCfg == null)
        {
            Debug.Log($"[CurrEquipItem] 装备品质配置不存在：Quality={equipData.Quality}");
            return;
        }

        // 文字和资源
        ui.Name.SetText(BaseEquipCfgHelper.GetEquipName(slotInfo.BaseEquipId));
        ui.QualityBox.SetSpritePath(equipQualityCfg.BgPath);
        ui.Icon.SetSpritePath(equipData.IconPath());
        ui.Level.SetText($"Lv.{equipInfo.slotInfo.Lv}");
        // 稀有度
        InitStars(equipQualityCfg).Coroutine();

        // 属性列表
        foreach (BattleAttributeEnum attr in Enum.GetValues(typeof(BattleAttributeEnum)))
        {
            // Enum order decides display order, and only positive values are kept. For example,
            // attack 50, defense 0 and health 200 give attrList [attack, health], followed by
            // ShowList(2).
            double value = equipInfo.battleInfo.GetValueByAttribute(attr);
            if (value > 0)
            {
                attrList.Add(attr);
                attrInfoDic.Add(attr, value);
            }
        }
        
        circularScrollView.ShowList(attrList.Count, true);
    }
    
    private async ETTask InitStars(Data_EquipQuality equipQualityCfg)
    {
        // The star widget is built only once and then reused across InitUI calls. OnDestroy
        // releases it.
        if (starsItem==null)
        {
            starsItem = new UIStarsItem();
            await starsItem.Awake(ui.Stars.gameObject);
        }
        starsItem.SetStar(equipQualityCfg.StarNum);
        // Resizes the horizontal star layout immediately after the star count changes, instead of
        // waiting for the next layout pass.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Stars.transform as RectTransform);
    }

    private void ClearOldData()
    {
        attrList.Clear();
        attrInfoDic.Clear();
    }
    #endregion

    #region 点击事件
    private void OnUpdateAttrInfo(GameObject cell,int index)
    {
        UpdateAttrItem().Coroutine();

        async ETTask UpdateAttrItem()
        {
            // The view's index is treated as 1-based, so index 1 maps to attrList[0]. An
            // out-of-range index leaves the cell showing whatever it held before.
            index -= 1;
            if (!attrItemDic.TryGetValue(cell, out var attrItem))
            {
                cell.transform.SetLocalPositionZ(0);
                attrItem = new UIDressedEquipAttrItem();
                await attrItem.Awake(cell);
                attrItemDic.Add(cell, attrItem);
            }
            if (index >= 0 && index < attrList.Count)
            {
                attrItemDic[cell].UpdateAttrInfo(attrList[index], attrInfoDic[attrList[index]]);   
            }
        }
    }
    #endregion
}
