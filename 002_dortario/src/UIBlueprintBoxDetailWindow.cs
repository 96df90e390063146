/*
 * Shows a scrollable grid of every blueprint of one equipment quality, padding the grid with
 * placeholder slots and sizing the window to fit. InitView loads the id list and pads it with -1
 * entries so the grid has at least twelve slots and only full rows of four. It then starts the
 * slot refresh without awaiting it and resizes the window. Slot items are created on demand and
 * kept in m_SlotItems for reuse, and surplus slots are hidden rather than destroyed. OnAwake must
 * run first, because it records the base heights that the resize restores for long lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;

using Dortario.Framework;

using Dortario.PB;

using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIBlueprintBoxDetailWindow)]
public class UIBlueprintBoxDetailWindow : UIWindow
{
    [UIViewBinding] private uiUIBlueprintBoxDetailWindow ui;
    private const int MIN_ITEM_NUM = 12; //保证背包显示12行，不足12行会开启固定12行数量
    private const int ROW_ITEM_NUM = 4; //每一行放多少格道具
    private const int MAX_SHOW_ROW = 6;
    /// <summary>
    /// Entries of -1 are placeholders appended by updateBlueprintIdList, not real blueprint ids.
    /// </summary>
    private List<int> m_blueprintIdList = new List<int>(); //这个界面只有这个背包的数据
    protected override async ETTask OnAwake()
    {
        this.ui.btnClose.AddListener(ToCloseWindow);
        // Design-time heights, restored by updateWindowHeight once the list has enough rows to
        // scroll.
        winBaseHeight = this.ui.imgBg.rectTransform.rect.height;
        scvBaseHeight = this.ui.scvBlueprintList.GetComponent<RectTransform>().rect.height;
    }

    protected override void OnDestroy()
    {
        m_blueprintIdList.Clear();
        // This window owns the slot items and destroys them with itself; the list is then emptied
        // so no references remain.
        m_SlotItems.ForEach(d => d?.Destroy());
        m_SlotItems.Clear();
    }
    
    public void InitView(EquipQuality quality) //整个界面也只有这个方法能改列表
    {
        // updateBlueprintIdList appends placeholders to this same list object in place.
        m_blueprintIdList = BlueprintCfgHelper.GetPrintIdsByQuality(quality); //显示该稀有度的所有蓝图
        updateBlueprintIdList();
        updateBlueprintList().Coroutine();
        updateWindowHeight();
    }
    
    private void updateBlueprintIdList()
    {
        // Worked cases: 5 ids need 7 more to reach 12; 14 ids give 14 % 4 = 2, so 2 are added to
        // reach 16; exactly 12 ids, or 16 ids, add nothing.
        int needAddNum = 0;
        if (m_blueprintIdList.Count < MIN_ITEM_NUM)
        {
            needAddNum = MIN_ITEM_NUM - m_blueprintIdList.Count;
        }
        else if (m_blueprintIdList.Count > MIN_ITEM_NUM && m_blueprintIdList.Count % ROW_ITEM_NUM != 0)
        {
            needAddNum = ROW_ITEM_NUM - m_blueprintIdList.Count % ROW_ITEM_NUM;
        }
        for (int i = 0; i < needAddNum; i++)
        {
            m_blueprintIdList.Add(-1); //add占位是为了不显示空行
        }
    }
    
    /// <summary>
    /// Slot i is matched to entry i. An existing slot is reused, or a new one is awaited and
    /// appended, so m_SlotItems grows while the loop runs.
    /// </summary>
    private async ETTask updateBlueprintList() //列表的展示则专门用这个方法
    {
        for (int dataIndex = 0; dataIndex < m_blueprintIdList.Count; dataIndex++)
        {
            UISlotItem slotItem;
            if (dataIndex >= m_SlotItems.Count)
            {
                //实例化和获取
                slotItem = await GameEntity.UICtrl.CreateElement<UISlotItem>(ui.tranBlueprintList.transform,
                    "Assets/ResBundles/Prefabs/UI/Common/UISlotItem.prefab");
                m_SlotItems.Add(slotItem);
            }
            else
            {
                slotItem = m_SlotItems[dataIndex];
            }
            slotItem.SetActivatedState(true);
            int? id = m_blueprintIdList[dataIndex];
            // Placeholders of -1, and any non-positive id, go to the else branch and leave the
            // slot empty.
            if (id > 0)
            {
                UIBlueprintBoxDetailItem gearItem;
                // An occupied slot still holds a detail item from an earlier fill, which is reused
                // and given the new id.
                if (slotItem.IsEmpty())
                {
                    gearItem = await GameEntity.UICtrl.CreateElement<UIBlueprintBoxDetailItem>(slotItem.transform,
                        "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBlueprintBoxDetailItem.prefab");
                    slotItem.PutIn(gearItem);
                }
                else
                {
                    gearItem = slotItem.Get<UIBlueprintBoxDetailItem>();
                }
                gearItem.InitView((int)id);
            }
            else
            {
                slotItem.Clear();
            }
        }
        //把超出的格子数量隐藏
        if (m_blueprintIdList.Count < m_SlotItems.Count)
        {
            for (int i = m_blueprintIdList.Count; i < m_SlotItems.Count; i++)
            {
                m_SlotItems[i].SetActivatedState(false);
            }
        }
    }

    private List<UISlotItem> m_SlotItems = new List<UISlotItem>();
    
    /*
     * 保证窗口一开始就是正确大小。因为展示蓝图时，一开始只能知道蓝图数目，但是不知道蓝图格子的大小。
     * 包括后续刷新列表。
     */
    private float winBaseHeight;
    private float scvBaseHeight;
    private void updateWindowHeight()
    {
        var scvRect = this.ui.scvBlueprintList.transform as RectTransform;
        // Integer division gives the row count: 24 entries make 6 rows, which hits the limit and
        // keeps the base scroll height; 16 entries make 4 rows, so the window grows to fit.
        if (m_blueprintIdList.Count / ROW_ITEM_NUM >= MAX_SHOW_ROW) //当前行数超过滚动面板则不拉大窗口
        {
            scvRect.SetSizeDeltaY(scvBaseHeight);
            ui.imgBg.rectTransform.SetSizeDeltaY(winBaseHeight);
            return;
        }
        // Forces the grid layout to run now so content.rect.height matches the current slots
        // before it is read.
        LayoutRebuilder.ForceRebuildLayoutImmediate(this.ui.scvBlueprintList.content);
        var content = this.ui.scvBlueprintList.content;
        var vp = this.ui.scvBlueprintList.viewport;
        // This is the viewport's top inset plus its bottom inset inside the scroll view:
        // offsetMax.y of -20 and offsetMin.y of 10 give 30. That margin is added to the content
        // height so the content fits inside the viewport.
        float viewportHeight = vp.offsetMax.y * -1f + vp.offsetMin.y; //viewport高度
        scvRect.SetSizeDeltaY(content.rect.height + viewportHeight);
        /*
         * RectTransform的层级结构：
         * --bgRect.height
         * ----scvRect.height(content.height + vp.height)
         * ------content.height
         * ------vp.height
         */
        //窗口实际高度内和内容无关的，代码里的表现是保持和bg和viewport的负偏移之差不变
        //这里的150是一个不准确的值，因为后续窗口ui需要改从而不能准确的确定弹窗和背景上下的间距
        float addHeight = 150;
        ui.imgBg.rectTransform.SetSizeDeltaY(scvRect.rect.height + addHeight); 
    }
}
