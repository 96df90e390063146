/*
 * Renders one task row of the task list. RefreshView loads the task config for the given id, then
 * sets the title, the progress bar, which of the jump, claim and claimed controls is visible, and
 * the reward slots. Reward slots are kept across refreshes: new ones are created only when too few
 * exist, and surplus ones are hidden. The jump button passes the config to TaskCfgExtend.DoJump.
 * The claim button sends the claim request and then calls the list's callback with the claim
 * button's world position.
 */
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UIBirthdayOneTaskItem : UIElement
{
    [UIViewBinding] private uiUIBirthdayOneTaskItem ui;
    
    private readonly System.Collections.Generic.List<UIBirthdayOneTaskItemReward> rewardItemList = new System.Collections.Generic.List<UIBirthdayOneTaskItemReward>();
    
    private Data_BirthdayOneTask currentConfig;
    private System.Action<Vector3> onClickClaim;
    
    protected override async ETTask OnAwake()
    {
        ui.ClaimButton.AddListener(OnClickClaim);
        ui.JumpButton.AddListener(OnClickJump);
        // The claimed mark sits under the claim button in the prefab; move it beside the button
        // so it stays visible while the button is hidden.
        ui.ClaimedMark.transform.SetParent(ui.ClaimButton.transform.parent, true);
    }

    protected override void OnDestroy()
    {
        // Destroys the reward slots this row created, because they are not tracked anywhere else.
        rewardItemList.ForEach(e => e.Destroy());
        rewardItemList.Clear();
    }

    public void RefreshView(int taskId, System.Action<Vector3> callback)
    {
        currentConfig = BirthdayOneConfigHelper.GetTaskConfigById(taskId);
        onClickClaim = callback;
        
        RefreshTitle();
        RefreshProgress();
        RefreshButtonState();
        // The reward rebuild starts without being awaited, so RefreshView returns before any
        // missing slots exist; the slots are filled once those creations finish.
        RefreshRewardList().Coroutine();
    }

    private void RefreshTitle()
    {
        ui.Title.SetText(currentConfig.GetTaskDesc());
    }

    private void RefreshProgress()
    {
        var progress = currentConfig.GetProgress(TaskSystemEnum.BirthdayOneTask);
        ui.Filler.transform.SetLocalScaleX(progress.Percent());
        // A completed task shows the localized text with id Common_46 instead of the
        // current/target count.
        ui.ProgressText.SetText(progress.isComplete ?
            GameEntity.LanguageCtrl.GetById("Common_46"): $"{progress.curValue}/{progress.targetValue}");
    }

    private void RefreshButtonState()
    {
        var progress = currentConfig.GetProgress(TaskSystemEnum.BirthdayOneTask);
        
        // The claimed check comes first, so a claimed task shows only the claimed mark even though
        // its progress is also complete. Each branch leaves exactly one of the three controls
        // visible.
        if (GameEntity.BirthdayOne.HasClaimedTaskReward(currentConfig.ID))
        {
            ui.JumpButton.SetActive(false);
            ui.ClaimButton.SetActive(false);
            ui.ClaimedMark.SetActive(true);
        }
        else if (progress.isComplete)
        {
            ui.JumpButton.SetActive(false);
            ui.ClaimButton.SetActive(true);
            ui.ClaimedMark.SetActive(false);
        }
        else
        {
            ui.JumpButton.SetActive(true);
            ui.ClaimButton.SetActive(false);
            ui.ClaimedMark.SetActive(false);
        }
    }
    
    private async ETTask RefreshRewardList()
    {
        // There is one slot per award plus one trailing slot for pass experience. For example, 2
        // awards and no slots gives 3 creations. A later task with 1 award and 3 slots gives -1,
        // so nothing is created and the third slot is hidden below.
        int createCount = currentConfig.TaskAwards.Length + 1 - rewardItemList.Count;
        for (int i = 0; i < createCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIBirthdayOneTaskItemReward>(ui.Content.transform,
                "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOneTaskItemReward.prefab");
            rewardItemList.Add(item);
        }

        for (int i = 0; i < rewardItemList.Count; i++)
        {
            var item = rewardItemList[i];
            if (i < currentConfig.TaskAwards.Length + 1)
            {
                item.SetActivatedState(true);
                // The slot at index TaskAwards.Length is the experience slot. Earlier slots read
                // TaskAwards[i] together with TaskAwardNums[i], so TaskAwardNums must be at least
                // as long as TaskAwards.
                if (i == currentConfig.TaskAwards.Length)
                {
                    item.InitViewByExp(currentConfig.AddExp);
                }
                else
                {
                    item.InitView(BaseRewardItem.CreateByRewardId(currentConfig.TaskAwards[i], currentConfig.TaskAwardNums[i])); 
                }
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }

    private void OnClickJump()
    {
        var config = currentConfig;
        // currentConfig stays null until the first RefreshView, so a click before then does
        // nothing.
        if (config == null) return;
        TaskCfgExtend.DoJump(config);
    }
    
    private void OnClickClaim()
    {
        GameEntity.BirthdayOne.GetPassTaskReward(currentConfig.ID, ui.ClaimButton.transform.position);
        // The callback runs right after the request call with the same button position, so the
        // list's icon flight starts at the claim button.
        onClickClaim?.Invoke(ui.ClaimButton.transform.position);
    }
}
