/*
 * Shows one supervisor pass task row: its exp reward, description, progress bar and text, and
 * either a claim button or a go button. Setting TaskID loads the task config and redraws the row,
 * so a recycled row can be pointed at another task. Progress comes from the config's GetProgress
 * for TaskSystemEnum.SupervisorTask, and the claim state comes from
 * GameEntity.DataCtrl.Supervisor.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UISupervisorPassTaskItem : UIElement
{
    [UIViewBinding]
    private uiUISupervisorPassTaskItem ui;
    private Data_SupervisorPassTask cfg;
    private int _taskID;
    public int TaskID { 
        get { return _taskID; }
        // Assigning the same id again still reloads and redraws, which is how the window refreshes
        // a row.
        set { _taskID = value; cfg = SupervisorConfigHelper.GetPassTaskById(TaskID); RefreshUI(); }
    }

    private bool AlreadyGet { get => GameEntity.DataCtrl.Supervisor.HasClaimedPassTaskReward(TaskID); }

    private bool IsTaskComplete {
        get => cfg.GetProgress(TaskSystemEnum.SupervisorTask).isComplete;
    }

    private double CurValue {
        get => cfg.GetProgress(TaskSystemEnum.SupervisorTask).curValue;
    }

    private double TargetValue {
        get => cfg.GetProgress(TaskSystemEnum.SupervisorTask).targetValue;
    }

    private double ProgressPercent
    {
        get => cfg.GetProgress(TaskSystemEnum.SupervisorTask).Percent();
    }

    protected override async ETTask OnAwake()
    {
        ui.btnGo.AddListener(() =>
        {
            if(cfg != null)
            {
                cfg.DoJump();
            }
        });
        ui.btnGet.AddListener(TryGetTaskReward);
    }

    protected override void OnDestroy()
    {
    }

    public void RefreshUI()
    {
        ui.rewardIcon.SetSpritePath(SupervisorConfigHelper.GetPassExpIcon(), false);
        ui.rewardNum.SetText(string.Format("x{0}", cfg.AddExp));
        ui.taskDesc.SetText(cfg.GetTaskDesc());

        // A claimed task shows neither button. An unclaimed task shows the claim button when
        // complete, and the go button otherwise.
        ui.btnGet.SetActive(!AlreadyGet && IsTaskComplete);
        ui.btnGo.SetActive(!AlreadyGet && !IsTaskComplete);

        SetProgressBar(ui.progressBar.transform, ProgressPercent);
        RefreshProgressText();
    }
    
    private void SetProgressBar(Transform bar, double precent)
    {
        var mask = bar.parent.GetComponent<RectTransform>();
        var barRT = bar.GetComponent<RectTransform>();
        // The bar fills the mask width minus its left inset on both sides, scaled by precent. For
        // example, mask width 400, inset x 5 and precent 0.5 give (400 - 10) * 0.5 = 195.
        var width = (mask.rect.width - 2 * barRT.anchoredPosition.x) * precent;
        barRT.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (float)width);
    }

    private void RefreshProgressText()
    {
        ui.processText.SetText(string.Format("{0}/{1}", CurValue, TargetValue));
    }

    private void TryGetTaskReward()
    {
        GameEntity.Supervisor.ClaimPassTaskReward(TaskID);
    }
}
