/*
 * Drives the main-screen button for the current main task. It shows the task's icon, description,
 * first reward, progress and whether it is still in progress or ready to claim. A click either
 * jumps to the task's target or claims its reward. InitView must run after OnAwake: SetData loads
 * taskCfg and RefreshUI repaints from it, while event handlers repaint parts of the view as
 * progress, status, gear, language or income change. When MainTask_AfterGetTaskAward arrives, the
 * completion animation is re-armed and InitView reloads whatever task is now current. A repeating
 * timer, started on terrain change, hides the guide finger while any window or guide is open.
 */
using System;
using DG.Tweening;
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIMainTaskBtnItem : UIElement
{
    [UIViewBinding] private uiUIMainTaskBtnItem ui;
    private readonly string TIMERKEY_TASK_ACHIEVED = "TIMERKEY_TASK_ACHIEVED";
    /// <summary>
    /// Gates the one-time "start" spine animation. It is cleared when the animation plays and set
    /// again only when the award event matches the task shown, so later refreshes of the same
    /// achieved task loop "idle_02" instead of replaying "start".
    /// </summary>
    private bool canShowCompleteAnim = true;

    /// <summary>
    /// Null when the controller reports no valid current task. Every method that reads it checks
    /// for null first, directly or through its caller.
    /// </summary>
    private Data_Task taskCfg;

    /// <summary>
    /// Reads taskCfg without a null check, so callers test taskCfg first.
    /// </summary>
    private int currTask
    {
        get { return taskCfg.ID; }
    }

    /// <summary>
    /// Key of the polling timer that runs onUpdate. It is added on terrain change and removed on
    /// click and on destroy.
    /// </summary>
    private const string TIMERKEY_FINGER = "UIMainTaskBtnItemUpdate";
    private float m_fingerDefaultPosY;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
        ui.btnTask.AddListener(OnClickBtnTask);
        
        // Records the finger's resting Y and starts an endless yoyo tween between it and 50 units
        // lower, one second each way. The finger is then hidden until onUpdate shows it.
        m_fingerDefaultPosY = ui.finger.rectTransform.anchoredPosition.y;
        ui.finger.rectTransform.SetAnchoredPosY(m_fingerDefaultPosY);
        ui.finger.rectTransform.DOAnchorPosY(m_fingerDefaultPosY-50, 1.0f).SetLoops(-1, LoopType.Yoyo);
        ui.finger.SetActive(false);
        
        // Both reward icons open the same bubble, each anchored at its own world position.
        ui.Reward.AddListener(()=>OnClickShowBoxReward(ui.Reward.transform.position));
        ui.AchievedRewardIcon_ButtonPress.AddListener(()=>OnClickShowBoxReward(ui.AchievedRewardIcon_ButtonPress.transform.position));
    }
    
    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TIMERKEY_FINGER);
    }


    public void InitView()
    {
        SetData();
        RefreshUI();
    }

    private void SetData()
    {
        // An invalid ID leaves taskCfg null, which makes RefreshTaskInfo, UpdateProgress and
        // OnClick stop early.
        var taskid = GameEntity.MainTaskCtrl.GetCurrentTaskId();
        if (GameEntity.MainTaskCtrl.IsValidTaskID(taskid))
        {
            taskCfg = MainTaskCfgHelper.GetTaskCfg(taskid);
        }
        else
        {
            taskCfg = null;
        }
    }

    private void RefreshUI()
    {
        // Once every task of the current terrain is done, the whole element is hidden and no other
        // part is refreshed.
        if (MainTaskCfgHelper.IsCurTerrainAllTaskCompleted())
        {
            this.SetActivatedState(false);
            return;
        }

        this.SetActivatedState(true);
        RefreshTaskInfo();
        UpdateProgress();
        UpdateBtnTaskRedDot();
    }

    private void RefreshTaskInfo()
    {
        if (taskCfg == null) return;
        UpdateTaskDescAndIconPath();
        SetPropIcon();
        // Doing and Achieved are exclusive. The first refresh that finds the task achievable plays
        // "start" once and then loops "idle_02". Otherwise the matching idle animation loops.
        bool isCanAchieved = MainTaskCfgHelper.IsTaskAchievable(taskCfg.ID);
        ui.Doing.gameObject.SetActive(!isCanAchieved);
        ui.Achieved.gameObject.SetActive(isCanAchieved);
        if (isCanAchieved && canShowCompleteAnim)
        {
            canShowCompleteAnim = false;
            ui.spineNode.Play("start").OnComplete((t) => { ui.spineNode.Play("idle_02",0,true);});
        }
        else
        {
            ui.spineNode.Play(isCanAchieved ? "idle_02" : "idle_01", 0, true);
        }
    }

    private void SetPropIcon()
    {
        bool isCanShowBoxChest = WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress();
        isCanShowBoxChest = false; // 临时关闭活动入口
        string path = "";
        if (isCanShowBoxChest)
        {
            path = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Icon_Active_Chest1.png";
        }
        else
        {
            // Uses only the first entry of the task's award list, so the list must hold at least
            // one entry. The count label and both reward icons share it.
            BasePropDetail reward = taskCfg.GetAwardData()[0];
            path = GamePropCfgHelper.GetPropsIconPath(reward.AwardPropID);
            TextExtension.SetCurrencyCountText(ui.RewardCount, reward.AwardPropCount);
        }
        ui.RewardCount.SetActive(!isCanShowBoxChest);
        ui.Reward.image.SetSpritePath(path);
        ui.AchievedRewardIcon_ButtonPress.image.SetSpritePath(path);
    }

    private void UpdateTaskDescAndIconPath()
    {
        if (taskCfg == null) return;
        ui.TaskIcon.SetSpritePath(taskCfg.GetTaskIconPath());
        ui.Desc_MyText.SetText(taskCfg.GetTaskDesc());
    }

    private void UpdateProgress()
    {
        if (taskCfg == null) return;

        TaskProgressData progress = taskCfg.GetProgress(TaskSystemEnum.MainTask);
        ui.ProgressSlider.SetValue(progress.Percent());
        // Hides the numeric progress on the terrain's final task. For example, with tasks {101,
        // 102, 103} and current 103, only the slider stays visible. The terrain's task array must
        // not be empty.
        int currTask_ = currTask;
        int[] allTasks = MainTaskCfgHelper.GetAllTasksInTerrain(GameEntity.DataCtrl.TerrainData.CurrentScene);
        int lastTask = allTasks[allTasks.Length - 1];
        bool isLastTask = currTask_ == lastTask;
        if (isLastTask)
        {
            ui.ProgressValue.gameObject.SetActive(false);
        }
        else
        {
            ui.ProgressValue.SetText(progress.ProgressString());
            ui.ProgressValue.gameObject.SetActive(true);
        }
    }

    private void UpdateTaskAchievedFinger(bool isShow)
    {
        bool isExist = GameEntity.TimerCtrl.ExistTimer(TIMERKEY_TASK_ACHIEVED);
        if (isShow && !isExist)
        {
            GameEntity.TimerCtrl.AddTimer(TIMERKEY_TASK_ACHIEVED, 15, 1, () =>
            {
                ui.finger.SetActive(true);
                GameEntity.Finger.PlayFingerAuto(ui.finger.rectTransform, 2, 60, 2, 1);
            });
        }
        else if (!isShow)
        {
            ui.finger.SetActive(false);
            GameEntity.TimerCtrl.RemoveTimerByKey(TIMERKEY_TASK_ACHIEVED);
        }
    }
    
    /// <summary>
    /// Called by the polling timer. It shows the finger whenever no window is open and no guide
    /// runs, and hides it otherwise.
    /// </summary>
    void onUpdate()
    {
        bool isAnyWindowShow = GameEntity.UICtrl.HasOpenWindow() || GameEntity.GuideCtrl.IsGuiding;
        ui.finger.SetActive(!isAnyWindowShow);
    }

    private void UpdateBtnTaskRedDot()
    {
        ui.redDot.SetActive(GameEntity.MainTaskCtrl.IsCanGetTaskReward());
    }

    private void OnClick()
    {
        // Hiding the finger and stopping its timer first keeps the finger hidden after the first
        // click, until the next terrain change starts polling again.
        ui.finger.SetActive(false);
        GameEntity.TimerCtrl.RemoveTimerByKey(TIMERKEY_FINGER);
        if (MainTaskCfgHelper.IsCurTerrainAllTaskCompleted()) return;
        if (taskCfg == null) return;
        TaskProgressData progress = taskCfg.GetProgress(TaskSystemEnum.MainTask);
        // An unfinished task sends the player to its target. A finished one is handed to the
        // controller, which grants the award and clears the task's data.
        if (!progress.isComplete)
        {
            taskCfg.DoJump();
            return;
        }

        GameEntity.MainTaskCtrl.GetTaskAwardAndClearTaskUselessData(taskCfg.ID);
    }

    private void OnClickBtnTask()
    {
        GameEntity.UICtrl.OpenWindow<UIMainTaskWindow>();
    }
    
    private void OnClickShowBoxReward(Vector3 targetPos)
    {
        // The bubble lists every reward the controller reports as receivable, not only this
        // task's.
        BasePropDetail[] rewardData = GameEntity.MainTaskCtrl.GetAllCanReceiveRewardData();
        GameEntity.UICtrl.OpenBubbleWindow<UIRewardBubbleWindow>(win=>win.InitView(rewardData, targetPos));
    }

    #region 监听

    /// <summary>
    /// 道具或者主角图标需要修改
    /// </summary>
    [EventBinding("Blueprint_Gear_DressedChange")]
    private void OnDressedGearChange(BaseEventArgs args)
    {
        var myArgs = args as EventArgsOne<int>;
        if (myArgs == null) return;
        // Only a change in a slot tied to this task's device or product rewrites the icon and
        // description.
        int slotId = myArgs.param1;
        // taskCfg is null when no valid task is set.
        if (taskCfg != null && taskCfg.IsDeviceOrProductTaskRelatedToSlotId(slotId))
        {
            UpdateTaskDescAndIconPath();
        }
    }

    /// <summary>
    /// 任务的数值和进度条需要刷新
    /// </summary>
    [EventBinding("MainTask_ProgressUpdate")]
    private void OnTaskProgressChange(BaseEventArgs args)
    {
        UpdateProgress();
        UpdateBtnTaskRedDot();
    }

    /// <summary>
    /// 任务完成与否 UI发生改变
    /// </summary>
    [EventBinding("MainTask_StatusChange")]
    private void OnTaskFinished(BaseEventArgs args)
    {
        var myArgs = args as EventArgsOne<int>;
        if (myArgs == null) return;
        // Status changes for other task IDs are ignored.
        if (taskCfg != null && myArgs.param1 == currTask)
        {
            RefreshUI();
        }
    }

    /// <summary>
    /// 任务ID发生变化
    /// </summary>
    [EventBinding("MainTask_AfterGetTaskAward")]
    private void OnCurrTaskChange(BaseEventArgs args)
    {
        var myArgs = args as EventArgsTwo<int,int>;
        if (myArgs == null) return;
        // Compared before InitView replaces taskCfg. After that, currTask would already be the
        // next task and the match would fail.
        if (taskCfg != null && myArgs.param1 == currTask) //如果是完成当前任务
        {
            canShowCompleteAnim = true;
        }

        InitView();
    }

    /// <summary>
    /// 语言改变
    /// </summary>
    [EventBinding("Event_Change_Language")]
    [SystemStatusEventBinding(SystemIDEnum.WeeklyRank)]
    private void OnLanguageChange(BaseEventArgs args) => RefreshTaskInfo();

    /// <summary>
    /// 主场景发生变化
    /// </summary>
    [EventBinding("Event_MainTerrain_Change")]
    private void onMainTerrainChange(BaseEventArgs args)
    {
        // On terrain scenes below 3 it returns and leaves any existing timer as it is. Removing
        // the key before adding keeps one polling timer under it.
        if (GameEntity.DataCtrl.TerrainData.CurrentTerrainScene < 3) 
            return;
        GameEntity.TimerCtrl.RemoveTimerByKey(TIMERKEY_FINGER);
        GameEntity.TimerCtrl.AddTimer(TIMERKEY_FINGER, 0.1f, -1, onUpdate);
    }

    /// <summary>
    /// 刷新奖励数量
    /// </summary>
    [EventBinding("Event_OnDeviceUpgradeLvl")]
    [EventBinding("TotalIncomeAdditionMayChange")]
    private void RefreshAwardCount(BaseEventArgs args) //是目前的设备升级，或者是加速文件升级
    {
        // Upgrades and income changes can alter the award amount, so only the count text is
        // rewritten. The icon stays as it is.
        if (taskCfg == null) return;
        BasePropDetail reward = taskCfg.GetAwardData()[0];
        TextExtension.SetCurrencyCountText(ui.RewardCount, reward.AwardPropCount);
    }

    #endregion
}
