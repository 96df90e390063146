/*
 * Runs the auto-explore window. The player picks how many shovels each dig costs, the lowest
 * equipment quality to keep, which battle attributes count, and whether quality and attributes
 * combine with And or Or, then starts auto looting. Every setting is read from and written to
 * GameEntity.Loot.AutoLooter, so the window keeps views and not copies of the values. OnAwake
 * wires the buttons, builds both drawers and the shown quality item, then calls UpdateUI. That
 * order matters because the update methods index the item dictionaries and use displayQualityItem.
 * The two drawers close each other through the Loot_AutoWindowOpenDrawer event.
 */
using System.Collections.Generic;
using System;
using ET;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Dortario.PB;

[UIWindowConfigBinding((int)UIWindowEnum.AutoExploreWindow)]
    public class UIAutoExploreWindow : UIWindow
    {
        [UIViewBinding]
        private uiUIAutoExploreWindow ui;
        /// <summary>
        /// Height in UI units of one row in either drawer; the sizing methods add 5 per row as
        /// spacing.
        /// </summary>
        private const int QUALITY_ITEM_HEIGHT = 55;
        /// <summary>
        /// Quality rows built in InitQualityDrawer, keyed by quality so the setter and
        /// UpdateQuality can deselect and select the row for the stored quality.
        /// </summary>
        private Dictionary<EquipQuality, UIQualityItem> qualityItems = new Dictionary<EquipQuality, UIQualityItem>(12);
        /// <summary>
        /// Separate quality item under ItemDisplayNode that shows the current choice outside the
        /// drawer.
        /// </summary>
        private UIQualityItem displayQualityItem;
        private bool isQualityDrawerOpen;
        /// <summary>
        /// Cost rows keyed by the shovel cost they stand for; CurNum's setter and UpdateShovelCount
        /// look up the stored cost here, so it must be one of the configured costs.
        /// </summary>
        private Dictionary<int, UIAutoExploreNumItem> numItems = new Dictionary<int, UIAutoExploreNumItem>(12);
        private int[] displayNumsList = Array.Empty<int>();
        private int displayNum;
        private bool isNumDrawerOpen;
        /// <summary>
        /// Reads straight from AutoLooter each time, so after a set it already names the new value.
        /// </summary>
        private EquipQuality curQuality => GameEntity.Loot.AutoLooter.GetMinimumEquipQuality();
        private EquipQuality CurQuality
        {
            get => curQuality;
            // Deselects the old row before storing, since after SetMinimumEquipQuality curQuality
            // names the new value; UpdateQuality then selects the new row and refreshes the shown
            // item.
            set
            {
                qualityItems[curQuality].SelectItem(false);
                GameEntity.Loot.AutoLooter.SetMinimumEquipQuality(value);
                UpdateQuality();
            }
        }
        private int curNum => GameEntity.Loot.AutoLooter.GetShovelCost();

        private int CurNum
        {
            get => curNum;
            // Same pattern as CurQuality: deselect the row for the stored cost, store the new
            // cost, then select and show it; the stored cost must be a key in numItems or the
            // lookup throws.
            set
            {
                numItems[curNum].SelectItem(false);
                GameEntity.Loot.AutoLooter.SetShovelCost(value);
                UpdateShovelCount();
            }
        }

        private bool isAnd => GameEntity.Loot.AutoLooter.GetQualityAndPowerSelectType() == AutoLooterSelectType.And;
        private bool IsAnd
        {
            get => isAnd;
            set
            {
                // True stores And and false stores Or, then the arrow and button colour are
                // redrawn to match.
                GameEntity.Loot.AutoLooter.SetQualityAndPowerSelectType(value ? AutoLooterSelectType.And : AutoLooterSelectType.Or);
                UpdateOrAndBtn();
            }
        }

        protected override async ETTask OnAwake()
        {
            ui.BtnClose.AddListener(ToCloseWindow);
            ui.BtnStart.AddListener(ToStartAutoExplore);
            ui.BtnOrAnd.AddListener(OnClickOrAnd);
            ui.BtnNum.AddListener(OnClickNumDrawer);
            ui.BtnQuality.AddListener(OnClickQualityDrawer);

            // Cost list comes from loot config; its order sets the row order and the default pick
            // in InitNumDrawer.
            displayNumsList = LootCfgHelper.GetShovelCostArray();
            // Steps are awaited one after another; InitItemOnQualityDrawer must finish before
            // UpdateUI, which calls UpdateQuality on displayQualityItem.
            await InitNumDrawer();
            await InitQualityDrawer();
            await InitItemOnQualityDrawer();

            InitCheckBoxs();
            UpdateUI();
        }

        protected override void OnDestroy()
        {
            // Destroys every created element, including the shown quality item, and clears both
            // dictionaries so no reference to a destroyed element remains.
            foreach (var item in qualityItems.Values)
            {
                item.Destroy();
            }
            displayQualityItem?.Destroy();
            qualityItems.Clear();

            foreach (var item in numItems.Values)
            {
                item.Destroy();
            }
            numItems.Clear();
        }

        protected override async ETTask OnBeforeShow(params object[] args)
        {
            // Both drawers start closed each time the window is shown, and the flags are reset to
            // match so the next press opens them.
            ui.NListNode.SetActive(false);
            ui.QListNode.SetActive(false);
            isQualityDrawerOpen = false;
            isNumDrawerOpen = false;
        }
        
        private async ETTask InitNumDrawer()
        {
            foreach (var num in displayNumsList)
            {
                if (numItems.ContainsKey(num))
                    return;
                var item = await GameEntity.UICtrl.CreateElement<UIAutoExploreNumItem>(ui.NumContent.transform, "Assets/ResBundles/Prefabs/UI/Explore/AutoExplore/UIAutoExploreNumItem.prefab");
                numItems.Add(num, item);
                item.InitItem(num, AutoNumItemEnum.Loot);

                // The handler captures this row's cost. A locked cost shows a lock tip for the
                // system id the config ties to that cost; a cost above the shovels held shows a
                // not-enough tip; otherwise the cost is stored and the drawer closes.
                item.transform.GetComponent<ButtonPress>().AddListener(() =>
                {
                    //等级解锁
                    if (!LootCfgHelper.IsCostUnlock(num))
                    {
                        GameEntity.TipCtrl.SystemLockTip((SystemIDEnum)LootCfgHelper.GetSysIDByShovelCost(num));
                        return;
                    }
                    //铲子数量不足
                    if (GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Shovel) < num)
                    {
                        GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Tips_1",GameEntity.LanguageCtrl.GetById("propsName3")));
                        return;
                    }
                    CurNum = num;
                    ui.NListNode.SetActive(false);
                    isNumDrawerOpen = false;
                });
            }

            // Overwrites the stored cost with the first unlocked cost in config order, e.g. costs
            // 1, 5, 10 with only 1 and 5 unlocked give 1; if none is unlocked, the stored cost is
            // left as it was.
            foreach (var num in displayNumsList)
            {
                if (LootCfgHelper.IsCostUnlock(num))
                {
                    CurNum = num;
                    break;
                }
            }
            AdjustNumDrawerSize();
        }

        private void AdjustNumDrawerSize()
        {
            // One row of height is added beyond the item count: with 3 rows the height is (55 + 5)
            // * 4 = 240.
            var newHeight = ((float)(QUALITY_ITEM_HEIGHT + 5) * (numItems.Count + 1f));
            var rt = ui.NListNode.GetComponent<RectTransform>();
            var rtSize = rt.sizeDelta;
            // Only the height changes; the width keeps its current value.
            if (rtSize.y != newHeight)
            {
                rtSize.y = newHeight;
                rt.sizeDelta = rtSize;
            }
        }
        private async ETTask InitQualityDrawer()
        {
            // Walks EquipQuality in declaration order and makes rows for every value except None
            // and anything at or above Count.
            foreach (EquipQuality quality in Enum.GetValues(typeof(EquipQuality)))
            {
                if (quality == EquipQuality.None || quality >= EquipQuality.Count) continue;
                if (qualityItems.ContainsKey(quality))
                    return;
                var item = await GameEntity.UICtrl.CreateElement<UIQualityItem>(ui.QualityContent.transform, "Assets/ResBundles/Prefabs/UI/Explore/AutoExplore/UIQualityItem.prefab");
                qualityItems.Add(quality, item);
                item.InitItem(quality);
                // Picking a row stores that quality and closes the drawer; unlike cost rows, there
                // is no lock check.
                item.transform.GetComponent<ButtonPress>().AddListener(()=>
                {
                    CurQuality = quality;
                    ui.QListNode.SetActive(false);
                    isQualityDrawerOpen = false;
                });
            }
            AdjustQualityDrawerSize();
        }

        /// <summary>
        /// 显示的品质物品
        /// </summary>
        /// <returns></returns>
        private async ETTask InitItemOnQualityDrawer()
        {
            // ??= creates the item only when none exists yet.
            displayQualityItem ??= await GameEntity.UICtrl.CreateElement<UIQualityItem>(ui.ItemDisplayNode.transform, "Assets/ResBundles/Prefabs/UI/Explore/AutoExplore/UIQualityItem.prefab");
        }

        private void AdjustQualityDrawerSize()
        {
            // Same formula as the cost drawer: 5 qualities give (55 + 5) * 6 = 360.
            var newHeight = ((float)(QUALITY_ITEM_HEIGHT + 5) * (qualityItems.Count + 1f));
            var rt = ui.QListNode.GetComponent<RectTransform>();
            var rtSize = rt.sizeDelta;
            if (rtSize.y != newHeight)
            {
                rtSize.y = newHeight;
                rt.sizeDelta = rtSize;
            }
        }

        /// <summary>
        /// 属性checkbox列表
        /// </summary>
        private void InitCheckBoxs()
        {
            // Only child slots already in the grid are filled; attributes past the child count get
            // no checkbox, and no slots are created.
            int count = ui.CheckBoxGrid.transform.childCount;
            int index = 0;
            foreach (BattleAttributeEnum attrEnum in Enum.GetValues(typeof(BattleAttributeEnum)))
            {
                // Keeps attributes from HP up to but not including BuffReceiveRate, by numeric
                // value.
                if ((int)attrEnum < (int)BattleAttributeEnum.HP || (int)attrEnum >= (int)BattleAttributeEnum.BuffReceiveRate)
                    continue;
                if (index >= count)
                    break;
                var tf = ui.CheckBoxGrid.transform.GetChild(index++);
                tf.SetActive(true);
                // The label is the enum name itself, not a localized text.
                tf.Find("text").GetComponent<MyText>().text = attrEnum.ToString();
                var btn = tf.Find("CheckBox").GetComponent<ButtonPress>();
                var checkImg = tf.Find("CheckBox/Done").GetComponent<Image>();

                // The starting tick comes from the looter's saved selection.
                checkImg.SetActive(GameEntity.Loot.AutoLooter.IsBattleAttrSelected(attrEnum));
                btn.AddListener(() =>
                {
                    // State is read from AutoLooter on each click, not kept locally, so the tick
                    // and the stored selection stay in step.
                    var isSelect = GameEntity.Loot.AutoLooter.IsBattleAttrSelected(attrEnum);
                    isSelect = !isSelect;
                    checkImg.SetActive(isSelect);
                    if (isSelect)
                        GameEntity.Loot.AutoLooter.AddBattleAttrToSelected(attrEnum);
                    else
                        GameEntity.Loot.AutoLooter.RemoveSelectedBattleAttr(attrEnum);
                });
            }
        }
        private void UpdateUI()
        {
            UpdateShovelCount();
            UpdateQuality();
            UpdateOrAndBtn();
            UpdateStartBtn();
        }

        /// <summary>
        /// 铲子数量选择
        /// </summary>
        private void UpdateShovelCount()
        {
            // Only selects; deselecting the previous row is left to the CurNum setter.
            numItems[CurNum].SelectItem(true);
            ui.NumDisplay.text = CurNum.ToString();
        }

        /// <summary>
        /// 品质选择
        /// </summary>
        private void UpdateQuality()
        {
            // Only selects; the previous row is deselected in the CurQuality setter.
            qualityItems[curQuality].SelectItem(true);
            displayQualityItem.InitItem(curQuality);
        }

        /// <summary>
        /// 指向性标志
        /// </summary>
        private void UpdateOrAndBtn()
        {
            // The arrow is the button's first child. Its x keeps its size and takes its sign from
            // the mode: x of -20 becomes 20 for And and stays -20 for Or.
            var andArrowRT = ui.BtnOrAnd.transform.GetChild(0).GetComponent<RectTransform>();
            var trs = andArrowRT.anchoredPosition;
            var dir = IsAnd ? 1 : -1;
            trs.x = dir * Mathf.Abs(trs.x);
            andArrowRT.anchoredPosition = trs;
            // One of two fixed hex colours is applied to the button image according to the mode.
            var colorStr = IsAnd ? "17AE17" : "765336";
            ui.BtnOrAnd.image.color = ColorUtils.HexToColor(colorStr);
        }

        private void UpdateStartBtn()
        {
            // Start needs at least one shovel whatever cost is chosen; with none, the button and
            // its label outline turn gray.
            var isEnough = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Shovel) >= 1;
            UIHelper.SetBtnToColor(ui.BtnStart,isEnough? ButtonColor.Green : ButtonColor.Gray);
            if (!isEnough)
                UIHelper.SetText2DOutlineColorGray(ui.txtStart.GetComponent<Text2DOutline>());
            else
                UIHelper.ResetText2DOutlineColor(ui.txtStart.GetComponent<Text2DOutline>());
        }
        /// <summary>
        /// 显示或隐藏铲子数量滑条
        /// </summary>
        private void OnClickNumDrawer()
        {
            // The event fires on both open and close, so either press on this button also closes
            // the quality drawer.
            isNumDrawerOpen = !isNumDrawerOpen;
            ui.NListNode.SetActive(isNumDrawerOpen);
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Loot_AutoWindowOpenDrawer", 1));
        }

        /// <summary>
        /// 显示或隐藏品质滑条
        /// </summary>
        private void OnClickQualityDrawer()
        {
            isQualityDrawerOpen = !isQualityDrawerOpen;
            ui.QListNode.SetActive(isQualityDrawerOpen);
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Loot_AutoWindowOpenDrawer", 2));
        }

        /// <summary>
        /// 修改和或
        /// </summary>
        private void OnClickOrAnd()
        {
            IsAnd = !IsAnd;
        }
        /// <summary>
        /// 开始自动挖宝
        /// </summary>
        private void ToStartAutoExplore()
        {
            // With no shovel, raises the props-not-enough event with the shovel id and an amount
            // of 1, and the window stays open.
            if (GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Shovel) < 1)
            {
                GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_GamePropsNotEnough",(int)PropsIdEnum.Shovel,1d));
                return;
            }

            // Starting uses the settings already stored in AutoLooter; the window then closes
            // itself.
            GameEntity.Loot.AutoLootStart();
            ToCloseWindow();
        }

        /// <summary>
        /// Keeps the start button's look in step when the shovel count changes while the window is
        /// open.
        /// </summary>
        [EventBinding("Event_Shovel_Change")]
        private void OnShovelCountChange(BaseEventArgs args)
        {
            UpdateStartBtn();
        }

        [EventBinding("Loot_AutoWindowOpenDrawer")]
        private void OnDrawerChange(BaseEventArgs args)
        {
            // Param 1 comes from the cost drawer and closes the quality drawer; 2 comes from the
            // quality drawer and closes the cost drawer; other payloads are ignored.
            if (args is EventArgsOne<int> eventArgs)
            {
                if (eventArgs.param1 == 1)
                {
                    ui.QListNode.SetActive(false);
                    isQualityDrawerOpen = false;
                }
                else if (eventArgs.param1 == 2)
                {
                    ui.NListNode.SetActive(false);
                    isNumDrawerOpen = false;
                }
            }
        }
    }
