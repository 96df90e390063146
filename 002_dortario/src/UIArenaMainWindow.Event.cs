/*
 * Main arena screen with the player summary, season countdown, top-three ranks and a recyclable
 * list of opponents, all read from GameEntity.Arena. OnAwake binds the scroll view, buttons and
 * top-three items once. OnBeforeShow starts a countdown timer keyed by the window name and redraws
 * everything through UpdateInfo, and OnBeforeHide removes that timer. Red dots for milestone and
 * rank reward are refreshed on show and again by bound game events. The refresh-opponents button
 * first spends props, then asks the server, and redraws the list only if the server call succeeds.
 */
using System.Collections.Generic;
using CircularScrollView;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.ArenaMain)]
public class UIArenaMainWindow: UIWindow
{
    [UIViewBinding]
    private uiUIArenaMainWindow ui;
    /// <summary>
    /// Opponent list; its callback OnUpdateArenaFighterItem fills each visible row.
    /// </summary>
    private UICircularScrollView _circularView_fighter;
    private List<ArenaTop3RankItem> _arenaTop3RankItems = new List<ArenaTop3RankItem>();
    /// <summary>
    /// Maps each recycled row GameObject to its ArenaFighterItem, so a row is set up once and
    /// afterwards only updated with new data.
    /// </summary>
    private Dictionary<GameObject, ArenaFighterItem> _cacheArenaFighterItemMap = new();

    private List<UserInfo> _Top3RankUserInfoList = new List<UserInfo>();

    private bool canGetDailyReward => GameEntity.Arena.DailyRewardCanPick();

