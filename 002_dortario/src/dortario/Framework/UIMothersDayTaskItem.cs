using System.Collections.Generic;
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    public class UIMothersDayTaskItem : UIElement
    {
        [UIViewBinding] private uiUIMothersDayTaskItem ui;

        private readonly List<UIMothersDayTaskItemReward> rewardItemList = new List<UIMothersDayTaskItemReward>();
        private Data_MothersDayTask currentConfig;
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
            // Pooled reward children are owned by this row and destroyed with it.
            rewardItemList.ForEach(e => e.Destroy());
            rewardItemList.Clear();
        }

        public void RefreshView(int taskId, System.Action<Vector3> callback)
        {
            currentConfig = MothersDayConfigHelper.GetTaskConfigById(taskId);
            onClickClaim = callback;

            RefreshTitle();
            RefreshProgress();
            RefreshButtonState();
            RefreshRewardList().Coroutine();
        }

        private void RefreshTitle()
        {
            ui.Title.SetText(currentConfig.GetTaskDesc());
        }

        private void RefreshProgress()
        {
            TaskProgressData progress = currentConfig.GetProgress(Dortario.PB.TaskSystemEnum.MothersDayTask);
            // Percent drives the bar. A completed task shows the English text of language entry
            // "Common_46" instead of the count.
            ui.Filler.transform.SetLocalScaleX(progress.Percent());
            ui.ProgressText.SetText(progress.isComplete ? GameEntity.LanguageCtrl.GetById("Common_46", Language.English) : $"{progress.curValue}/{progress.targetValue}");
        }

        private void RefreshButtonState()
        {
            TaskProgressData progress = currentConfig.GetProgress(Dortario.PB.TaskSystemEnum.MothersDayTask);
            
            // Three exclusive states. Claimed shows only the mark, complete but unclaimed shows
            // only Claim, and otherwise only Jump shows.
            if (GameEntity.MothersDay.HasClaimedTaskReward(currentConfig.ID))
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
            // Each task needs one slot per award plus one for exp. With 2 awards and 1 pooled
            // child, 2 are created, making 3. A larger pool gives a zero or negative count, and
            // nothing is created.
            var createCount = currentConfig.TaskAwards.Length + 1 - rewardItemList.Count;
            for (int i = 0; i < createCount; i++)
            {
                var child = await GameEntity.UICtrl.CreateElement<UIMothersDayTaskItemReward>(ui.Content.transform, "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayTaskItemReward.prefab");
                rewardItemList.Add(child);
            }

            for (int i = 0; i < rewardItemList.Count; i++)
            {
                UIMothersDayTaskItemReward child = rewardItemList[i];
                if (i < currentConfig.TaskAwards.Length + 1) // Show
                {
                    child.SetActivatedState(true);
                    
                    // The last slot is always the exp reward, sized by AddExp.
                    if (i == currentConfig.TaskAwards.Length)
                    {
                        child.InitViewByExp(currentConfig.AddExp);
                    }
                    else
                    {
                        // TaskAwards and TaskAwardNums are paired by index, so TaskAwardNums needs
                        // at least as many entries.
                        child.InitView(BaseRewardItem.CreateByRewardId(currentConfig.TaskAwards[i], currentConfig.TaskAwardNums[i]));   
                    }
                }
                else // Hide
                {
                    // Surplus children from a task with more awards are hidden and kept for reuse.
                    child.SetActivatedState(false);
                }
            }
        }

        private void OnClickJump()
        {
            // A jump before the first RefreshView does nothing.
            currentConfig?.DoJump();
        }

        private void OnClickClaim()
        {
            GameEntity.MothersDay.GetPassTaskReward(currentConfig.ID, ui.ClaimButton.transform.position);
            // The same button position goes to the claim call and to the callback. The page uses
            // it as the start of its exp fly animation.
            onClickClaim?.Invoke(ui.ClaimButton.transform.position);
        }
    }
}
