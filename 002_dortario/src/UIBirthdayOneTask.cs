/*
 * Shows the pass level and its experience bar above a scrolling list of task rows. OnAwake creates
 * TaskConfigCount rows under the scroll content. RefreshView then updates the bar, reorders the
 * task ids and pairs each row with the id at the same index. Task state and reward events redo
 * only the list, while experience and level events redo only the bar. Each row gets
 * PlayFlyPointsIcon as its claim callback, so a claim flies the experience icon from that row's
 * claim button to the bar icon.
 */
using DG.Tweening;
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIBirthdayOneTask : UIElement
{
   [UIViewBinding] private uiUIBirthdayOneTask ui;
   
   private readonly System.Collections.Generic.List<UIBirthdayOneTaskItem> taskItemList = new System.Collections.Generic.List<UIBirthdayOneTaskItem>();
   /// <summary>
   /// The id list is fetched once when the element is constructed and is re-sorted in place on
   /// every refresh, so its order can change between refreshes.
   /// </summary>
   private readonly System.Collections.Generic.List<int> taskConfigIdList = BirthdayOneConfigHelper.GetAllTaskConfigId();
   
   
   protected override async ETTask OnAwake()
   {
       await InitTaskItemList();
   }

   protected override void OnDestroy()
   {
       this.taskItemList.ForEach(e =>
       {
           e.Destroy();
       });
       this.taskItemList.Clear();
   }

   public void RefreshView()
   {
       RefreshPassLevelAndExp();
       RefreshTaskItemList();
   }
   
   /// <summary>
   /// 初始化任务的Item
   /// </summary>
   private async ETTask InitTaskItemList()
   {
       // Rows are matched to ids by position, so the id list must hold at least TaskConfigCount
       // entries.
       for (int i = 0; i < BirthdayOneConfigHelper.TaskConfigCount; i++)
       {
           var item = await GameEntity.UICtrl.CreateElement<UIBirthdayOneTaskItem>(ui.ScrollArea.content.transform,
               "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOneTaskItem.prefab");
           taskItemList.Add(item);
       }
   }

   private void RefreshPassLevelAndExp()
   {
       int exp = GameEntity.BirthdayOne.GetAllExp();
       int level = GameEntity.BirthdayOne.GetCurrentLevel();
       
       // ExpToNextLevel is used as a cumulative total, so each level's bar shows the span between
       // the previous threshold and the current one.
       var currentLevelConfig = BirthdayOneConfigHelper.GetPassConfigById(level);
       // 1级
       if (level == 1)
       {
           // Level 1 has no lower threshold, so exp is shown against the whole threshold. For
           // example, exp 30 with a threshold of 100 gives 30/100 and a scale of 0.3.
           ui.Exp.SetText($"{exp}/{currentLevelConfig.ExpToNextLevel}");
           ui.Filler.transform.SetLocalScaleX(Mathf.Clamp01((float)exp / (float)currentLevelConfig.ExpToNextLevel));
       }
       // 满级
       else if (level == BirthdayOneConfigHelper.GetPassMaxLevel())
       {
           // 这里有保底，肯定是够的
           var lastLevelConfig = BirthdayOneConfigHelper.GetPassConfigById(level - 1);
           var last2LevelConfig = BirthdayOneConfigHelper.GetPassConfigById(level - 2);
           
           // At max level the bar is drawn full and the text repeats the width of the previous
           // level's span. With thresholds of 200 and 350 for the two levels below, it shows
           // 150/150.
           int gap = lastLevelConfig.ExpToNextLevel - last2LevelConfig.ExpToNextLevel;
           ui.Exp.SetText($"{gap}/{gap}");
           ui.Filler.transform.SetLocalScaleX(1);
       }
       // 中间级
       else
       {
           // Example with thresholds of 200 for level 2 and 350 for level 3, and exp 260 at level
           // 3: gap is 60 and max is 150, so the text reads 60/150 and the bar scales to 0.4.
           // Clamp01 keeps the scale between 0 and 1 if gap runs past max.
           var beforeLevelConfig = BirthdayOneConfigHelper.GetPassConfigById(level - 1);
           int gap = exp - beforeLevelConfig.ExpToNextLevel;
           int max = currentLevelConfig.ExpToNextLevel - beforeLevelConfig.ExpToNextLevel;
           ui.Exp.SetText($"{gap}/{max}");
           ui.Filler.transform.SetLocalScaleX(Mathf.Clamp01((float)gap / (float)max));
       }
       
       ui.Level.SetText(level.ToString());
   }

   private void RefreshTaskItemList()
   {
       // The comparer puts unclaimed tasks before claimed ones (false sorts before true), then
       // complete before incomplete, then unlocked before locked, then the lower id first. For
       // example, an unclaimed complete task comes before an unclaimed incomplete one, and any
       // claimed task comes after both.
       taskConfigIdList.Sort((x, y) =>
       {
           // 领取 > 完成 > 待完成
           int result = 0;
           var xClaim = BirthdayOneConfigHelper.GetTaskConfigById(x);
           var yClaim = BirthdayOneConfigHelper.GetTaskConfigById(y);
           result = GameEntity.BirthdayOne.HasClaimedTaskReward(x).CompareTo(GameEntity.BirthdayOne.HasClaimedTaskReward(y));
           if (result != 0) return result;

           var xComplete = xClaim.GetProgress(TaskSystemEnum.BirthdayOneTask).isComplete;
           var yComplete = yClaim.GetProgress(TaskSystemEnum.BirthdayOneTask).isComplete;
           result = yComplete.CompareTo(xComplete);
           if (result != 0) return result;

           var xUnlock = xClaim.IsSystemUnlock();
           var yUnlock = yClaim.IsSystemUnlock();
           result = yUnlock.CompareTo(xUnlock);
           if (result != 0) return result;
           return x.CompareTo(y);
       });

       for (int i = 0; i < taskItemList.Count; i++)
       {
           // Each refresh can rebind a row to a different task id, so no row keeps a fixed task.
           taskItemList[i].RefreshView(taskConfigIdList[i], PlayFlyPointsIcon);
       }
   }

   private void PlayFlyPointsIcon(Vector3 position)
   {
       // The flight targets the bar's Icon, so it ends at the experience bar.
       GameEntity.FlyAnim.PlayImgFly(BirthdayOneConfigHelper.Const.PassExpIcon, position, ui.Icon.rectTransform, 10);
   }


   [EventBinding("BirthdayOne_TaskStateChanged")]
   [EventBinding("BirthdayOne_TaskRewardChanged")]
   private void OnTaskUpdate(BaseEventArgs args)
   {
       RefreshTaskItemList();
   }

   [EventBinding("BirthdayOne_PassExpChanged")]
   [EventBinding("BirthdayOne_PassLevelChanged")]
   private void OnExpChange(BaseEventArgs args)
   {
       RefreshPassLevelAndExp();
   }
}
