/*
 * Shows the pass experience bar and the task list under it. InitView first fills the bar from the
 * current level and total exp, then awaits the list build. The list build sorts the task ids from
 * HallowmasCfgHelper, creates row elements only when more are needed, and hides the surplus rows.
 * Task update and reward events rebuild only the list, while exp and level change events refresh
 * only the bar. Each row gets PlayFlyPointsIcon as the callback it invokes after a claim.
 */
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Dortario;

namespace Dortario
{
    public class UIHallowmasPassTaskElement : UIElement
    {
        [UIViewBinding]
        private uiUIHallowmasPassTaskElement ui;
        /// <summary>
        /// Pool of task rows. It only grows; rows beyond the current task count are deactivated,
        /// not destroyed.
        /// </summary>
        private readonly List<UIHallowmasPassTaskItem> itemList = new();
        protected override async ETTask OnAwake()
        {
        }

        protected override void OnDestroy()
        {
        }

        /// <summary>
        /// The bar is synchronous and shows at once, while the list waits for any new row prefabs
        /// to load.
        /// </summary>
        public async ETTask InitView()
        {
            UpdateExpNode();
            await UpdateItemList();
        }

        private void UpdateExpNode()
        {
            var dataCtrl = GameEntity.DataCtrl.Hallowmas;
            var lv = dataCtrl.CurrentLevel;
            var allExp = dataCtrl.AllExp;
            
            // A level with no config leaves the bar and level text as they were.
            var lvCfg = HallowmasCfgHelper.GetPassLevelCfg(lv);
            if (lvCfg == null)
            {
                return;
            }

            ui.currentLvTxt.SetText(lv.ToString());
            // LevelNeed is treated as a cumulative total. At level 1 the raw exp is shown:
            // LevelNeed 100 and allExp 40 gives "40/100" and a value of 0.4.
            if (lv == 1)
            {
                ui.sliderTxt.SetText($"{allExp}/{lvCfg.LevelNeed}");
                ui.slider.SetValue((float)allExp / lvCfg.LevelNeed);
            }
            else if (HallowmasCfgHelper.IsPassMaxLv(lv))
            {
                // At max level the bar shows full, using the span of the previous level.
                // LevelNeed(lv-1)=900 and LevelNeed(lv-2)=700 gives "200/200".
                var maxLvCfg = HallowmasCfgHelper.GetPassLevelCfg(lv - 1);
                var lastLvCfg = HallowmasCfgHelper.GetPassLevelCfg(lv - 2);
                var cur = maxLvCfg.LevelNeed - lastLvCfg.LevelNeed;
                ui.sliderTxt.SetText($"{cur}/{cur}");
                ui.slider.SetValue(1);
            }
            else
            {
                // Exp into the current level is allExp minus the previous level's total. For lv 3
                // with LevelNeed(2)=300, LevelNeed(3)=500 and allExp 380, this gives "80/200" and
                // 0.4.
                var lastLvCfg = HallowmasCfgHelper.GetPassLevelCfg(lv - 1);
                var cur = allExp - lastLvCfg.LevelNeed;
                var max = lvCfg.LevelNeed - lastLvCfg.LevelNeed;
                ui.sliderTxt.SetText($"{cur}/{max}");
                ui.slider.SetValue((float)cur / max);
            }
        }

        private async ETTask UpdateItemList()
        {
            var taskIdList = HallowmasCfgHelper.GetAllPassTaskIds();
            if (taskIdList == null)
            {
                return;
            }

            // Sorts the helper's returned list in place, using the claim, progress and unlock
            // state at this moment.
            taskIdList.Sort(SortCfg);

            var count = taskIdList.Count;
            // Rows are created and awaited before the loop, so itemList has at least count entries
            // when the loop indexes taskIdList.
            if (count > itemList.Count)
            {
                var createCount = count - itemList.Count;
                await CreateItem(createCount);
            }

            for (int i = 0; i < itemList.Count; i++)
            {
                var item = itemList[i];
                if (i < count)
                {
                    item.InitView(taskIdList[i], PlayFlyPointsIcon);
                    item.SetActivatedState(true);
                }
                else
                {
                    item.SetActivatedState(false);
                }
            }
        }

