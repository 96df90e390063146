/*
 * Drives the first page of the sprint-activity store window: a banner with a countdown, the
 * current circle with its rewards and claim button, and a recycled scroll list of task items.
 * Page0InitRankSprintAct loads the rank activity and its config, starts the countdown timer and
 * fills the list. Every later refresh reads the actInfo and cfg set there, so it must run first.
 * The circular scroll view calls back for each visible cell, and a dictionary keyed by cell
 * GameObject keeps one task item per cell.
 */
using System;
using System.Collections.Generic;
using CircularScrollView;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UISprintActStorePage0 : UIElement
{
  [UIViewBinding] private uiUISprintActStorePage0 ui;

  private SprintAct actInfo;
  private Data_SprintAct cfg;
  private UICircularScrollView mainSV0;
  private List<int> dispList0;
  /// <summary>
  /// Maps each recycled cell to the task item built for it, so each cell is awakened once and
  /// afterwards only refilled.
  /// </summary>
  private Dictionary<GameObject, UISprintActTaskItem> goDic0 = new Dictionary<GameObject, UISprintActTaskItem>();
  /// <summary>
  /// Timer key shared by StartCountDownTimer, CountdownRefresher and OnDestroy.
  /// </summary>
  private string TK_SPRINTACT_STORE_PAGE0 = "TK_SPRINTACT_STORE_PAGE0";

  protected override async ETTask OnAwake()
  {
    mainSV0 = ui.ScrollRect0.GetComponent<UICircularScrollView>();
    mainSV0.Init(CircularCallBack0);
    ui.getLoopRewardBtn.AddListener(OnClickGetCircleReward);
  }

  protected override void OnDestroy()
  {
    foreach (var kv in goDic0)
    {
      kv.Value.Destroy();
    }

    if (GameEntity.TimerCtrl.ExistTimer(TK_SPRINTACT_STORE_PAGE0))
    {
      GameEntity.TimerCtrl.RemoveTimerByKey(TK_SPRINTACT_STORE_PAGE0);
    }
  }

  #region 页面一

  public void Page0InitRankSprintAct()
  {
    // When the rank activity is missing, the page fields stay unset and only an error is logged.
    if (!GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Rank, out var actInfo0))
    {
      Debug.LogError($"SprintAct is not found in Dictionary.");
      return;
    }

    actInfo = actInfo0;
    cfg = SprintActCfgHelper.GetSprintActCfg(actInfo0.ServerSprintActId);

    ui.banner1Img.SetSpritePath(cfg.BigBanner);

    StartCountDownTimer();

    RefreshPage0();
  }

  public void RefreshPage0()
  {
    // The task count sizes the list, and each cell then reads dispList0 by its index.
    dispList0 = GameEntity.SprintActCtrl.GetSortedCurrentTasks();
    mainSV0.ShowList(dispList0.Count);
  }

  public void RefreshCircleNode()
  {
    var circleNum = GameEntity.DataCtrl.SprintAct.GetCircleNum((int) cfg.ActivityIdEnum);
    var maxCircleNum = SprintActCfgHelper.GetSprintCircleNum(actInfo.ServerSprintActId);
    var circleCfg = SprintActCfgHelper.GetCircleCfg(actInfo.ServerSprintActId, circleNum);
    var isCircleGetReward = GameEntity.DataCtrl.SprintAct.CircleIsGetReward((int) cfg.ActivityIdEnum, circleNum);
    // A claim is possible only when every circle task's reward is taken and this circle's reward
    // is not; otherwise the status text shows Common_46 if claimed, or GrowthPack_9 if not.
    var isCanClaim = actInfo.CircleTasksIsAllGetReward() && !isCircleGetReward;
    ui.getLoopRewardBtn.SetActive(isCanClaim);
    ui.loopStatetext.SetActive(!isCanClaim);
    if (!isCanClaim)
    {
      ui.loopStatetext.SetTextID(isCircleGetReward ? "Common_46" : "GrowthPack_9");
    }

    ui.currentLoopNum.SetTextID("SprintAct_18", circleNum, maxCircleNum);

    RefreshCircleRewardNode(circleCfg.RewardIds, circleCfg.RewardNums, isCircleGetReward);
  }

  /// <summary>
  /// Rewards arrive as parallel arrays, and unequal lengths leave the grid untouched. Cells reuse
  /// the grid's children with child 0 as the template, e.g. 3 children and 4 rewards clone 1, and
  /// extra cells are hidden.
  /// </summary>
  private void RefreshCircleRewardNode(int[] rewardIds, double[] rewardNums, bool isGetReward = false)
  {
    if (rewardIds.Length != rewardNums.Length)
    {
      return;
    }

    if (ui.CircleRewardGrid.transform.childCount < 1)
    {
      return;
    }

    if (ui.CircleRewardGrid.transform.childCount < rewardIds.Length)
    {
      var count = rewardIds.Length - ui.CircleRewardGrid.transform.childCount;
      //先补充
      for (var i = 0; i < count; ++i)
      {
        GameObject.Instantiate(ui.CircleRewardGrid.transform.GetChild(0), ui.CircleRewardGrid.transform);
      }
    }

    //先隐藏所有奖励的展示
    for (var i = 0; i < ui.CircleRewardGrid.transform.childCount; ++i)
    {
      ui.CircleRewardGrid.transform.GetChild(i).SetActive(i < rewardIds.Length);
    }

    //展示新的奖励内容
    var count2 = 0;
    for (var i = 0; i < rewardIds.Length; ++i)
    {
      SetRewardItem(ui.CircleRewardGrid.transform.GetChild(count2), rewardIds[i], rewardNums[i], isGetReward);
      count2++;
    }
  }

  /// <summary>
  /// 设置奖励
  /// </summary>
  private void SetRewardItem(Transform tf, int rewardId, double count, bool isGet)
  {
    var button = tf.GetComponent<ButtonPress>();
    var printNode = tf.Find("#Bg/PrintNode").GetComponent<RectTransform>();
    var printBgImage = tf.Find("#Bg/PrintNode/printBg").GetComponent<Image>();
    var printIconImage = tf.Find("#Bg/PrintNode/printBg/printIcon").GetComponent<Image>();
    var propNode = tf.Find("#Bg/PropNode").GetComponent<RectTransform>();
    var propImage = tf.Find("#Bg/PropNode/prop").GetComponent<Image>();
    var numt = tf.Find("#Bg/txtCount").GetComponent<MyText>();
    var maskGet = tf.Find("maskGet").GetComponent<Image>();
    var item = BaseRewardItem.CreateByRewardId(rewardId, count);

    button.RemoveAllListeners();
    // Tapping a cell opens the prop bubble for that reward's prop id, with the cell as the anchor.
    button.AddListener(() => { GameEntity.TipCtrl.ShowCommonPropBubbleWindow(item.AwardPropId, tf); });
    if (item.RewardType == RewardTypeEnum.Blueprint)
    {
      printNode.SetActive(true);
      propNode.SetActive(false);

      printBgImage.SetSpritePath(item.IconBgPath);
      printIconImage.SetSpritePath(item.IconPath);
    }
    else
    {
      printNode.SetActive(false);
      propNode.SetActive(true);

      propImage.SetSpritePath(item.IconPath);
    }

    numt.SetCurrencyCountText(item.AwardPropCount);
    maskGet.SetActive(isGet);
  }

  #endregion

  private void CircularCallBack0(GameObject go, int index)
  {
    // The first callback for a cell awaits the new task item's Awake before filling it; later
    // callbacks reuse the cached item.
    async ETTask RefreshItemAsync()
    {
      UISprintActTaskItem item;
      if (!goDic0.ContainsKey(go))
      {
        var taskItem = new UISprintActTaskItem();
        goDic0.Add(go, taskItem);
        await taskItem.Awake(go, this);
        item = taskItem;
      }
      else
      {
        item = goDic0[go];
      }

      // The scroll view's index is one-based here, so index 1 fills dispList0[0].
      RefreshStoreItem0(item, index - 1);
    }

    RefreshItemAsync().Coroutine();
  }

  private void RefreshStoreItem0(UISprintActTaskItem item, int index)
  {
    item.SetItem(actInfo, dispList0[index]);
  }

  private void StartCountDownTimer()
  {
    // Checking the key first keeps a repeated init from adding a second timer.
    if (!GameEntity.TimerCtrl.ExistTimer(TK_SPRINTACT_STORE_PAGE0))
    {
      GameEntity.TimerCtrl.AddTimer(TK_SPRINTACT_STORE_PAGE0, 1, -1, CountdownRefresher);
    }
  }

  private void CountdownRefresher()
  {
    // In these states the store window is closed and the timer is stopped.
    if ((actInfo.State == SprintActState.CountDown) ||
        (actInfo.State == SprintActState.WaitOpen) ||
        (actInfo.State == SprintActState.WaitOpen))
    {
      GameEntity.TimerCtrl.RemoveTimerByKey(TK_SPRINTACT_STORE_PAGE0);
      GameEntity.UICtrl.GetOpenWindow<UISprintActStoreWindow2>()?.ToCloseWindow();
      return;
    }

    if (actInfo.State == SprintActState.Open)
    {
      // Remaining time is the season end minus server time, clamped at 0; at 0 the timer stops and
      // the text keeps its last value.
      var countDown = actInfo.SeasonEndTime - GameEntity.DateTimeServer.TimeStamp;
      countDown = countDown > 0 ? countDown : 0;
      if (countDown > 0)
      {
        ui?.countDownText.SetTextID("SprintAct_9", TimeFormatUtils.ToString((double) countDown));
      }

      if (countDown <= 0)
      {
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_SPRINTACT_STORE_PAGE0);
        return;
      }
    }
    else if (actInfo.State == SprintActState.WaitGetReward)
    {
      // In the WaitGetReward state a fixed text replaces the countdown on each tick.
      ui?.countDownText.SetTextID("SprintAct_23");
    }
  }

  /// <summary>
  /// The button only calls the activity; the circle area redraws when a bound circle or task event
  /// arrives.
  /// </summary>
  private void OnClickGetCircleReward()
  {
    //领取循环奖励
    actInfo.TryGetCircleReward();
  }

  #region Event

  /// <summary>
  /// Any circle or task change redraws the whole circle area, including the claim state and the
  /// reward masks.
  /// </summary>
  [EventBinding(nameof(GameEventDefines.SprintAct_Circle_GetReward))]
  [EventBinding(nameof(GameEventDefines.SprintAct_TaskCircle_Change))]
  [EventBinding(nameof(GameEventDefines.SprintAct_Task_GetReward))]
  [EventBinding(nameof(GameEventDefines.SprintAct_Task_UpdateChange))]
  void OnCircleGetReward(BaseEventArgs args)
  {
    RefreshCircleNode();
  }

  #endregion
}
