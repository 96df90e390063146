/*
 * Drives one task button on the activity terrain main screen. InitView stores the task id and
 * loads its config only when ActivityTerrainTask accepts the id. UpdateUI then hides the button
 * for an invalid id, or shows progress, description, the first reward and a state color.
 * Achievable tasks turn green and loop a finger bounce; others show the in-progress color with the
 * finger hidden. A click does nothing when every task of the current terrain is done, jumps to the
 * task while it is unfinished, and otherwise claims the reward.
 */
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面-活动地形任务之一的按钮
/// </summary>
public class UIActMainTaskBtnItem : UIElement
{
    [UIViewBinding]
    private uiUIActMainTaskBtnItem ui;

    public int TaskId;

    private Data_Task taskCfg;
    private Sequence seq;
    /// <summary>
    /// Anchored Y positions for the finger, which moves from -140 to -24 and back, each leg taking
    /// ANIM_DURATION seconds.
    /// </summary>
    private const float FINGER_START_POS = -140;
    private const float FINGER_END_POS = -24;
    private const float ANIM_DURATION = 1;

    protected override async ET.ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int taskId)
    {
        TaskId = taskId;
        if (GameEntity.ActivityTerrainTask.IsValidTaskID(TaskId))
        {
            // taskCfg stays null for an invalid id, and the update methods below return early on
            // null.
            taskCfg = MainTaskCfgHelper.GetTaskCfg(taskId);
        }
        else
        {
            taskCfg = null;
        }

        UpdateUI();
    }

    public void UpdateUI()
    {
        // Checked again because an id can become invalid after InitView.
        if (!GameEntity.ActivityTerrainTask.IsValidTaskID(TaskId))
        {
            SetActivatedState(false);
            return;
        }

        SetActivatedState(true);

        bool isComplete = MainTaskCfgHelper.IsActTaskAchievable(TaskId);
        // The hex color picks green for an achievable task and cream for one still in progress.
        Color color = ColorUtils.HexToColor(isComplete ? "6FE65F" : "F9EBC4");
        ui.Btn.image.SetColor(color);
        ui.Doing.SetActive(!isComplete);
        ui.Achieved.SetActive(isComplete);

        UpdateTaskInfo();
        UpdateProgress();

        if (isComplete)
        {
            ShowCompleteAnim();
        }
        else
        {
            StopCompleteAnim();
        }
    }

    /// <summary>
    /// 更新任务描述、奖励、图标
    /// </summary>
    private void UpdateTaskInfo()
    {
        if (taskCfg == null)
            return;

        ui.TaskIcon.SetSpritePath(taskCfg.GetTaskIconPath());
        UpdateDesc();

        BasePropDetail[] awardData = taskCfg.GetAwardData();
        // Only the first award entry is shown; with no awards, the reward widgets are left
        // untouched.
        if (awardData == null || awardData.Length == 0)
            return;
        BasePropDetail award = awardData[0];
        ui.Reward.SetPropSprite((PropsIdEnum)award.AwardPropID);
        ui.AchievedRewardIcon_Image.SetPropSprite((PropsIdEnum)award.AwardPropID);
        ui.RewardCount.SetCurrencyCountText(award.AwardPropCount, "");
    }

    /// <summary>
    /// 更新任务进度条
    /// </summary>
    public void UpdateProgress()
    {
        if (taskCfg == null) return;

        TaskProgressData progressData = taskCfg.GetProgress(Dortario.PB.TaskSystemEnum.ActTerrainTask);
        ui.ProgressSlider.SetValue(progressData.Percent());
        ui.ProgressValue.SetText(progressData.ProgressString());
    }

    /// <summary>
    /// 更新任务描述
    /// </summary>
    private void UpdateDesc()
    {
        if (taskCfg == null) return;

        ui.Desc.SetText(taskCfg.GetTaskDesc());
    }

    private void ShowCompleteAnim()
    {
        // A playing sequence is left alone, so repeated refreshes don't restart the finger
        // mid-bounce.
        if (seq != null && seq.IsPlaying())
            return;

        if (seq == null)
            InitCompleteAnim();

        (ui.finger.transform as RectTransform).SetAnchoredPosY(FINGER_START_POS);
        ui.finger.SetActive(true);
        // Restart replays from the beginning, with the finger already placed at its start
        // position.
        seq.Restart();
    }

    /// <summary>
    /// Builds the finger loop once: a bounce-eased move to the end position, then a return,
    /// repeated forever. Auto-kill is off so the sequence survives Pause and a later Restart.
    /// </summary>
    private void InitCompleteAnim()
    {
        seq = DOTween.Sequence();
        seq.Append((ui.finger.transform as RectTransform).DOAnchorPosY(FINGER_END_POS, ANIM_DURATION)
            .SetEase(Ease.OutBounce));
        seq.Append((ui.finger.transform as RectTransform).DOAnchorPosY(FINGER_START_POS, ANIM_DURATION));
        seq.SetLoops(-1, LoopType.Restart);
        seq.SetAutoKill(false);
    }


    private void StopCompleteAnim()
    {
        // seq is still null if the task was never achievable while shown.
        seq?.Pause();
        ui.finger.SetActive(false);
    }

    private void OnClick()
    {
        //当前地形的所有任务已经都完成
        if (MainTaskCfgHelper.IsCurTerrainAllTaskCompleted())
        {
            return;
        }

        if (taskCfg == null) return;

        //不满足任务条件，跳转到任务对应的位置
        if (!taskCfg.GetProgress(Dortario.PB.TaskSystemEnum.ActTerrainTask).isComplete)
        {
            taskCfg.DoJump();
            return;
        }

        //完成任务
        GameEntity.ActivityTerrainTask.GetTaskAwardAndClearTaskUselessData(taskCfg.ID, 1);
    }

    /// <summary>
    /// Only the description is refreshed on a language change.
    /// </summary>
    [EventBinding(GameEventDefines.Event_Change_Language)]
    private void OnLanguageChange(BaseEventArgs args)
    {
        UpdateDesc();
    }
}
