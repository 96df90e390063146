/*
 * Shows one task row of the return-reward task list. InitView looks up the task config by id,
 * derives a three-way state, and then renders the reward, description, progress and buttons from
 * that state. A task the data service records as complete counts as claimed. Otherwise the task's
 * own progress decides between claimable and in progress. The get button asks ReturnRewardCtrl to
 * claim and passes the button position; the jump button runs the config's jump.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIReturnRewardTaskItem : UIElement
{
    /// <summary>
    /// Normal means in progress, CanGet means progress is done but not claimed, and Get means
    /// claimed.
    /// </summary>
    private enum TaskState
    {
        Normal = 0,
        CanGet = 1,
        Get = 2
    }

    [UIViewBinding]
    private uiUIReturnRewardTaskItem ui;
    private TaskState state;
    private Data_ReturnReward_Task cfg;
    private Text2DOutline outline;

    protected override async ET.ETTask OnAwake()
    {
        ui.btnGet.AddListener(OnClickGet);
        ui.btnJump.AddListener(OnClickJump);
        outline = ui.btnJumpTxt.GetComponent<Text2DOutline>();
    }

    protected override void OnDestroy()
    {
        cfg = null;
        outline = null;
    }

    public void InitView(int taskId)
    {
        cfg = ReturnRewardCfgHelper.GetTaskCfg(taskId);
        UpdateState();
        InitItem();
    }

    private void UpdateState()
    {
        TaskProgressData data = cfg.GetProgress(TaskSystemEnum.ReturnReward);
        // The service record is checked first, so a claimed task stays Get even though its
        // progress also reads complete.
        if (GameEntity.DataCtrl.ReturnReward.TaskIsComplete(cfg.ID))
        {
            state = TaskState.Get;
        }
        else
        {
            if (data.isComplete)
            {
                state = TaskState.CanGet;
            }
            else
            {
                state = TaskState.Normal;
            }
        }
    }

    private void InitItem()
    {
        // Only the first reward is shown, and only when the id and count arrays are non-empty and
        // the same length; otherwise the icon and count are left untouched.
        if (cfg.TaskAwards.Length > 0 && cfg.TaskAwards.Length == cfg.TaskAwardNums.Length)
        {
            var reward = BaseRewardItem.CreateByRewardId(cfg.TaskAwards[0], cfg.TaskAwardNums[0]);
            ui.count.SetText(UnitUtils.ConvertCurrencyFormat(reward.AwardPropCount, 2, false, false));
            ui.icon.SetSpritePath(reward.IconPath, false);
        }
        ui.taskDescTxt.SetText(cfg.GetTaskDesc());
        var progress = cfg.GetProgress(TaskSystemEnum.ReturnReward);
        ui.progressTxt.SetText(progress.ProgressString());
        ui.slider.SetValue(progress.Percent());
        // Exactly one of the claimed mark, the get button and the jump button is visible. For
        // example, CanGet shows btnNode with only btnGet active.
        ui.getNode.SetActive(state == TaskState.Get);
        ui.btnNode.SetActive(state != TaskState.Get);
        ui.btnGet.SetActive(state == TaskState.CanGet);
        ui.btnJump.SetActive(state == TaskState.Normal);

        //跳转按钮实现 文本颜色置灰处理
        var isCanJump = state == TaskState.Normal && cfg.CanJump;
        ui.btnJump.enabled = isCanJump;
        if (!isCanJump)
            UIHelper.SetBtnAndText2DOutlineGray(ui.btnJump, outline);
        else
            UIHelper.ResetBtnAndText2DOutline(ui.btnJump, outline);

        ui.btnJumpTxt.SetTextID(isCanJump? "Common_1" : "Common_92");
        // Turning the outline object off and on makes Unity run its disable and enable handling
        // again after the colour change.
        if (outline != null)
        {
            outline.gameObject.SetActive(false);
            outline.gameObject.SetActive(true);
        }
    }

    private void OnClickGet()
    {
        // Stops a second claim request for a task that is already recorded as complete.
        if (GameEntity.DataCtrl.ReturnReward.TaskIsComplete(cfg.ID))
        {
            return;
        }
        GameEntity.ReturnRewardCtrl.GetTaskReward(cfg.ID, ui.btnGet.transform.position);
    }
    
    private void OnClickJump()
    {
        cfg.DoJump();
    }
}