        /// <summary>
        /// Order: unclaimed before claimed, then complete before incomplete, then unlocked before
        /// locked, with ties broken by ascending id. Example: a claimed task 1 sorts after an
        /// unclaimed, incomplete task 9.
        /// </summary>
        private int SortCfg(int x, int y)
        {
            var cfgA = HallowmasCfgHelper.GetPassTaskCfg(x);
            var cfgB = HallowmasCfgHelper.GetPassTaskCfg(y);
            
            var isGetA = GameEntity.DataCtrl.Hallowmas.IsTaskGetReward(x);
            var isGetB = GameEntity.DataCtrl.Hallowmas.IsTaskGetReward(y);
            if (isGetA && isGetB)
            {
                // Two claimed tasks are ordered only by id; progress and unlock state are not
                // checked.
                return x - y;
            }

            if (isGetA && !isGetB)
            {
                return 1;
            }

            if (!isGetA && isGetB)
            {
                return -1;
            }
            
            // Progress is read only when both tasks are unclaimed.
            var progressA = cfgA.GetProgress(TaskSystemEnum.HallowmasPassTask);
            var progressB = cfgB.GetProgress(TaskSystemEnum.HallowmasPassTask);
            
            var canGetA = progressA.isComplete;
            var canGetB = progressB.isComplete;
            if (canGetA && canGetB)
            {
                return x - y;
            }

            if (canGetA && !canGetB)
            {
                return -1;
            }

            if (!canGetA && canGetB)
            {
                return 1;
            }
            
            var isUnlockA = cfgA.IsSystemUnlock();
            var isUnlockB = cfgB.IsSystemUnlock();
            if (isUnlockA && isUnlockB)
            {
                return x - y;
            }

            if (isUnlockA && !isUnlockB)
            {
                return -1;
            }

            if (!isUnlockA && isUnlockB)
            {
                return 1;
            }
            
            return x - y;
        }
        
        /// <summary>
        /// Rows are created one at a time, each awaited, and appended in order under the scroll
        /// content.
        /// </summary>
        private async ETTask CreateItem(int createCount)
        {
            for (var i = 0; i < createCount; i++)
            {
                var bubbleElement = await GameEntity.UICtrl.CreateElement<UIHallowmasPassTaskItem>(ui.content.transform,
                    "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasTask/UIHallowmasPassTaskItem.prefab");
                itemList.Add(bubbleElement);
            }
        }

        [EventBinding(nameof(GameEventDefines.Hallowmas_PassTask_Update))]
        [EventBinding(nameof(GameEventDefines.Hallowmas_PassTask_GetReward))]
        private void OnUpdateTask(BaseEventArgs args)
        {
            // Fire-and-forget: the handler returns before any new rows finish loading.
            UpdateItemList().Coroutine();
        }


        [EventBinding(nameof(GameEventDefines.Hallowmas_PassExp_Change))]
        [EventBinding(nameof(GameEventDefines.Hallowmas_PassLevel_Change))]
        private void OnExpChange(BaseEventArgs args)
        {
            UpdateExpNode();
        }

        /// <summary>
        /// Flies the token icon from the claimed row's position to flyNode. The last two arguments
        /// are passed as 10 and 1.
        /// </summary>
        private void PlayFlyPointsIcon(Vector3 pos)
        {
            GameEntity.FlyAnim.PlayImgFly(
                "Assets/GameMain/ArmyRes/UISpritesInAtlas/Hallowmas/Icon_Halloween_Token01.png", 
                pos, 
                ui.flyNode.rectTransform,
                10,
                1);
        }
    }
}
