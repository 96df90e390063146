using Dortario.Framework;
using System;
using Dortario.PB;
using UnityEngine;
using ET;
#if PROTOBUFF_CLIENT
#else
    using Dortario;
#endif

namespace dortario.game
{
    public class UIBlueprintRankTaskItem : UIElement
    {
        [UIViewBinding]
        private uiUIBlueprintRankTaskItem ui;
        public int TaskId { get; private set; }

        private string completeColorStr = "#C1AF8D";
        private string underwayColorStr ="#F5CB72";
        private string achievableColotStr = "#8EE57A";
        protected override async ETTask OnAwake()
        {
            ui.ReceiveBtn.onClick.AddListener(OnReceiveBtnClick);
        }
        protected override void OnDestroy()
        {
        }

        public void InitView(int taskId)
        {
            TaskId = taskId;
            bool isMax = BlueprintCfgHelper.IsShopRankMax();
            ui.gameObject.SetActive(!isMax);
            if (isMax) { return; }
            RefreshUI();
        }
        public void RefreshUI()
        {
            var taskCfg = BlueprintCfgHelper.GetShopRankTaskCfg(TaskId);
            var taskCommData = BlueprintCfgHelper.GetTaskCommonInfo(TaskId);
            bool isAchievable = BlueprintCfgHelper.IsTaskAchievable(TaskId);
            bool isCompleted = GameEntity.DataCtrl.Blueprint.IsTaskCompleted(TaskId);
            var progressData = taskCfg.GetProgress(TaskSystemEnum.ShopRankTask);//进度

            ColorUtility.TryParseHtmlString(isCompleted ? completeColorStr : isAchievable? achievableColotStr : underwayColorStr, out UnityEngine.Color btnColor);
            ui.ReceiveBtn.image.color = btnColor;

            ui.ConditionDesc.SetText(taskCfg.GetTaskDesc());
            ui.Progress.SetValue(isCompleted ? 1 : progressData.Percent());
            ui.ProgressValue.SetText($"{(isCompleted ? progressData.targetValue :  progressData.curValue )}/{progressData.targetValue}");

            ui.RewarIcon.SetPropSprite((PropsIdEnum)taskCfg.TaskAwards[0]);
            ui.RewardCount.SetCurrencyCountText(GamePropCfgHelper.GetAwardPropCount(taskCfg.TaskAwards[0], taskCfg.TaskAwardNums[0]));

            ui.Underway.gameObject.SetActive(!isCompleted && !isAchievable);
            ui.CanReceive.gameObject.SetActive(!isCompleted && isAchievable);
            ui.reddot.SetActive(!isCompleted && isAchievable);
            ui.Received.gameObject.SetActive(isCompleted);
        }
        private void OnReceiveBtnClick()
        {
            if (!TaskCfgExtend.IsValidTaskID(TaskId))
            {
                return; 
            }
            if (GameEntity.DataCtrl.Blueprint.IsTaskCompleted(TaskId))
            { //已领取
                return;
            }
            if(BlueprintCfgHelper.IsTaskAchievable(TaskId))
            {//可领取
                GameEntity.ShopRankTask.GetTaskAwardAndClearTaskUselessData(TaskId, 1);
                return;
            }
            else
            {//未完成
                var taskCfg = BlueprintCfgHelper.GetShopRankTaskCfg(TaskId);
                if (taskCfg != null)
                {
                    TaskCfgExtend.DoJump(taskCfg);
                }
            }
            GameEntity.UICtrl.CloseWindow<UIBlueprintRankPromotionWindow>();
        }
    }
}
