/// <summary>
/// Presents the gold investor ad offer: each show refreshes the reward amounts, this round's
/// ad-watch progress, a delayed close button and the weekly-rank bonus from GameEntity state and
/// config helpers. Watching the video hands the reward to GameEntity.ADReward and closes the
/// window, while closing without watching tells ADReward the gold bubble time has ended. Listeners
/// are wired once in OnAwake, so reshowing only reruns RefreshUI.
/// </summary>
[UIWindowConfigBinding(27)]
public class UIGoldAdWindow : UIWindow
{
    [UIViewBinding]
    private uiUIGoldAdWindow ui;

    private const int RoundWatchAdNum = 5;
    private const string TK_GoldAdCloseBtn = "TK_GoldAdCloseBtn";
    private const float BTN_SHOW_BIAS_SEC = 2f;

    private bool InvestorHasDiamond => GameEntity.ADReward.InvestorHasDiamond;

    /// <summary>
    /// The same activity-terrain flag also picks which round count is read for the progress bar.
    /// </summary>
    private ETVideoType ThisVideoType => GameEntity.Terrain.IsActivityTerrain ? ETVideoType.invest_cash_1 : ETVideoType.invest_cash;

    protected override async ETTask OnAwake() {
        ui.CloseBtn.onClick.AddListener(OnCloseBtnClick);
        ui.GetRewardBtn.SetVideoType(this.ThisVideoType);
        ui.GetRewardBtn.AddListener(OnGetRewardBtnClick);

        ui.BtnWeeklyRankInfo.AddListener(OnWeeklyRankInfoBtnClick);
    }

    protected override void OnDestroy() {
    }

    protected override async ETTask OnBeforeShow(object[] args) {
        RefreshUI();
    }

    private void RefreshUI() {
        RefreshRewardCount();
        RefreshAdIconGroupAndProgress();
        RefreshCloseBtn();
        RefreshWeeklyRankPointNode();
    }

    private void RefreshWeeklyRankPointNode() {
        var weeklyIsShow = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.WeeklyRank)
                           && GameEntity.DataCtrl.WeeklyRank.State == WeeklyRankState.InProgress;

        if (!weeklyIsShow) {
            ui.ExtraAwardNode.SetActive(false);
            return;
        }

        ui.ExtraAwardNode.SetActive(true);

        // 周赛游戏币加成
        if (weeklyIsShow) {
            ui.weeklyNode.SetActive(true);
            ui.txtWeeklyRankPoint.SetText($"x{NormalCfgHelper.Data.WeeklyRankPointFromInvestor}");
        }
        else {
            ui.weeklyNode.SetActive(false);
        }

        // The Christmas node stays hidden whenever the extra-award area is shown.
        ui.christmasNode.SetActive(false);
    }

    private void RefreshRewardCount() {
        // Exactly one of the two gold layouts is visible.
        ui.GoldItem.SetActive(!InvestorHasDiamond);
        ui.GoldItem2.SetActive(InvestorHasDiamond);

        if (InvestorHasDiamond) {
            ui.GoldCount2.SetText($"{UnitUtils.ConvertCurrencyFormat(AdsCfgHelper.GetInvestCashCount())}");
            ui.DiamondCount.SetText($"{UnitUtils.ConvertCurrencyFormat(NormalCfgHelper.GetInvestorDiamond)}");
        }
        else {
            ui.GoldCount1.SetText(UnitUtils.ConvertCurrencyFormat(AdsCfgHelper.GetInvestCashCount()));
        }
    }
    
    private void RefreshAdIconGroupAndProgress() {
        var watchAdCount = GameEntity.DataCtrl.ADReward.GetThisRoundWatchGoldAdCount(GameEntity.Terrain.IsActivityTerrain);
        ui.GetGemDesc.SetTextID("UIGoldAdWindow_2", RoundWatchAdNum - watchAdCount, 10);
        // The first watched ad leaves the bar at zero; for example, 3 watched gives (3 - 1) / (5 -
        // 1) = 0.5, and 5 watched fills it.
        ui.ProgressBar.SetValue((watchAdCount > 0 ? watchAdCount - 1 : 0) * 1f / (RoundWatchAdNum - 1));
        // Icons whose index is below the watched count get their mask, so 3 watched masks children
        // 0 to 2.
        for (int childIndex = 0; childIndex < ui.AdIconGroup.childCount; childIndex++) {
            ui.AdIconGroup.GetChild(childIndex).Find("Mask").gameObject.SetActive(childIndex < watchAdCount);
        }
        ui.GemCount.SetText($"x{AdsCfgHelper.GetWatchGoldAdCanReceiveGemCount()}");
    }

    /// <summary>
    /// 刷新倒计时结束后可关闭
    /// </summary>
    private void RefreshCloseBtn() {
        // A live keyed timer means a countdown is already running, so reshowing within it neither
        // hides the button again nor starts a second timer.
        if (GameEntity.TimerCtrl.ExistTimer(TK_GoldAdCloseBtn)) return;
        ui.CloseBtn.SetActive(false);
        // After BTN_SHOW_BIAS_SEC the close button appears and the keyed timer is removed, so the
        // next refresh can start a fresh countdown.
        GameEntity.TimerCtrl.AddTimer(TK_GoldAdCloseBtn, BTN_SHOW_BIAS_SEC, 1, () => {
            ui.CloseBtn.SetActive(true);
            if (GameEntity.TimerCtrl.ExistTimer(TK_GoldAdCloseBtn)) {
                GameEntity.TimerCtrl.RemoveTimerByKey(TK_GoldAdCloseBtn);
            }
        });
    }
    
    private void OnCloseBtnClick() {
        GameEntity.ADReward.OnGoldBubbleShowTimeEnd();
        ToCloseWindow();
    }
    
    private void OnGetRewardBtnClick() {
        // The window closes right after the ad request without waiting for a result; the diamond
        // fly plays only when the investor offers diamonds.
        GameEntity.ADReward.WatchAdAndGetReward(ThisVideoType, ui.GetRewardBtn.transform.position);
        if (InvestorHasDiamond) {
            GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.Diamond, ui.GetRewardBtn.transform.position, NormalCfgHelper.GetInvestorDiamond);
        }
        ToCloseWindow();
    }
    private void OnWeeklyRankInfoBtnClick() {
        GameEntity.TipCtrl.ShowCommonPropBubbleWindow(1003, ui.BtnWeeklyRankInfo.transform);
    }
}
