/*
 * Shows every pet in the draw pool as a grid of slots at one fixed quality, and opens a reward
 * info window for the pet tapped. InitView pads the id list with -1 placeholders, then creates or
 * reuses slot items. It puts a pet tile into each slot with a real id, empties the others, and
 * only then sizes the scroll view and background. The base heights captured in OnAwake are
 * restored once the grid reaches the row cap.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine.UI;
using Dortario.PB;
using UnityEngine;

//宠物宝箱图鉴窗口
[UIWindowConfigBinding((int)UIWindowEnum.UIPetBoxGalleryWindow)]
public class UIPetBoxGalleryWindow : UIWindow
{
    [UIViewBinding] private uiUIPetBoxGalleryWindow ui;

    /// <summary>
    /// With 4 items per row, 12 gives at least three rows, and from 6 rows on the view stops
    /// growing and scrolls instead.
    /// </summary>
    private const int MIN_ITEM_NUM = 12;
    private const int ROW_ITEM_NUM = 4;
    private const int MAX_SHOW_ROW = 6;

    private List<int> m_DataIds = new List<int>();
    private List<UISlotItem> m_SlotItems = new List<UISlotItem>();

    private EquipQuality m_Quality;

    /// <summary>
    /// Prefab heights of the window and scroll view, read once in OnAwake.
    /// </summary>
    private float winBaseHeight;
    private float scvBaseHeight;

    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
        winBaseHeight = ui.imgBg.rectTransform.rect.height;
        scvBaseHeight = ui.SV.GetComponent<RectTransform>().rect.height;
    }

    protected override void OnDestroy()
    {
        //清理物品
        foreach (var item in m_SlotItems)
        {
            item?.Destroy();
        }

        m_SlotItems.Clear();
    }

    public void InitView(EquipQuality quality)
    {
        m_Quality = quality;
        m_DataIds = PetCfgHelper.GetPetIdDrawPool();
        UpdateDataIds();
        RefreshViewAsync().Coroutine();
    }

    // Resizes only after UpdateSV has created all slots, so the content height includes them.
    private async ETTask RefreshViewAsync()
    {
        await UpdateSV();
        UpdateWindowHeight();
    }

    //更新数据ID列表
    void UpdateDataIds()
    {
        //最小显示  MIN_ITEM_NUM  个物品
        int delta = 0;
        // Example: 5 ids get 7 placeholders to reach 12. 14 ids leave 14 % 4 = 2 in the last row,
        // so 2 placeholders make 16. Exactly 12 or 16 ids get none.
        if (m_DataIds.Count < MIN_ITEM_NUM)
        {
            delta = MIN_ITEM_NUM - m_DataIds.Count;
        }
        //确保行数物体填满，避免背景参差不齐
        else if (m_DataIds.Count > MIN_ITEM_NUM && m_DataIds.Count % ROW_ITEM_NUM != 0)
        {
            delta = ROW_ITEM_NUM - m_DataIds.Count % ROW_ITEM_NUM;
        }

        for (int i = 0; i < delta; i++)
        {
            m_DataIds.Add(-1);
        }
    }

    async ETTask UpdateSV()
    {
        for (int i = 0; i < m_DataIds.Count; i++)
        {
            UISlotItem slotItem;

            // 获取或创建 UI 元素
            if (i >= m_SlotItems.Count)
            {
                slotItem = await GameEntity.UICtrl.CreateElement<UISlotItem>(ui.Content.transform, "Assets/ResBundles/Prefabs/UI/Common/UISlotItem.prefab");
                m_SlotItems.Add(slotItem);
            }
            else
            {
                slotItem = m_SlotItems[i];
            }

            // 激活 UI
            slotItem.SetActivatedState(true);

            // 设置数据
            var id = m_DataIds[i];
            // Placeholders are -1, so any id of 0 or less leaves the slot empty.
            if (id > 0)
            {
                UIPetBaseItem petBaseItem;
                // 确保 petBaseItem
                if (slotItem.IsEmpty())
                {
                    petBaseItem = await GameEntity.UICtrl.CreateElement<UIPetBaseItem>(slotItem.transform, "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetBaseItem.prefab");
                    slotItem.PutIn(petBaseItem);
                }
                else
                {
                    petBaseItem = slotItem.Get<UIPetBaseItem>();
                }

                // 更新
                petBaseItem.UpdateInfo(id, m_Quality);

                //添加点击事件
                petBaseItem.SetOnClickAction(() => { OnItemClick(id); }
                );
            }
            else
            {
                slotItem.Clear();
            }
        }

        // 隐藏多余的
        if (m_DataIds.Count < m_SlotItems.Count)
        {
            for (int i = m_DataIds.Count; i < m_SlotItems.Count; i++)
            {
                m_SlotItems[i].SetActivatedState(false);
            }
        }
    }

    //根据显示行数要求，适当调整背景高度
    void UpdateWindowHeight()
    {
        var rt = ui.SV.transform as RectTransform;
        //如果显示的行数 >= 6
        if (m_DataIds.Count / ROW_ITEM_NUM >= MAX_SHOW_ROW)
        {
            rt.SetSizeDeltaY(scvBaseHeight);
            ui.imgBg.rectTransform.SetSizeDeltaY(winBaseHeight);
        }
        else
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.SV.content);
            var contentRt = ui.SV.content;
            var viewRt = ui.SV.viewport;
            // Top inset plus bottom inset of the viewport. For example, offsetMax.y of -10 and
            // offsetMin.y of 10 give 20.
            float paddingSize = viewRt.offsetMax.y * -1 + viewRt.offsetMin.y;
            rt.SetSizeDeltaY(contentRt.rect.height + paddingSize);
            // Example: content 600 with padding 20 makes the view 620 and the background 770.
            float offsetSize = 150;
            ui.imgBg.rectTransform.SetSizeDeltaY(rt.rect.height + offsetSize);
        }
    }

    //点击Item事件
    void OnItemClick(int petId)
    {
        // The pet is shown at the gallery's quality.
        GameEntity.UICtrl.OpenWindow<UIPetRewardInfoWindow>(win => { win.InitView(petId, m_Quality); });
    }
}
