/*
 * Shows the player's rank window: the level caps for the current and next rank, a drop-rate row
 * for each shown equipment quality, and the rank-upgrade controls. Before showing, RefreshUI runs
 * RefreshLevel, then awaits RefreshRateList, which may create row elements, and then runs
 * RefreshBottomState. The bottom area shows the upgrade buttons, the running upgrade, or the max
 * state. During an upgrade it shows the countdown, the ad speed-up, and the diamond cost to finish
 * at once. Click handlers check the player's state again before they spend diamonds or start
 * anything. Game events re-run either the whole refresh or only the bottom part.
 */
using ET;
using Google.Protobuf.Collections;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 窥视窗口
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIExploreLevelWindow)]
public class UIExploreLevelWindow : UIWindow
{
    [UIViewBinding]
    private uiUIExploreLevelWindow ui;
    /// <summary>
    /// Cached once so the cost label's outline can be greyed or reset together with the diamond
    /// button on each bottom refresh.
    /// </summary>
    private Text2DOutline costValueOutline;
    private bool IsNeedUnlockTip
    {
        get
        {
            return PlayerCfgHelper.IsLvMaxWithLimit() && !PlayerCfgHelper.IsExpCanBeIncreased() && !PlayerCfgHelper.IsLvMax();
        }
    }

    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(OnCloseBtnClick);
        ui.UpgradeBtn.onClick.AddListener(OnUpgradeBtnClick);
        ui.UpgradeCostDiamondBtn.onClick.AddListener(OnUpgradeCostDiamondBtnClick);
        // This button only shows the generic tip Common_51 and starts nothing.
        ui.UpgradeCostNotEnoughBtn.onClick.AddListener(onClickNotMaxLevel);
        ui.WatchAdBtn.SetVideoType(ETVideoType.shoprank_upgrade_upSpeed);
        ui.WatchAdBtn.AddListener(OnWatchAdBtnClick);
        ui.ImmediateCompleteBtn.onClick.AddListener(OnImmediateCompleteBtnClick);
        // The grey not-enough button shares this handler. The handler's CostProps call decides
        // whether anything happens.
        ui.NotEnoughBtn.onClick.AddListener(OnImmediateCompleteBtnClick);
        costValueOutline = ui.UpgradeCostValue.GetComponent<Text2DOutline>();
    }

    protected override void OnDestroy()
    {
     
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        await RefreshUI();
    }

    /// <summary>
    /// Rows are pooled by position. Each index gets one element the first time it is needed, and
    /// later refreshes reuse it, so the list only grows.
    /// </summary>
    List<UIEquipDropRateItem> dropRateItemList = new List<UIEquipDropRateItem>();
    private async ETTask RefreshUI()
    {
        RefreshLevel();
        // Awaited so that every row element exists and is filled before the bottom area is
        // refreshed.
        await RefreshRateList();
        RefreshBottomState();
    }

    private void RefreshLevel()
    {
        bool isMax = PlayerCfgHelper.IsPlayerRankMax();
        int currRank = GameEntity.DataCtrl.PlayerData.GetRank();
        int playerLv = GameEntity.DataCtrl.PlayerData.GetLv();
        int maxLevel = PlayerCfgHelper.GetLvLimit(currRank);
        if (!isMax)
        {
            int nextRankMaxLevel = PlayerCfgHelper.GetLvLimit(currRank + 1);
            // Not at max: CurrRank shows the player level, and the two labels show the level caps.
            // For example, rank 2 with caps 30 and 40 gives "Rank 30" and "Rank 40".
            ui.CurrRank.SetText(string.Format("{0}", playerLv));
            ui.CurrLevel.SetText(string.Format("Rank {0}", maxLevel));
            ui.NextLevel.SetText(string.Format("Rank {0}", nextRankMaxLevel));
        }
        else
        {
            ui.txtMaxRank.SetText($"{maxLevel}");
        }

        ui.NotMax.gameObject.SetActive(!isMax);
        ui.tranNotMaxRank.SetActive(!isMax);
        ui.imgMaxRank.SetActive(isMax);

    }
    private async ETTask RefreshRateList()
    {
        int currRank = GameEntity.DataCtrl.PlayerData.GetRank();
        int index = 0;
        // The enum is walked in value order. Skipped members never take an index, so each shown
        // quality keeps the same row position on every refresh.
        foreach (EquipQuality quality in Enum.GetValues(typeof(EquipQuality)))
        {
            //过滤掉NULL和所有下划线结尾的对象
            if (quality == EquipQuality.None ||
                quality == EquipQuality.Antiquity1 ||
                quality == EquipQuality.Tale1 ||
                quality == EquipQuality.Relic1 ||
                quality == EquipQuality.Count)
            {
                continue;
            }
            // On first open with four shown qualities, four elements are created in turn. Later
            // refreshes find the list long enough and create none.
            if (dropRateItemList.Count < index + 1)
            {
                var uiObj = await GameEntity.UICtrl.CreateElement<UIEquipDropRateItem>(ui.RateList.transform, "Assets/ResBundles/Prefabs/UI/Explore/Equip/UIEquipDropRateItem.prefab");
                dropRateItemList.Add(uiObj);
            }
            // At max rank the current rank is passed for both columns, so the row compares the
            // rank with itself.
            dropRateItemList[index].RefreshUI(quality, currRank, PlayerCfgHelper.IsPlayerRankMax() ? currRank : currRank + 1);
            index++;
        }
    }

    void RefreshBottomState()
    {
        var PlayerData = GameEntity.DataCtrl.PlayerData;
        bool isMax = PlayerCfgHelper.IsPlayerRankMax();
        bool isUpgrading = PlayerData.IsRankUpgrading();
        int currRank = PlayerData.GetRank();
        // The upgrade area shows only when the rank is neither max nor upgrading. The upgrading
        // area follows the upgrade flag, and LevelMax follows the max flag.
        ui.UpgradeArea.gameObject.SetActive(!isMax && !isUpgrading);
        ui.UpgradingArea.gameObject.SetActive(isUpgrading);
        ui.LevelMax.gameObject.SetActive(isMax);

        if (!isMax)
        {
            Data_Player_Rank currCfg = PlayerCfgHelper.GetPlayerRankCfg(currRank);
            if (currCfg == null)
            {
                // Without a config the areas are already toggled, but the buttons and hint keep
                // whatever the last refresh set.
                return;
            }

            if (isUpgrading)
            {
                // While upgrading, only the countdown, the progress bar and the finish cost are
                // refreshed; the hidden upgrade-area buttons are left as they are.
                UpdateCountDownAndImmediateCompleteCost();
                return;
            }
            //是否可以升级
            var expIncrease = PlayerCfgHelper.IsExpCanBeIncreased();//增长经验不能超过当前等级经验上限
            var lvIncreaseLimit = PlayerCfgHelper.IsLvMaxWithLimit();//增长等级不能超过当前上限
            bool isEnableTerrain = PlayerCfgHelper.IsEnableTerrain(currRank);//开启地形条件
            int cost = PlayerCfgHelper.GetRankUpgradeNeedDiamondCost(currRank);

            // When the cost is non-zero, only the diamond button shows. When it is zero,
            // UpgradeBtn shows if exp can no longer grow, the level is at its limit and the
            // terrain is open; otherwise the not-enough button shows.
            ui.UpgradeBtn.SetActive(!expIncrease && lvIncreaseLimit && isEnableTerrain && cost == 0);
            ui.UpgradeCostNotEnoughBtn.SetActive((expIncrease || !lvIncreaseLimit || !isEnableTerrain) && cost == 0);
            ui.UpgradeCostDiamondBtn.SetActive(cost != 0);


            ui.UpgradeCostValue.SetText(cost.ToString());
            if (cost != 0)
            {
                // The same three conditions plus enough diamonds decide the colour only. A greyed
                // button still gets clicks, and its handler checks again.
                if (!expIncrease && lvIncreaseLimit && isEnableTerrain && GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, cost))
                {
                    UIHelper.ResetBtnColor(ui.UpgradeCostDiamondBtn);
                    costValueOutline.ResetText2DOutlineColor();
                }
                else
                {
                    UIHelper.SetBtnToColor(ui.UpgradeCostDiamondBtn, ButtonColor.Gray);
                    costValueOutline.SetText2DOutlineColorGray();
                }
            }


            // Hint priority: a missing terrain comes first and shows both NeedUnlockTerrain
            // values. Then level or exp shows the current level cap, and otherwise text 7 shows.
            // The hint is visible in every case.
            if (!isEnableTerrain)
            {
                ui.txtIsEnableUpgrade.gameObject.SetActive(true);
                ui.txtIsEnableUpgrade.SetTextID("UIExploreLevelWindow_5", new object[] { currCfg.NeedUnlockTerrain[0], currCfg.NeedUnlockTerrain[1] });
            }
            else if (!lvIncreaseLimit || expIncrease)
            {
                ui.txtIsEnableUpgrade.gameObject.SetActive(true);
                ui.txtIsEnableUpgrade.SetTextID("UIExploreLevelWindow_6", new object[] { PlayerCfgHelper.GetLvLimit(currRank) });
            }
            else
            {
                ui.txtIsEnableUpgrade.gameObject.SetActive(true);
                ui.txtIsEnableUpgrade.SetTextID("UIExploreLevelWindow_7");
            }
        }
    }

    private void UpdateCountDownAndImmediateCompleteCost()
    {
        int subTime = LootCfgHelper.Const.ADSpeedUpSeconds;
        string subTimeStr = "";
        // Integer division picks the largest whole unit and truncates. For example, 45 gives
        // "-45s", 90 gives "-1m", and 5400 gives "-1h".
        if (subTime / 60 <= 0)
        {
            subTimeStr = string.Format("-{0}s", subTime);
        }
        else if (subTime / 60 / 60 <= 0)
        {
            subTimeStr = string.Format("-{0}m", subTime / 60);
        }
        else
        {
            subTimeStr = string.Format("-{0}h", subTime / 60 / 60);
        }
        ui.SubTime.SetText(subTimeStr);

        //顶部显示进度
        UpdateCountDown();

        //更新两个按钮的付费数值
        UpdateImmediateCompleteUpgradeCost();
    }

    //计算升级倒计时
    private void UpdateCountDown()
    {
        int currRank = GameEntity.DataCtrl.PlayerData.GetRank();
        DateTime startTime = GameEntity.DataCtrl.PlayerData.GetRankUpgradeStartTime();
        // The end time is the start plus the configured minutes for the current rank. The
        // remaining, elapsed and total spans are all measured from these two points and the game
        // clock.
        DateTime endTime = startTime.AddMinutes(PlayerCfgHelper.GetRankUpgradeNeedMinutes(currRank));
        TimeSpan currLoopDistance = endTime - GameEntity.DateTime.Now;

        TimeSpan haveProgressedTimeDistance = GameEntity.DateTime.Now - startTime;
        TimeSpan totalTimeDistance = endTime - startTime;


        var currLoopDistanceStr = "";
        // Shows the two largest non-zero units. For example, 1h 5m 30s remaining reads "1h 5m",
        // and 45s reads "45s".
        if (currLoopDistance.Days > 0)
        {
            currLoopDistanceStr = string.Format("{0}d {1}h", currLoopDistance.Days, currLoopDistance.Hours);
        }
        else if (currLoopDistance.Hours > 0)
        {
            currLoopDistanceStr = string.Format("{0}h {1}m", currLoopDistance.Hours, currLoopDistance.Minutes);
        }
        else if (currLoopDistance.Minutes > 0)
        {
            currLoopDistanceStr = string.Format("{0}m {1}s", currLoopDistance.Minutes, currLoopDistance.Seconds);
        }
        else
        {
            currLoopDistanceStr = string.Format("{0}s", currLoopDistance.Seconds);
        }
        ui.CountDown.SetText(currLoopDistanceStr);

        // The elapsed fraction of the whole upgrade. For example, 15 of 60 minutes gives 0.25.
        float per = (float)((double)haveProgressedTimeDistance.TotalSeconds / (double)totalTimeDistance.TotalSeconds);

        var width = ui.Progress.rectTransform.rect.width;
        var right = ui.Progress.rectTransform.offsetMax.x;

        // The right padding of the mask clips the unfilled part. With a width of 400, per 0.25 and
        // offsetMax.x of 0, the right 300 units are hidden. Progress's right offset from its
        // parent is added on top.
        ui.ProgressBar_RectMask2D.padding = new Vector4(0, 0, (1 - per) * width + right, 0);
    }

    //计算更新两个立即完成按钮的付费数值
    private void UpdateImmediateCompleteUpgradeCost()
    {
        // Despite its name, leftSeconds holds a diamond count: the per-second rate times the
        // remaining seconds, truncated, with at least 1. For example, a rate of 0.1 over 125
        // seconds gives 12.
        int leftSeconds = (int)(LootCfgHelper.Const.DiamondCostPerSecondWhenUpgrade * PlayerCfgHelper.GetRankUpgradeLeftSeconds());
        if (leftSeconds < 1)
        {
            leftSeconds = 1;
        }
        // Only the label of the button that will be visible is updated.
        bool isEnough = GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, leftSeconds);
        if (isEnough)
        {
            ui.ImmediateCompleteCostValue.SetText(leftSeconds.ToString());
        }
        else
        {
            ui.GreyCostValue.SetText(leftSeconds.ToString());
        }
        ui.ImmediateCompleteBtn.gameObject.SetActive(isEnough);
        ui.NotEnoughBtn.gameObject.SetActive(!isEnough);
    }

    #region 升级按钮监听代码


    private void OnCloseBtnClick()
    {
        ToCloseWindow();
    }

    private void OnUpgradeBtnClick()
    {
        // Both state checks are repeated at click time, so a button left from an earlier refresh
        // starts nothing.
        if (PlayerCfgHelper.IsPlayerRankMax())
        {
            return;
        }
        if (GameEntity.DataCtrl.PlayerData.IsRankUpgrading())
        {
            return;
        }
        GameEntity.Player.StartUpgradeRank();
    }

    private void OnUpgradeCostDiamondBtnClick()
    {
        if (PlayerCfgHelper.IsPlayerRankMax())
        {
            return;
        }
        if (GameEntity.DataCtrl.PlayerData.IsRankUpgrading())
        {
            return;
        }
        var expIncrease = PlayerCfgHelper.IsExpCanBeIncreased();//增长经验不能超过当前等级经验上限
        var lvIncreaseLimit = PlayerCfgHelper.IsLvMaxWithLimit();//增长等级不能超过当前上限
        int currRank = GameEntity.DataCtrl.PlayerData.GetRank();
        bool isEnableTerrain = PlayerCfgHelper.IsEnableTerrain(currRank);//开启地形条件

        //钻石足够加等级不加
        if (!expIncrease && lvIncreaseLimit && isEnableTerrain)
        {
            int needDiamond = PlayerCfgHelper.GetRankUpgradeNeedDiamondCost(currRank);
            if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, needDiamond))
            {
                GameEntity.Player.StartUpgradeRank();
                GameEntity.EventTrackCtrl.Event_gem_cost(ETCostDiamondType.gem_cost6, needDiamond);
            }

        }
        //地形不足提示
        else if (!expIncrease && lvIncreaseLimit && !isEnableTerrain)
        {
            var currCfg = PlayerCfgHelper.GetPlayerRankCfg(currRank);
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Tips_44", currCfg.NeedUnlockTerrain[0], currCfg.NeedUnlockTerrain[1]));
        }
        else
        {
            GameEntity.TipCtrl.Tip("Common_51");
        }
    }

    private void onClickNotMaxLevel()
    {
        GameEntity.TipCtrl.Tip("Common_51");
    }

    private void OnWatchAdBtnClick()
    {
        // Speeds up by the same ADSpeedUpSeconds value that SubTime shows.
        GameEntity.Player.UpgradeRankSpeedUp(LootCfgHelper.Const.ADSpeedUpSeconds);
    }

    private void OnImmediateCompleteBtnClick()
    {
        // Worked out again at click time with the same formula and minimum of 1 as the displayed
        // cost. FinishUpgradeRank runs only if the diamonds were spent.
        int diamondCost = (int)(LootCfgHelper.Const.DiamondCostPerSecondWhenUpgrade * PlayerCfgHelper.GetRankUpgradeLeftSeconds());
        if (diamondCost < 1)
        {
            diamondCost = 1;
        }
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, diamondCost))
        {
            GameEntity.Player.FinishUpgradeRank();
        }
    }

    #endregion

    #region 监听事件
    /// <summary>
    /// Starting an upgrade only swaps the bottom areas. The rank, caps and rates are unchanged.
    /// </summary>
    [EventBinding(GameEventDefines.Player_Rank_UpgradeStart)]
    private void StartUpgradeSucc(BaseEventArgs args)
    {
        RefreshBottomState();
    }

    /// <summary>
    /// The rank end and level or exp changes can change the caps, the rates and the upgrade
    /// conditions, so everything is refreshed.
    /// </summary>
    [EventBinding(GameEventDefines.Player_Rank_UpgradeEnd)]
    [EventBinding(GameEventDefines.Player_Lv_Change)]
    [EventBinding(GameEventDefines.Player_Exp_Change)]
    private void UpgradeComplete(BaseEventArgs args)
    {
        RefreshUI();
    }

    /// <summary>
    /// 每秒变更更新完整的进度条
    /// </summary>
    /// <param name="args"></param>
    [EventBinding(GameEventDefines.Player_Rank_UpgradeTimerTick)]
    private void SubUpgradeTime(BaseEventArgs args)
    {
        RefreshBottomState();
    }

    /// <summary>
    /// A change in the diamond count can flip the greying of the diamond button and the choice
    /// between the finish and not-enough buttons.
    /// </summary>
    [EventBinding(GameEventDefines.Event_Diamond_Change)]
    private void OnDiamondCountChange(BaseEventArgs args)
    {
        RefreshBottomState();
    }

    #endregion
}
