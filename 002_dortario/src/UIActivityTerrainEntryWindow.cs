/*
 * Drives the activity terrain entry window: its title, description, banner, countdown, action
 * buttons and three reward lists. Showing the window starts updateView. That method waits on
 * WaitForUpdate, then sets the buttons, countdown and texts, and picks one of two layouts from
 * HaveSeasonReward. The normal layout fills the rank and milestone reward lists; the season-end
 * layout fills the end-reward grid. Each list reuses pooled elements, creates more only when it
 * needs them, hides the extras, and OnDestroy destroys them all. Event handlers redraw the view on
 * a state change or a reward-flag change, close it once the reward is gone in CountDown, and
 * update the countdown text on each tick.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds the window to config id 115, the same windowId noted on the generated view class.
/// </summary>
[UIWindowConfigBinding(115)]
public class UIActivityTerrainEntryWindow : UIWindow
{
    #region 脚本工具生成的代码
    /// <summary>
    /// Generated widget references; every view update below reads and toggles widgets through this
    /// field.
    /// </summary>
    [UIViewBinding] private uiUIActivityTerrainEntryWindow ui;
    /// <summary>
    /// One pool of reward elements per list, indexed by reward position; pools only grow during
    /// refreshes and are emptied in OnDestroy.
    /// </summary>
    private List<UIActivityTerrainEntryRewardItem> m_milestoneRewardItemList = new List<UIActivityTerrainEntryRewardItem>();
    private List<UIActivityTerrainEntryRewardItem> m_activityEndRewardItemList = new List<UIActivityTerrainEntryRewardItem>();
    private List<UIActivityTerrainEntryRewardItem> m_rankRewardItemList = new List<UIActivityTerrainEntryRewardItem>();

    /// <summary>
    /// Wires the four clickable buttons; btnWaitOpen gets no listener here and is only shown or
    /// hidden.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
        ui.btnEnter.AddListener(onClickEnter);
        ui.btnGetReward.AddListener(onClickGetReward);
        ui.btnExit.AddListener(onClickExit);
    }

    /// <summary>
    /// The ?. skips null entries, and each list is cleared after its elements are destroyed.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var item in m_milestoneRewardItemList)
        {
            item?.Destroy();
        }
        m_milestoneRewardItemList.Clear();
        
        foreach (var item in m_activityEndRewardItemList)
        {
            item?.Destroy();
        }
        m_activityEndRewardItemList.Clear();
        
        foreach (var item in m_rankRewardItemList)
        {
            item?.Destroy();
        }
        m_rankRewardItemList.Clear();
    }
    #endregion

    /// <summary>
    /// 窗口开启时
    /// </summary>
    protected override async ETTask OnBeforeShow(object[] args)
    {
        // The refresh is started but not awaited, so the scroll reset and flag below run before
        // the content is filled in.
        updateView();

        // 滚动条置顶
        ui.descSV.verticalNormalizedPosition = 1;
        
        // 记录一下我本次是否已经打开了活动地形的入口界面
        GameEntity.ActivityTerrain.SetIsOpenedUIActivityTerrainEntryWindow(true);
    }

    /// <summary>
    /// Synchronous wrapper so OnBeforeShow and the event handlers can start the async refresh
    /// without awaiting it.
    /// </summary>
    private void updateView()
    {
        updateViewCoro().Coroutine();
    }

    private async ETTask updateViewCoro()
    {
        // Yields on WaitForUpdate before reading any state, so all widget changes below happen
        // after that wait completes.
        await new WaitForUpdate();
        
        showCountDowm();
        updateBtnShowState();
        
        // The current terrain id feeds the title, description and banner lookups.
        int terId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        ui.txtTitleName.SetText(ActivityTerrainCfgHelper.GetActTerrainName(terId));
        ui.txtDesc_MyText.SetText(ActivityTerrainCfgHelper.GetActTerrainDesc(terId));
        ui.imgBanner.SetSpritePath(ActivityTerrainCfgHelper.GetActTerrainBanner(terId));
        
        // 活动结束还没兑奖，则显示活动结束展示
        bool isShowActivityEndDesc = GameEntity.DataCtrl.ActivityTerrain.HaveSeasonReward;
        // One flag switches between two exclusive layouts: with a pending season reward the
        // countdown, rank panel, description scroll and milestone panel hide while the rank tip,
        // end text and end-reward grid show; without it the reverse.
        ui.imgCountDownBg.SetActive(!isShowActivityEndDesc);
        ui.tranRankRewardBg.SetActive(!isShowActivityEndDesc);
        ui.txtRankRewardTip_MyText.SetActive(isShowActivityEndDesc);
        ui.tranActivityEndDesc.SetActive(isShowActivityEndDesc);
        ui.descSV.SetActive(!isShowActivityEndDesc);
        ui.imgMilestoneRewardBg.SetActive(!isShowActivityEndDesc);
        ui.imgActivityEndRewardBg.SetActive(isShowActivityEndDesc);

        if (isShowActivityEndDesc)
        {
            // Both strings get a rich-text color tag around the inserted value, the terrain name
            // here and the current phase below.
            ui.txtActivityEndDesc1.SetTextID("ActTerrain_22", $"<color=#D73E3E>{ActivityTerrainCfgHelper.GetActTerrainName(terId)}</color>");
            ui.txtActivityEndDesc2.SetTextID("ActTerrain_23", $"<color=#17AE17>{GameEntity.ActivityTerrain.GetCurPhase()}</color>");
            
            // Only the lists in the visible layout are refreshed; the hidden layout's items keep
            // their previous content.
            await updateActivityEndRewardItemList();
        }
        else
        {
            // The rank list is filled before the milestone list, and each await may instantiate
            // new pooled elements.
            await updateRankRewardItemList();
            await updateMilestoneRewardItemList();
        }
    }

    /// <summary>
    /// Button precedence: in the activity scene only Exit shows; otherwise GetReward shows when a
    /// reward is pending, else Enter for Open or WaitOpen for WaitOpen. For example, state
    /// CountDown with no reward hides all four.
    /// </summary>
    private void updateBtnShowState()
    {
        // 是否已进入活动地图
        if(GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            ui.btnExit.SetActive(true);
            ui.btnGetReward.SetActive(false);
            ui.btnEnter.SetActive(false);
            ui.btnWaitOpen.SetActive(false);
            return;
        }

        ui.btnExit.SetActive(false);
        
        // 如果还有结算奖励，则显示查看奖励按钮
        bool haveRewardToGot = GameEntity.DataCtrl.ActivityTerrain.HaveSeasonReward;
        ActivityTerrainState state = GameEntity.ActivityTerrain.State;
        ui.btnGetReward.SetActive(haveRewardToGot);
        ui.btnEnter.SetActive(!haveRewardToGot && state == ActivityTerrainState.Open);
        ui.btnWaitOpen.SetActive(!haveRewardToGot && state == ActivityTerrainState.WaitOpen);
    }
    
    /// <summary>
    /// WaitOpen counts down to the season start with ActTerrain_1, and Open counts down to the
    /// season end with ActTerrain_2. Any other state sets the text to an empty string.
    /// </summary>
    private void showCountDowm()
    {
        // 展示倒计时
        ActivityTerrainState state = GameEntity.ActivityTerrain.State;
        string desc = "";
        if (state == ActivityTerrainState.WaitOpen)
        {
            long startTime = GameEntity.ActivityTerrain.SeasonStartTime;
            string str = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.ActivityTerrain.SeasonStartTime);
            desc = GameEntity.LanguageCtrl.GetById("ActTerrain_1", str);
        }
        else if (state == ActivityTerrainState.Open)
        {
            long endTime = GameEntity.ActivityTerrain.SeasonEndTime;
            string str = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.ActivityTerrain.SeasonEndTime);
            desc = GameEntity.LanguageCtrl.GetById("ActTerrain_2", str);
        }
        
        ui.txtCountDown.SetText(desc);
    }

    /// <summary>
    /// Milestone rewards are loaded only in WaitOpen or Open; in other states the array stays
    /// empty, the loop is skipped and every pooled item is hidden.
    /// </summary>
    private async ETTask updateMilestoneRewardItemList()
    {
        BaseRewardItem[] rewards = new BaseRewardItem[0];
        if (GameEntity.ActivityTerrain.State == ActivityTerrainState.WaitOpen || 
            GameEntity.ActivityTerrain.State == ActivityTerrainState.Open)
        {
            int terrainId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
            rewards = ActTerrMilestoneCfgHelper.GetMilestoneRewardDic(terrainId);
        }

        for (int i = 0; i < rewards.Length; i++)
        {
            // The pool grows only when the index passes its count; with 5 rewards and 3 pooled
            // items, indices 0 to 2 are reused and 2 new ones are created.
            if (i >= m_milestoneRewardItemList.Count)
            {
                // 实例化
                UIActivityTerrainEntryRewardItem element = await GameEntity.UICtrl
                    .CreateElement<UIActivityTerrainEntryRewardItem>(
                        ui.tranMilestoneRewardList_ContentSizeFitter.transform,
                        "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActivityTerrainEntryRewardItem.prefab");
                
                m_milestoneRewardItemList.Add(element);
            }

            var item = m_milestoneRewardItemList[i];
            item.SetActivatedState(true);
            item.InitView(rewards[i]);
        }

        // 超出数量的item隐藏
        if (rewards.Length < m_milestoneRewardItemList.Count)
        {
            // Extra items are deactivated, not destroyed, so a later refresh with more rewards can
            // reuse them; 2 rewards with 5 pooled items hides indices 2 to 4.
            for (int i = rewards.Length; i < m_milestoneRewardItemList.Count; i++)
            {
                m_milestoneRewardItemList[i].SetActivatedState(false);
            }
        }
    }

    private async ETTask updateActivityEndRewardItemList()
    {
        // Season-end rewards go into the grid container rather than a horizontal list, using the
        // same pooling pattern as the milestone list.
        BaseRewardItem[] rewards = GameEntity.ActivityTerrain.GetSeasonEndRewardsNotMerge();
        
        for (int i = 0; i < rewards.Length; i++)
        {
            if (i >= m_activityEndRewardItemList.Count)
            {
                // 实例化
                UIActivityTerrainEntryRewardItem element = await GameEntity.UICtrl
                    .CreateElement<UIActivityTerrainEntryRewardItem>(
                        ui.tranActivityEndRewardList.transform,
                        "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActivityTerrainEntryRewardItem.prefab");
                
                m_activityEndRewardItemList.Add(element);
            }

            var item = m_activityEndRewardItemList[i];
            item.SetActivatedState(true);
            item.InitView(rewards[i]);
        }

        // 超出数量的item隐藏
        if (rewards.Length < m_activityEndRewardItemList.Count)
        {
            for (int i = rewards.Length; i < m_activityEndRewardItemList.Count; i++)
            {
                m_activityEndRewardItemList[i].SetActivatedState(false);
            }
        }
    }
    
    private async ETTask updateRankRewardItemList()
    {
        // Rank-1 rewards come as rows; each row's entries [0] and [1] are passed to
        // CreateByRewardId, so every row needs at least two values.
        int[][] top1Rewards = ActivityTerrainCfgHelper.GetRewardByRank(1);
        for (int i = 0; i < top1Rewards.Length; i++)
        {
            if (i >= m_rankRewardItemList.Count)
            {
                // 实例化
                UIActivityTerrainEntryRewardItem element = await GameEntity.UICtrl
                    .CreateElement<UIActivityTerrainEntryRewardItem>(
                        ui.tranRankRewardList_ContentSizeFitter.transform,
                        "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActivityTerrainEntryRewardItem.prefab");
                
                m_rankRewardItemList.Add(element);
            }

            var item = m_rankRewardItemList[i];
            item.SetActivatedState(true);
            item.InitView(BaseRewardItem.CreateByRewardId(top1Rewards[i][0], top1Rewards[i][1]));
        }

        // 超出数量的item隐藏
        if (top1Rewards.Length < m_rankRewardItemList.Count)
        {
            for (int i = top1Rewards.Length; i < m_rankRewardItemList.Count; i++)
            {
                m_rankRewardItemList[i].SetActivatedState(false);
            }
        }
    }

    /// <summary>
    /// Enters the current activity terrain by id; the window itself is not closed here.
    /// </summary>
    private void onClickEnter()
    {
        // 进入活动房间
        GameEntity.GameSceneCtrl.EnterTerrain(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
    }
    
    private void onClickGetReward()
    {
        // The rewards are read before the claim call below, so the popup still gets the list after
        // the season reward data is cleared.
        var rewards = GameEntity.ActivityTerrain.GetSeasonEndRewardsNotMerge();
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) =>
        {
            win.InitView(rewards);
        });
            
        ToCloseWindow();
            
        // 领取并清除最终奖励数据
        GameEntity.ActivityTerrain.GetSeasonReward();
    }

    /// <summary>
    /// Leaves the activity terrain for the current main terrain; button states change when the
    /// window next refreshes.
    /// </summary>
    private void onClickExit()
    {
        // 退出活动地形
        GameEntity.GameSceneCtrl.BackToCurMainTerrain();
    }

    #region Event

    /// <summary>
    /// 活动地形活动状态发生了改变
    /// </summary>
    [EventBinding("ActivityTerrain_StateChange")]
    private void onActivityTerrainStateChange(BaseEventArgs args)
    {
        // Events are ignored while the window is closed; OnBeforeShow refreshes the view when it
        // next opens.
        if (!IsOpening)
            return;

        updateView();
    }
    
    /// <summary>
    /// 是否有结算奖励发生了改变
    /// </summary>
    [EventBinding("ActivityTerrain_HaveSeasonRewardChange")]
    private void onHaveSeasonRewardChange(BaseEventArgs args)
    {
        if (!IsOpening)
            return;

        // Once the reward is claimed in the CountDown state there is nothing to show, so the
        // window closes instead of refreshing.
        if (!GameEntity.DataCtrl.ActivityTerrain.HaveSeasonReward && 
            GameEntity.ActivityTerrain.State == ActivityTerrainState.CountDown)
        {
            ToCloseWindow();
            return;
        }
        
        updateView();
    }

    /// <summary>
    /// 时间倒计时事件(计时组件) 
    /// </summary>
    [EventBinding("ActivityTerrain_CountDown")]
    private void OnTimeCountDown(BaseEventArgs args)
    {
        // Each tick refreshes only the countdown text; the rest of the view is left as it is.
        showCountDowm();
    }
    
    #endregion
}