    protected override async ETTask OnAwake()
    {
        _circularView_fighter = ui.tf_fighterCircleList.GetComponent<UICircularScrollView>();
        _circularView_fighter.Init(OnUpdateArenaFighterItem);

        // One ArenaTop3RankItem per child of tf_top3RankInfo, so the child count sets how many top
        // ranks can show; the Awake calls run without being awaited.
        for (int i = 0; i < ui.tf_top3RankInfo.childCount; i++)
        {
            var item = new ArenaTop3RankItem();
            item.Awake(ui.tf_top3RankInfo.GetChild(i).gameObject).Coroutine();
            _arenaTop3RankItems.Add(item);
        }

        ui.btn_log.onClick.AddListener(OnClickLog);
        ui.btn_rank.onClick.AddListener(OnClickRank);
        ui.btn_rank_reward.onClick.AddListener(OnClickRankReward);
        ui.btn_milestone.onClick.AddListener(OnClickMilestone);
        ui.btn_season_preview.onClick.AddListener(OnClickSeasonPreview);
        ui.btn_refresh_fighter.onClick.AddListener(OnClickRefreshFighter);
        ui.btn_close.AddListener(ToCloseWindow);

        // Rank and log red dots start hidden and are not set again in this class; the rank reward
        // dot follows the daily reward state.
        ui.obj_rank_red.SetActive(false);
        ui.obj_log_red.SetActive(false);
        ui.obj_rank_reward_red.SetActive(canGetDailyReward);
        // Makes the milestone button the fly-animation target for arena points props.
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.ArenaPoints, ui.btn_milestone.transform);
    }

    protected override void OnDestroy()
    {
        foreach (var top3Item in _arenaTop3RankItems)
        {
            top3Item.Destroy();
        }

        foreach (var kv in _cacheArenaFighterItemMap)
        {
            kv.Value.Destroy();
        }
    }


    protected override async ETTask OnBeforeShow(object[] args)
    {
        GameEntity.UICtrl.GetOpenWindow<UITopWindow>().ShowArenaCurrency(true);
        // Registered under WindowName so OnBeforeHide can remove it by the same key; each tick
        // redraws the season countdown.
        GameEntity.TimerCtrl.AddTimer(WindowName, 1, -1, ShowOverTime, "Default");
        UpdateInfo();
    }

    protected override async ETTask OnBeforeHide()
    {
        GameEntity.UICtrl.GetOpenWindow<UITopWindow>().ShowArenaCurrency(false);
        GameEntity.TimerCtrl.RemoveTimerByKey(WindowName);
    }


    /// <summary>
    /// Redraws every section from current arena data; called on each show.
    /// </summary>
    private void UpdateInfo()
    {
        ui.txt_season_name.SetTextID(GameEntity.Arena.CurSeasonConfig.Name);
        ShowPlayerInfo();
        ShowOverTime();
        RefreshFighterList();
        ShowTop3RankInfo();
        ShowRefreshConsumeInfo();
        RefreshMilestoneRed();
        RefreshRankRewardRed();
    }

    private void ShowPlayerInfo()
    {
        ui.txt_player_name.text = GameEntity.DataCtrl.PlayerData.GetName();
        // Score is cast to int, so any fraction is dropped before display.
        ui.txt_score.text = ((int)GameEntity.Arena.ArenaScore).ToString();
        var rank = GameEntity.Arena.OwnRankData.Index;
        // A rank of 0 or below is shown as the localized Common_rank_0 text instead of a number.
        if (rank <= 0)
        {
            ui.txt_rank.SetTextID("Common_rank_0");
        }
        else
        {
            ui.txt_rank.text = rank.ToString();
        }

        ui.txt_power.SetCurrencyCountText(BattleCfgHelper.PlayerBattleInfo.Power);
        ui.img_score_Image.SetSpritePath(ArenaCfgHelper.Const.ArenaScoreIconPath);
    }

    private void ShowOverTime()
    {
        ui.txt_season_overTime.SetTextID("BattlePass_2",
                GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Arena.ArenaSeasonEndTime));
    }

    private void ShowTop3RankInfo()
    {
        for (int i = 0; i < _arenaTop3RankItems.Count; i++)
        {
            
            // Missing extra info is filled with an empty default. Items with no rank data are
            // hidden.
            var hasRank = i < GameEntity.Arena.ArenaRankDataList.Count;
            ui.tf_top3RankInfo.GetChild(i).gameObject.SetActive(hasRank);
            if (!hasRank)
            {
                continue;
            }

            var extraInfo = i >= GameEntity.Arena.Top3RankExtraInfoList.Count
                    ? (null, 0, false)
                    : GameEntity.Arena.Top3RankExtraInfoList[i];
            _arenaTop3RankItems[i].UpdateInfo(
                    GameEntity.Arena.ArenaRankDataList[i], 
                    extraInfo);
        }
    }
    /// <summary>
    /// 展示刷新消费
    /// </summary>
    private void ShowRefreshConsumeInfo()
    {
        var propsIcon = GamePropCfgHelper.GetPropsIconPath(ArenaCfgHelper.Const.FighterRefreshId);
        ui.img_refresh_fighter_consume.SetSpritePath(propsIcon);
        ui.txt_refresh_fighter_consume.text = ArenaCfgHelper.Const.FighterRefreshCount.ToString();
    }

    private void RefreshFighterList()
    {
        
        var list = GameEntity.Arena.ArenaFighterList;
        _circularView_fighter.ShowList(list.Count);
    }
    [EventBinding(GameEventDefines.ArenaTask_AfterGetTaskAward)]
    [EventBinding(GameEventDefines.ArenaTask_StatusChange)]
    private void OnMilestoneTaskStateChange(BaseEventArgs args)
    {
        RefreshMilestoneRed();
    }
    [EventBinding(GameEventDefines.Event_UIAfterHide)]
    private void OnMilestoneWindowClose(BaseEventArgs args)
    {
        // The hide event carries the hidden window's id; only the milestone and season reward
        // windows trigger a red-dot refresh.
        var eArgs = args as EventArgsOne<int>;
        if (eArgs.param1 == (int)UIWindowEnum.ArenaMilestone)
        {
            RefreshMilestoneRed();
        }
        else if (eArgs.param1 == (int)UIWindowEnum.ArenaSeasonReward)
        {
            RefreshRankRewardRed();
        }
    }

    private void RefreshMilestoneRed()
    {
        // Lit when any milestone task is achievable or the arena milestone reward flag is set.
        ui.obj_milestone_red.SetActive(GameEntity.ArenaTask.IsAnyTaskAchievable() ||
                                       GameEntity.Arena.ArenaMilestoneRewardRed);
    }

    private void RefreshRankRewardRed()
    {
        ui.obj_rank_reward_red.SetActive(GameEntity.Arena.DailyRewardCanPick());
    }

    private void OnUpdateArenaFighterItem(GameObject obj, int index)
    {
        // The first use of a row object creates and caches its item.
        if (!_cacheArenaFighterItemMap.TryGetValue(obj, out var item))
        {
            item = new ArenaFighterItem();
            _cacheArenaFighterItemMap[obj] = item;
            item.Awake(obj).Coroutine();
        }

        // Row indices are 1-based: index 1 shows ArenaFighterList[0].
        var data = GameEntity.Arena.ArenaFighterList[index - 1];
        item.UpdateInfo(data);
    }

    /// <summary>
    /// Fetches record page 0 and opens the log window with the returned list, whatever the success
    /// flag says; the log window then pages on from 1.
    /// </summary>
    internal static async ETTask DoClickLog()
    {
        (var success, _, RepeatedField<BattleRecordInfo> recordList) =
                await GameEntity.Arena.ArenaGetBattleRecord(0);
        GameEntity.UICtrl.OpenWindow<UIArenaLogWindow>(new object[] { recordList });
    }

    private void OnClickLog()
    {
        DoClickLog().Coroutine();
    }

    private void OnClickRank()
    {
        GameEntity.UICtrl.OpenWindow<UIArenaRankWindow>();
    }

    private void OnClickRankReward()
    {
        GameEntity.UICtrl.OpenWindow<UIArenaSeasonRewardWindow>();
    }

    private void OnClickMilestone()
    {
        GameEntity.UICtrl.OpenWindow<UIArenaMilestoneWindow>();
    }

    private void OnClickSeasonPreview()
    {
        GameEntity.UICtrl.OpenWindow<UIArenaSeasonPreviewWindow>();
    }

    private async ETTask DoClickRefreshFighter()
    {
        // The list is redrawn only when the server refresh succeeds; the props have already been
        // spent by then.
        if (!(await GameEntity.Arena.ArenaRefreshFighterList()))
        {
            return;
        }

        RefreshFighterList();
    }

    private void OnClickRefreshFighter()
    {
        // Outside the arena activity, a tip formatted with the server season id is shown and
        // nothing is spent.
        if (!GameEntity.Activity.ActivityIsOpen(ActivityIdEnum.Arena))
        {
            var strValue = string.Format(GameEntity.LanguageCtrl.GetById("Tips_36"), GameEntity.Arena.ArenaServerSeasonId);
            GameEntity.TipCtrl.Tip(strValue, 600, 700, 1.0f, true);
            return;
        }
        
        // Props are deducted before the server call; if CostProps fails, nothing is requested.
        if (!GameEntity.BackpackCtrl.CostProps(ArenaCfgHelper.Const.FighterRefreshId,
                ArenaCfgHelper.Const.FighterRefreshCount))
        {
            return;
        }

        // A gem-cost tracking event is sent only when the refresh prop id is 2.
        if (ArenaCfgHelper.Const.FighterRefreshId == 2)
        {
            GameEntity.EventTrackCtrl.Event_gem_cost(ETCostDiamondType.gem_cost9, ArenaCfgHelper.Const.FighterRefreshCount);
        }

        DoClickRefreshFighter().Coroutine();
    }

    /// <summary>
    /// Finds a target for guidance. It first returns the cached row whose rank Index equals the
    /// weakest opponent's list index plus one, e.g. weakest at list index 3 matches Index 4.
    /// Otherwise it returns the fight button of the lowest-power cached item still inside the
    /// view's range, or null if there is none.
    /// </summary>
    public GameObject GetMinPowerRankItem()
    {
        int minIndex = GetMinPowerRankIndex();

        foreach (var kv in _cacheArenaFighterItemMap)
        {
            if (kv.Value.RankData.Index == minIndex + 1)
            {
                return kv.Key;
            }
        }

        //随便找个战勇
        double minPower = double.MaxValue;
        GameObject obj = null;
        foreach (var kv in _cacheArenaFighterItemMap)
        {
            if (_circularView_fighter.ItemIsOutRangeByIndex(kv.Value.RankData.Index - 1))
            {
                continue;
            }

            if (kv.Value.RankData.Power < minPower)
            {
                minPower = kv.Value.RankData.Power;
                obj = kv.Value.GuideGetFightBtn();
            }
        }

        return obj;
    }

    /// <summary>
    /// 获取列表里，战力最小rank\
    /// </summary>
    /// <returns></returns>
    private int GetMinPowerRankIndex()
    {
        var list = GameEntity.Arena.ArenaFighterList;
        int minIndex = list.Count - 1;
        double minPower = list[minIndex].Power;
        for (int i = 0; i < list.Count - 1; i++)
        {
            if (list[i].Power < minPower)
            {
                minPower = list[i].Power;
                minIndex = i;
            }
        }

        return minIndex;
    }

    /// <summary>
    /// A claimed daily reward or a new UTC day both re-evaluate the rank reward red dot.
    /// </summary>
    [EventBinding(GameEventDefines.Arena_DailyRewardGet)]
    [EventBinding(GameEventDefines.UTC_Day_Change)]
    private void OnServerDayChange(BaseEventArgs args)
    {
        RefreshRankRewardRed();
    }
    [EventBinding(GameEventDefines.Player_Name_Change)]
    private void OnPlayerNameChange(BaseEventArgs args)
    {
        ui.txt_player_name.text = GameEntity.DataCtrl.PlayerData.GetName();
    }
}
