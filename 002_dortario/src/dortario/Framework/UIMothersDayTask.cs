using System.Collections.Generic;
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    public class UIMothersDayTask : UIElement
    {
        [UIViewBinding] private uiUIMothersDayTask ui;

        private readonly List<UIMothersDayTaskItem> taskItemList = new List<UIMothersDayTaskItem>();
        /// <summary>
        /// Fetched once when the field is set. Sorting happens in place, so each later sort starts
        /// from the previous order.
        /// </summary>
        private readonly List<int> taskConfigIdList = MothersDayConfigHelper.GetAllTaskConfigId();
        
        protected override async ETTask OnAwake()
        {
            await InitTaskItemList();
        }

        protected override void OnDestroy()
        {
            taskItemList.ForEach(e => e.Destroy());
            taskItemList.Clear();
        }

        public void RefreshView()
        {
            RefreshPassLevelAndExp();
            RefreshTaskItemList();
        }

        private async ETTask InitTaskItemList()
        {
            // The row count comes from TaskConfigCount. RefreshTaskItemList reads taskConfigIdList
            // at each row's index, so the id list needs at least this many entries.
            for (int i = 0; i < MothersDayConfigHelper.TaskConfigCount; i++)
            {
                UIMothersDayTaskItem item = await GameEntity.UICtrl.CreateElement<UIMothersDayTaskItem>(ui.ScrollArea.content.transform, "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayTaskItem.prefab");
                taskItemList.Add(item);
            }
        }

        private void RefreshPassLevelAndExp()
        {
            // ExpToNextLevel is handled as a cumulative threshold. Progress within a level is the
            // total exp minus the previous level's threshold.
            int allExpAmount = GameEntity.MothersDay.GetAllExp();
            int currentLevel = GameEntity.MothersDay.GetCurrentLevel();
            Data_MothersDayPass passConfig = MothersDayConfigHelper.GetPassConfigById(currentLevel);
            if (currentLevel == 1)
            {
                // Level 1 has no previous threshold. For example, 30 exp against a threshold of
                // 100 shows "30/100" and a bar at 0.3.
                ui.Exp.SetText($"{allExpAmount}/{passConfig.ExpToNextLevel}");
                ui.Filler.transform.SetLocalScaleX(Mathf.Clamp01((float)allExpAmount / passConfig.ExpToNextLevel));
            }
            else if (currentLevel == MothersDayConfigHelper.GetPassMaxLevel())
            {
                // At max level the bar is shown full, sized to the span between the last two
                // thresholds. Thresholds of 400 and 550 show "150/150". This reads config
                // currentLevel - 2, so the max level must be at least 3.
                Data_MothersDayPass lastPassConfig = MothersDayConfigHelper.GetPassConfigById(currentLevel - 1);
                Data_MothersDayPass secondLastPassConfig = MothersDayConfigHelper.GetPassConfigById(currentLevel - 2);
                int levelExpAmount = lastPassConfig.ExpToNextLevel - secondLastPassConfig.ExpToNextLevel;
                ui.Exp.SetText($"{levelExpAmount}/{levelExpAmount}");
                ui.Filler.transform.SetLocalScaleX(1f);
            }
            else
            {
                // Thresholds of 100 for level 1 and 250 for level 2, at level 2 with 160 exp, give
                // "60/150" and a bar at 0.4. Clamp01 keeps the scale within 0..1.
                Data_MothersDayPass lastPassConfig = MothersDayConfigHelper.GetPassConfigById(currentLevel - 1);
                int levelExpAmount = allExpAmount - lastPassConfig.ExpToNextLevel;
                int totalExp = passConfig.ExpToNextLevel - lastPassConfig.ExpToNextLevel;
                ui.Exp.SetText($"{levelExpAmount}/{totalExp}");
                ui.Filler.transform.SetLocalScaleX(Mathf.Clamp01((float)levelExpAmount / totalExp));
            }
            ui.Level.SetText($"{currentLevel}");
        }
        
        private void RefreshTaskItemList()
        {
            // The sort puts unclaimed tasks before claimed ones. Within each group, completed
            // tasks come first, then incomplete ones by higher progress rate, then unlocked before
            // locked, and finally ascending id, which makes the order total.
            taskConfigIdList.Sort((x, y) => {
                int i = GameEntity.MothersDay.HasClaimedTaskReward(x).CompareTo(GameEntity.MothersDay.HasClaimedTaskReward(y));
                if (i != 0) return i;
                
                Data_MothersDayTask xConfig = MothersDayConfigHelper.GetTaskConfigById(x);
                Data_MothersDayTask yConfig = MothersDayConfigHelper.GetTaskConfigById(y);
                
                TaskProgressData pX = xConfig.GetProgress(Dortario.PB.TaskSystemEnum.MothersDayTask);
                TaskProgressData pY = yConfig.GetProgress(Dortario.PB.TaskSystemEnum.MothersDayTask);
                
                bool xComplete = pX.isComplete;
                bool yComplete = pY.isComplete;

                i = yComplete.CompareTo(xComplete);
                if (i != 0) return i;

                if (!xComplete && !yComplete)
                {
                    // A target of zero or less counts as a rate of 0, so there is no division by
                    // zero.
                    var rateX = pX.targetValue <= 0 ? 0d : pX.curValue / pX.targetValue;
                    var rateY = pY.targetValue <= 0 ? 0d : pY.curValue / pY.targetValue;
                    i = rateY.CompareTo(rateX);
                    if (i != 0) return i;
                }

                bool unlockX = xConfig.IsSystemUnlock();
                bool unlockY = yConfig.IsSystemUnlock();
                i = unlockY.CompareTo(unlockX);
                if (i == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return i;
                }
            });
            
            // Each row gets the id at its own index, and the page's fly animation becomes its
            // claim callback.
            for (var index = 0; index < taskItemList.Count; index++)
            {
                taskItemList[index].RefreshView(taskConfigIdList[index], PlayFlyPointsIcon);
            }
        }

        private void PlayFlyPointsIcon(Vector3 position)
        {
            // Flies the exp icon from the clicked claim button toward the header Icon.
            GameEntity.FlyAnim.PlayImgFly(MothersDayConfigHelper.Const.PassExpIcon, position, ui.Icon.rectTransform, 10);
        }

        [EventBinding("MothersDay_TaskStateChanged")]
        [EventBinding("MothersDay_TaskRewardChanged")]
        private void OnTaskUpdate(BaseEventArgs args)
        {
            RefreshTaskItemList();
        }

        [EventBinding("MothersDay_PassExpChanged")]
        [EventBinding("MothersDay_PassLevelChanged")]
        private void OnExpChange(BaseEventArgs args)
        {
            RefreshPassLevelAndExp();
        }
    }
}
