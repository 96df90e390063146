/*
 * A main-screen entry widget for the world boss activity. On awake it wires the enter button,
 * refreshes visibility, countdown text, own rank and red dot, and picks spine or icon artwork for
 * the entrance. Afterwards, each bound event re-runs only the one update method it concerns, so
 * the parts refresh independently. All data comes from the shared GameEntity.WorldBoss and
 * DataCtrl.WorldBoss state, and a click hands off to the rank window.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UIMainWorldBossItem : UIElement
{
    #region UIBind

    [UIViewBinding]
    private uiUIMainWorldBossItem ui;

    #endregion UIBind

    #region 生命周期

    protected override async ETTask OnAwake()
    {
        ui.BtnEnter.AddListener(OnClick);

        UpdateView();
        InitEntrance();

        // Registers this widget's transform as the fly-animation target for each of the five
        // listed IDs.
        GameEntity.FlyAnim.SetAnimTarget(1014, ui.transform);
        GameEntity.FlyAnim.SetAnimTarget(1019, ui.transform);
        GameEntity.FlyAnim.SetAnimTarget(1024, ui.transform);
        GameEntity.FlyAnim.SetAnimTarget(1026, ui.transform);
        GameEntity.FlyAnim.SetAnimTarget(1030, ui.transform);
    }

    protected override void OnDestroy()
    {
    }

    #endregion 生命周期

    private void UpdateView()
    {
        UpdateShow();
        UpdateTime();
        UpdateRank();
        UpdateRedDot();
    }

    //显示入口ICON
    private void InitEntrance()
    {
        var cfg = WorldBossCfgHelper.GetActivityCfg(GameEntity.DataCtrl.WorldBoss.CurActivityId);
        if (cfg == null) return;
        // A non-empty spine path wins over the icon; either way exactly one of the two is left
        // active.
        if (!string.IsNullOrEmpty(cfg.EntranceSpinePath))
        {
            ui.spine.SetActive(true);
            ui.spine.SetDataAsset(cfg.EntranceSpinePath, "default");
            ui.Icon.SetActive(false);
        }
        else
        {
            ui.Icon.SetActive(true);
            ui.Icon.SetSpritePath(cfg.EntranceIconPath);
            ui.spine.SetActive(false);
        }
    }

    private void UpdateShow()
    {
        //未活动显示 或 活动期间的所有等级排行榜数据
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.WorldBoss)
            || GameEntity.WorldBoss.ServerActivityId <= 0
            || GameEntity.WorldBoss.State == WorldBossActivityState.None
            || GameEntity.WorldBoss.RankInfoData == null
            || GameEntity.DataCtrl.WorldBoss.CurActivityId <= 0)
        {
            this.SetActivatedState(false);
            return;
        }

        this.SetActivatedState(true);
    }

    private void UpdateTime()
    {
        var state = GameEntity.WorldBoss.State;
        var leftTime = "";
        string format = "";

        // Each state pairs a remaining-time string with its own text key; a state outside these
        // three matches no case, so both keep their initial values before SetTextID.
        switch (state)
        {
            case WorldBossActivityState.CountDown:
                leftTime = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.WorldBoss.RoundCdEndTime);
                format = "ChristmasBoss_22";
                break;
            case WorldBossActivityState.GetReward:
                leftTime = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.WorldBoss.GetRewardEndTime);
                format = "ChristmasBoss_21";
                break;
            case WorldBossActivityState.Open:
                leftTime = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.WorldBoss.RoundEndTime);
                format = "ChristmasBoss_20";
                break;
        }

        ui.txtCountDown.SetTextID(format, leftTime);
    }

    private void UpdateRank()
    {
        var selfRank = GameEntity.WorldBoss.SelfRankCache;
        // Only positive ranks are shown: 5 displays "#5", while 0 or below hides the rank node.
        if (selfRank > 0)
        {
            ui.rankNode.SetActive(true);
            ui.txtRank.SetText($"#{selfRank}");
        }
        else
        {
            ui.rankNode.SetActive(false);
        }
    }

    private void UpdateRedDot()
    {
        var ticket = WorldBossCfgHelper.GetActivityTicketPropID(GameEntity.WorldBoss.ServerActivityId);
        var ret1 = false;
        // The ticket check counts only while the state is Open, and one ticket is enough; the shop
        // and store checks run in every state.
        if (GameEntity.WorldBoss.State == WorldBossActivityState.Open)
            ret1 = GameEntity.BackpackCtrl.CheckCountIsEnough(ticket, 1);
        var ret2 = WorldBossCfgHelper.HasRedDotInShop(GameEntity.WorldBoss.ServerActivityId);
        var ret3 = WorldBossCfgHelper.HasRedDotInStore(GameEntity.WorldBoss.ServerActivityId);
        ui.Reddot.SetActive(ret1 || ret2 || ret3);
    }

    private void OnClick()
    {
        // Coroutine starts the async open without awaiting it, so the click handler returns at
        // once.
        GameEntity.WorldBoss.OpenRankWindow().Coroutine();
    }

    #region EventHandle

    /// <summary>
    /// Visibility is rechecked on a system unlock status change, an activity state change or a rank
    /// list refresh, matching the inputs UpdateShow reads.
    /// </summary>
    [SystemStatusEventBinding(SystemIDEnum.WorldBoss)]
    [EventBinding("WorldBoss_State_Change")]
    [EventBinding("WorldBoss_RankList_Refresh")]
    private void OnShowStatusChange(BaseEventArgs args)
    {
        UpdateShow();
    }

    [EventBinding("WorldBoss_CountDown")]
    private void OnTimerTick(BaseEventArgs args)
    {
        UpdateTime();
    }

    [EventBinding("WorldBoss_SelfRank_Change")]
    private void OnSelfRankChange(BaseEventArgs args)
    {
        UpdateRank();
    }

    /// <summary>
    /// Currency, exchange, challenge-count and diamond changes can each alter one input of the red
    /// dot, so all of them recompute it.
    /// </summary>
    [EventBinding("Event_FestivalActivityCoinNumChanged")]
    [EventBinding("WorldBoss_Store_ExchangeTimesChanged")]
    [EventBinding("WorldBoss_ChallengeCount_Change")]
    [EventBinding("Event_Diamond_Change")]
    private void NeedUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }

    #endregion EventHandle
}
