/*
 * Displays one battle pass task row: setting TaskID loads the task config and redraws the reward,
 * description, buttons and progress bar. Progress values come from the config's GetProgress for
 * the battle pass task system, and the claim state comes from the player's task data. The go
 * button runs the config's jump, and the get button asks the battle pass task system to claim the
 * reward. The row only redraws when TaskID is set again.
 */
using System.Threading.Tasks;
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;

public class UIBattlePassTaskItem : UIElement
{
    [UIViewBinding] private uiUIBattlePassTaskItem ui;
    private Data_PassTask cfg;

    private int _taskID;
    public int TaskID
    {
        get => _taskID;
        set
        {
            _taskID = value;
            // The config must load before RefreshUI, which reads cfg throughout, so TaskID should
            // only be set after Awake has bound ui.
            cfg = BattlePassCfgHelper.GetBattlePassTaskCfg(TaskID);
            RefreshUI();
        }
    }

    private bool AlreadyGet => GameEntity.DataCtrl.Task.IsAlreadyGetBattlePassTaskReward(TaskID);

    private bool IsTaskComplete => cfg.GetProgress(TaskSystemEnum.BattlePassTask).isComplete;
    private double CurValue => cfg.GetProgress(TaskSystemEnum.BattlePassTask).curValue;
    private double TargetValue => cfg.GetProgress(TaskSystemEnum.BattlePassTask).targetValue;
    private double ProgressPercent => cfg.GetProgress(TaskSystemEnum.BattlePassTask).Percent();
    private int CurPassID => GameEntity.BattlePassCtrl.BattlePassInfo.PassId;

    protected override async ETTask OnAwake()
    {
        ui.btnGo.AddListener(() => 
        {
            if (cfg != null)
            {
                cfg.DoJump();
            }
        });
        ui.btnGet.AddListener(TryGetTaskReward);
    }

    protected override void OnDestroy() { }
    // =============================================

    public void RefreshUI()
    {
        ui.rewardIcon.SetSpritePath(BattlePassCfgHelper.GetBattlePassExpIconPath(CurPassID));
        ui.rewardNum.SetText($"x{cfg.AddExp}");

        ui.taskDesc.SetText(BattlePassCfgHelper.GetTaskDesc(cfg));
        // A claimed task hides both buttons; otherwise exactly one shows: get when complete, go
        // when not.
        ui.btnGet.SetActive(!AlreadyGet && IsTaskComplete);
        ui.btnGo.SetActive(!AlreadyGet && !IsTaskComplete);

        SetProgressBar(ui.progressBar.transform, ProgressPercent);
        RefreshProgressText();
    }

    private void SetProgressBar(Transform bar, double precent)
    {
        var rtBg = bar.parent.GetComponent<RectTransform>();
        var rt = bar.GetComponent<RectTransform>();

        // Width is the parent's width minus the bar's left inset counted on both sides, scaled by
        // the ratio; a 400-wide parent, an inset of 10 and a ratio of 0.5 give (400 - 20) * 0.5 =
        // 190.
        float widthValue = (float)((rtBg.rect.width - rt.anchoredPosition.x * 2) * precent);
        rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, widthValue);
    }

    private void RefreshProgressText()
    {
        ui.processText.SetText($"{CurValue}/{TargetValue}");
    }

    private void TryGetTaskReward()
    {
        GameEntity.BattlePassTask.TryGetTaskReward(TaskID);
    }
}
