/*
 * Drives the Christmas pass panel. It shows a recycled circular list of per-level reward rows, an
 * experience bar, a separator line marking the current level, a VIP buy button and a pinned
 * showcase row that previews an upcoming level. OnAwake must run before InitView, because it sets
 * up the scroll view, the level configs and the showcase item that InitView reads. InitView fills
 * every part from GameEntity.DataCtrl.Christmas. The bound game events then refresh only the parts
 * each change affects.
 */
using System;
using System.Collections.Generic;
using Spine.Unity;
using CircularScrollView;
using DG.Tweening;
using ET;
using Dortario;
using Dortario.PB;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

/// <summary>
/// 圣诞通行证
/// </summary>
public class UIChristmasPassElement : UIElement
{
    [UIViewBinding] private uiUIChristmasPassElement ui;
    private List<Data_ChristmasPassLevel> passCfgList;
    private UICircularScrollView mainSV;
    private UIChristmasPassItem showPassItem;
    /// <summary>
    /// Holds one UIChristmasPassItem per row GameObject. The scroll view reuses its row objects, so
    /// each one is wrapped once and only re-initialised when it shows a new index.
    /// </summary>
    private Dictionary<GameObject, UIChristmasPassItem> itemDic = new Dictionary<GameObject, UIChristmasPassItem>();

    protected override async ETTask OnAwake()
    {
        mainSV = ui.scrollRect.GetComponent<UICircularScrollView>();
        mainSV.Init(CircularCallBack);
        passCfgList = ChristmasCfgHelper.GetAllPassLevelCfgs();

        ui.addIcon.AddListener(() =>
        {
            GameEntity.UICtrl.OpenWindow<UIBattlePassBuyLevelWindow>(window =>
            {
                window.InitView(UIBattlePassBuyLevelWindow.BattleTargetWindowType.Christmas);
            });
        });
        // Moving the separator on every scroll keeps it aligned with the scrolling content.
        ui.scrollRect.onValueChanged.AddListener((v =>
        {
            RefreshSeperateLine();
        }));

        InitShowItem();
    }

    protected override void OnDestroy()
    {
        passCfgList = null;
        showPassItem.Destroy();
        itemDic.Values.ForEach(x => x.Destroy());
        itemDic.Clear();
        itemDic = null;
    }

    public void InitView()
    {
        mainSV.ShowList(passCfgList.Count, true);
        mainSV.MoveToIndex(GameEntity.DataCtrl.Christmas.CurrentLevel - 1, 4);
        UpdateExpNode();
        RefreshSeperateLine();
        RefreshBuyBtn();
        // Runs before UpdateShowItem. At max level this deactivates the showcase and shows the
        // all-gained node, while UpdateShowItem returns early.
        CheckIsMaxLv();
        UpdateShowItem();
    }

    public void InitShowItem()
    {
        showPassItem = new UIChristmasPassItem();
        var go = ui.specialNode.Find("#UIChristmasPassItem#").gameObject;
        if (go == null)
        {
            return;
        }
        showPassItem.Awake(go);
    }

    private void CircularCallBack(GameObject go, int index)
    {
        async ETTask InitItem()
        {
            // The first time a row object appears, its wrapper is created and its Awake is awaited
            // before InitView. Later calls reuse the stored wrapper.
            if (itemDic.ContainsKey(go) == false)
            {
                UIChristmasPassItem item = new();
                itemDic.Add(go, item);
                await item.Awake(go);
            }

            UIChristmasPassItem it = itemDic[go];
            // Indices are 1-based here: index 1 maps to passCfgList[0], and the index is passed on
            // as the row's level number.
            it.InitView(passCfgList[index - 1], index);
        }

        InitItem().Coroutine();
    }

    /// <summary>
    /// 刷新代币显示
    /// </summary>
    private void UpdateExpNode()
    {
        ChristmasDataService dataService = GameEntity.DataCtrl.Christmas;
        int level = dataService.CurrentLevel;
        int allExp = dataService.AllExp;
        var passCfg = ChristmasCfgHelper.GetPassLevelCfg(level);
        if (passCfg == null)
        {
            return;
        }

        ui.currentLvTxt.SetText(level.ToString());
        //1级的进度是直接除的
        if (level == 1)
        {
            ui.sliderTxt.SetText($"{allExp}/{passCfg.LevelNeed}");
            ui.slider.SetValue((float) allExp / (float) passCfg.LevelNeed);
        }
        else
        {
            Data_ChristmasPassLevel preCfg;
            // At max level the bar is drawn full, using the span of the last step for both sides.
            // For example, LevelNeed 900 at level-1 and 700 at level-2 shows 200/200.
            if (ChristmasCfgHelper.IsPassMaxLv(level))
            {
                var maxCfg = ChristmasCfgHelper.GetPassLevelCfg(level - 1);
                preCfg = ChristmasCfgHelper.GetPassLevelCfg(level - 2);
                var gap = maxCfg.LevelNeed - preCfg.LevelNeed;
                ui.sliderTxt.SetText($"{gap}/{gap}");
                ui.slider.SetValue(1);
            }
            else
            {
                preCfg = ChristmasCfgHelper.GetPassLevelCfg(level - 1);
                // LevelNeed is cumulative, so progress is measured from the previous level's
                // threshold. With a previous threshold of 300, this level's 500 and AllExp 380,
                // the text reads 80/200 and the slider 0.4.
                var currentGap = allExp - preCfg.LevelNeed;
                var needGap = passCfg.LevelNeed - preCfg.LevelNeed;
                ui.sliderTxt.SetText($"{currentGap}/{needGap}");
                ui.slider.SetValue((float) currentGap / (float) needGap);
            }
        }
    }

