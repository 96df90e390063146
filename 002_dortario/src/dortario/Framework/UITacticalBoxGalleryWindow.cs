/*
 * Lists every tactical item of one quality in a four-column grid of slots. It pads the list with
 * -1 placeholders so rows are full and at least 12 cells exist. InitView gathers the ids and pads
 * them, then starts UpdateSV without awaiting it. UpdateSV creates or reuses slots and equip items
 * asynchronously, hides surplus slots and resizes the window. Below six rows, the scroll view and
 * background shrink to fit the content. At six or more, they keep the heights captured in OnAwake.
 * Clicking an item opens the info window for its id.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Dortario.PB;

namespace Dortario.Framework
{
    [UIWindowConfigBinding((int)UIWindowEnum.UITacticalBoxGalleryWindow)]

    /// <summary>
    /// 战术盒子图鉴界面
    /// </summary>
    public class UITacticalBoxGalleryWindow : UIWindow
    {
        #region Param
        // UI
        [UIViewBinding]
        uiUITacticalBoxGalleryWindow ui;

        #region ItemSize
        /// <summary>
        /// MIN_ITEM_NUM is three full rows of ROW_ITEM_NUM. MAX_SHOW_ROW is the row count at which
        /// the window stops shrinking.
        /// </summary>
        const int MIN_ITEM_NUM = 12; // 最少需要几个
        const int ROW_ITEM_NUM = 4; // 一行几个
        const int MAX_SHOW_ROW = 6;

        /// <summary>
        /// Prefab heights read in OnAwake, used as the fixed sizes once the grid reaches
        /// MAX_SHOW_ROW rows.
        /// </summary>
        float winBaseHeight = 0;
        float scvBaseHeight = 0;
        #endregion

        #region UIItem
        /// <summary>
        /// 装备的配置id
        /// </summary>
        List<int> m_DataIds = new List<int>();

        /// <summary>
        /// The slot pool only grows. Surplus slots are deactivated rather than removed, and all of
        /// them are destroyed in OnDestroy.
        /// </summary>
        List<UISlotItem> m_SlotItems = new List<UISlotItem>();
        #endregion
        #endregion

        #region Override
        protected override async ETTask OnAwake()
        {
            ui.btnClose.AddListener(ToCloseWindow);

            winBaseHeight = ui.imgBg.rectTransform.rect.height;
            scvBaseHeight = ui.SV.GetComponent<RectTransform>().rect.height;
        }

        protected override void OnDestroy()
        {
            foreach (var item in m_SlotItems)
            {
                item?.Destroy();
            }
            m_SlotItems.Clear();
        }
        #endregion 就是非override函数们

        #region Func

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="quality">装备品质</param>
        public void InitView(EquipQuality quality)
        {
            m_DataIds = TacticalCfgHelper.GetTacsByQuality(quality).ToList();
            UpdateDataIds();
            // UpdateSV is not awaited, so UpdateWindowHeight runs before the asynchronously
            // created slots exist. UpdateSV runs it again once the slots have been created.
            UpdateSV().Coroutine();
            UpdateWindowHeight();
        }

        void UpdateDataIds()
        {
            int blankIdNum = 0;
            // Examples: 7 ids get 5 blanks to reach 12, and 12 ids get none. 14 ids get 4 - 14 % 4
            // = 2 blanks to reach 16, and 16 ids get none.
            if (m_DataIds.Count < MIN_ITEM_NUM)
            {
                blankIdNum = MIN_ITEM_NUM - m_DataIds.Count;
            }
            else if (m_DataIds.Count > MIN_ITEM_NUM && m_DataIds.Count % ROW_ITEM_NUM != 0)
            {
                blankIdNum = ROW_ITEM_NUM - m_DataIds.Count % ROW_ITEM_NUM;
            }
            for (int i = 0; i < blankIdNum; i++)
            {
                m_DataIds.Add(-1); // 默认配表是从1开始，所以这个是清空占位符号
            }
        }

        async ETTask UpdateSV()
        {
            for (int i = 0; i < m_DataIds.Count; i++)
            {
                UISlotItem slotItem;

                if (i >= m_SlotItems.Count)
                {
                    // Each creation is awaited in turn, so slots appear one by one and the loop
                    // resumes after each load.
                    slotItem = await GameEntity.UICtrl.CreateElement<UISlotItem>(ui.Content.transform, "Assets/ResBundles/Prefabs/UI/Common/UISlotItem.prefab", parentUI: null);
                    m_SlotItems.Add(slotItem);
                }
                else
                {
                    slotItem = m_SlotItems[i];
                }
                // 因为SV只会向下弄，所以有的话就设置为显示即可
                slotItem.SetActivatedState(true);

                int id = m_DataIds[i];
                // Real config ids start at 1, so ids above 0 get an equip item and -1 placeholders
                // empty their slot.
                if (id > 0)
                {
                    UITacticalEquipItem equipItem;
                    // A slot that already holds an equip item from an earlier fill is reused and
                    // only updated.
                    if (slotItem.IsEmpty())
                    {
                        equipItem = await GameEntity.UICtrl.CreateElement<UITacticalEquipItem>(slotItem.transform, "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalEquipItem.prefab", parentUI: null);
                        slotItem.PutIn(equipItem);
                    }
                    else
                    {
                        equipItem = slotItem.Get<UITacticalEquipItem>();
                    }

                    // 更新信息
                    equipItem.UpdateInfoByTacticalId(id);

                    // 添加点击事件
                    equipItem.SetOnClickAction(() =>
                    {
                        // The id is a fresh local on every iteration, so each click closure
                        // captures its own item's id.
                        OnItemClick(id);
                    });
                }
                else
                {
                    slotItem.Clear();
                }
            }

            // 如果实例化的多，那就设置为不激活
            if (m_DataIds.Count < m_SlotItems.Count)
            {
                // Hides slots left over from a previous, longer list.
                for (int i = m_DataIds.Count; i < m_SlotItems.Count; i++)
                {
                    m_SlotItems[i].SetActivatedState(false);
                }
            }

            UpdateWindowHeight();
        }

        void UpdateWindowHeight()
        {
            // Rows are counted with integer division. For example, 24 ids give 6 rows and keep the
            // base heights, while 20 ids give 5 rows and fit the height to the content.
            RectTransform t_sv = ui.SV.transform as RectTransform;
            // 如果比滚动窗口要小, 那么可以缩小整体大小
            if (m_DataIds.Count / ROW_ITEM_NUM >= MAX_SHOW_ROW)
            {
                // 根据SV最大的高度进行设定行为
                t_sv.SetSizeDeltaY(scvBaseHeight);
                ui.imgBg.rectTransform.SetSizeDeltaY(winBaseHeight);
            }
            else
            {
                // SV的高度
                LayoutRebuilder.ForceRebuildLayoutImmediate(ui.SV.content);
                // The content rect is read after the forced layout rebuild above, so it already
                // reflects the current number of active slots.
                RectTransform content = ui.SV.content;
                RectTransform viewport = ui.SV.viewport;

                // This is the viewport's top inset plus its bottom inset. For example, offsetMax.y
                // = -10 and offsetMin.y = 20 give 30, which is added so the whole content fits
                // inside the viewport.
                float vpOffset = viewport.offsetMax.y * -1 + viewport.offsetMin.y;
                // 实际计算的包括SV的整个大小
                t_sv.SetSizeDeltaY(content.rect.height + vpOffset);

                // The background is kept 150 units taller than the scroll view.
                float bgOffset = 150f; // 150是背景的大小
                ui.imgBg.rectTransform.SetSizeDeltaY(t_sv.rect.height + bgOffset);
            }
        }

        void OnItemClick(int tacticalId)
        {
            // The info window is opened with only the id, so it shows the item without any action
            // callback.
            GameEntity.UICtrl.OpenWindow<UITacticalInfoWindow>(win =>
            {
                win.InitView(tacticalId); // 因为从其他界面打开装备信息界面，只需要展示，所以没必要传入Func
            });
        }

        #endregion
    }
}