    private void RefreshSeperateLine()
    {
        int curLvl = GameEntity.DataCtrl.Christmas.CurrentLevel;
        int maxLvl = ChristmasCfgHelper.GetPassMaxLevel();
        // At or past the max level the line is hidden and not moved.
        ui.seperateLine.SetActive(curLvl < maxLvl);
        if (curLvl >= maxLvl)
        {
            return;
        }

        var pos = ui.rewardList.GetComponent<RectTransform>().anchoredPosition.y;
        var line = ui.seperateLine.GetComponent<RectTransform>();
        line.anchoredPosition = new Vector2(line.anchoredPosition.x, pos - 235 * curLvl);
    }

    private void RefreshBuyBtn()
    {
        var isVip = GameEntity.DataCtrl.Christmas.IsVip;
        // The purchase button shows only for non-VIP players, with the store's localised price for
        // the pass product.
        ui.btnBuy_PurchaseButton.SetActive(!isVip);
        if (!isVip)
        {
            ui.buyTxt.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_christmas_pass));
        }
    }

    private void CheckIsMaxLv()
    {
        var isMax = ChristmasCfgHelper.IsPassMaxLv(GameEntity.DataCtrl.Christmas.CurrentLevel);
        if (showPassItem != null)
        {
            showPassItem.SetActivatedState(!isMax);
        }

        ui.hasgainAllNode.SetActive(isMax);
    }

    private void UpdateShowItem()
    {
        int curLvl = GameEntity.DataCtrl.Christmas.CurrentLevel;
        if (ChristmasCfgHelper.IsPassMaxLv(curLvl))
        {
            return;
        }

        Data_ChristmasPassLevel dataShowNode = null;
        Data_ChristmasPassLevel item;
        for (int i = 0; i < passCfgList.Count; i++)
        {
            item = passCfgList[i];
            // Picks the first config after the current level, in list order, whose IsShowNext flag
            // is set. At level 5, with level 6 unflagged and level 10 flagged, level 10 is
            // previewed.
            if (item.PassLevel <= curLvl || item.IsShowNext == false)
            {
                continue;
            }

            dataShowNode = item;
            break;
        }

        // If no later level is flagged, the showcase keeps whatever it showed before.
        if (dataShowNode != null)
        {
            showPassItem.InitShowItemView(dataShowNode, dataShowNode.PassLevel);
        }
    }

    private void OnClickBuy()
    {
        // Opens the VIP purchase window, passing the high VIP tier and the Christmas window type
        // as its arguments.
        GameEntity.UICtrl.OpenWindow<UIBattlePassBuyVIPWindow>(new object[] { BattlePassVIPEnum.HighVip,
            UIBattlePassBuyLevelWindow.BattleTargetWindowType.Christmas });
    }

    #region 界面事件监听

    [EventBinding(GameEventDefines.Christmas_GetPassReward)]
    private void OnGetPassReward(BaseEventArgs args)
    {
        // Claiming a reward only changes row states, so only the rows are redrawn.
        mainSV.UpdateList();
    }

    [EventBinding(GameEventDefines.Christmas_Buy_PassExp)]
    private void OnBuyPassExp(BaseEventArgs args)
    {
        UpdateExpNode();
        mainSV.UpdateList();
        RefreshSeperateLine();
        CheckIsMaxLv();
    }

    [EventBinding(GameEventDefines.Christmas_BuyPassVip)]
    private void OnBuyVip(BaseEventArgs args)
    {
        // Buying VIP changes the VIP slot state on the rows and hides the buy button.
        UpdateExpNode();
        mainSV.UpdateList();
        RefreshSeperateLine();
        RefreshBuyBtn();
    }

    [EventBinding(GameEventDefines.Christmas_PassLevel_Change)]
    private void OnExpChange(BaseEventArgs args)
    {
        UpdateShowItem();
    }

    [EventBinding(GameEventDefines.Christmas_FocusPassBigPrize)]
    private void OnFocusPassBigPrice(BaseEventArgs args)
    {
        mainSV.ShowList(passCfgList.Count, true);
        // Rebuilds the list and jumps back to the first entry, where the level-1 row reacts to the
        // same event.
        mainSV.MoveToIndex(0, 4);
        RefreshSeperateLine();
    }

    #endregion

}
