/*
 * Shows one pass task row: a description, a progress slider, a reward icon strip and one action,
 * which is a jump button, a claim button or a claimed mark. InitView loads the config by id,
 * derives the state from the claimed flag and the progress, then refreshes each part. The icon
 * strip builds asynchronously from a pooled list. Claiming sends the request, then invokes the
 * parent's position callback.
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
    public class UIHallowmasPassTaskItem : UIElement
    {
        /// <summary>
        /// Claimed (Get) takes priority over complete (CanGet), and CanGet over Normal.
        /// </summary>
        private enum TaskState
        {
            Normal,
            CanGet,
            Get,
        }
        
        [UIViewBinding]
        private uiUIHallowmasPassTaskItem ui;
        private Data_HallowPassTask cfg;
        private TaskState state;
        private readonly List<UIHallowmasTaskRewardItem> itemList = new();
        /// <summary>
        /// Set by the parent on each InitView and invoked with the claim button's position after a
        /// claim request.
        /// </summary>
        private System.Action<Vector3> callback;
        protected override async ETTask OnAwake()
        {
            ui.btnGet.AddListener(OnClickGet);
            ui.btnJump.AddListener(OnClickJump);
        }

        protected override void OnDestroy()
        {
        }

        public void InitView(int taskId, System.Action<Vector3> callback)
        {
            cfg = HallowmasCfgHelper.GetPassTaskCfg(taskId);
            this.callback = callback;
            // The callback is stored even when cfg is null; visuals stay as before.
            if (cfg == null)
            {
                return;
            }

            UpdateState();
            ChecStateShow();
            SetDesc();
            UpdateSlider();
            // Not awaited, so InitView returns before the reward icons are built.
            UpdateItemList().Coroutine();

        }

        private void UpdateState()
        {
            var progress = cfg.GetProgress(TaskSystemEnum.HallowmasPassTask);
            var isGet = GameEntity.DataCtrl.Hallowmas.IsTaskGetReward(cfg.ID);
            
            if (isGet)
            {
                state = TaskState.Get;
            }
            else if(progress.isComplete)
            {
                state = TaskState.CanGet;
            }
            else
            {
                state = TaskState.Normal;
            }
        }

        private void ChecStateShow()
        {
            ui.getNode.SetActive(state == TaskState.Get);
            ui.btnGet.SetActive(state == TaskState.CanGet);
            ui.btnJump.SetActive(state == TaskState.Normal);
        }

        private void SetDesc()
        {
            ui.descTxt.SetText(cfg.GetTaskDesc());
        }

        private void UpdateSlider()
        {
            var progress = cfg.GetProgress(TaskSystemEnum.HallowmasPassTask);
            ui.slider.SetValue(progress.Percent());
            // A complete task shows localized text instead of numbers; otherwise it shows
            // "cur/target".
            var txt = progress.isComplete
                ? GameEntity.LanguageCtrl.GetById("Common_46")
                : $"{progress.curValue}/{progress.targetValue}";
            ui.sliderTxt.SetText(txt);
        }

        private async ETTask UpdateItemList()
        {
            // When either array is empty only the pass exp reward is shown.
            var items = cfg.TaskAwards.Length == 0 || cfg.TaskAwardNums.Length == 0
                ? null
                : BaseRewardItem.CreateByRewardIds(cfg.TaskAwards, cfg.TaskAwardNums);
            // One extra slot is always added for the pass exp reward, which takes the last index.
            // Two awards give count 3, with indexes 0 and 1 for the awards and 2 for the exp.
            var count = (items?.Length ?? 0) + 1;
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
                    if (i == count - 1)
                    {
                        item.InitViewByExp(cfg.AddExp);
                    }
                    else
                    {
                        item.InitView(items[i]);
                    }

                    // Active cells are placed at x = 88*(i+1) + 64*i, giving 88, 240 and 392 for i
                    // = 0, 1, 2, a step of 152.
                    item.SetActivatedState(true);
                    (item.transform as RectTransform).anchoredPosition = new Vector2(88 * (i + 1) + 64 * i, -84);
                }
                else
                {
                    item.SetActivatedState(false);
                }
            }
        }

        private async ETTask CreateItem(int createCount)
        {
            for (var i = 0; i < createCount; i++)
            {
                var bubbleElement = await GameEntity.UICtrl.CreateElement<UIHallowmasTaskRewardItem>(ui.content.transform,
                    "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasTask/UIHallowmasTaskRewardItem.prefab");
                itemList.Add(bubbleElement);
            }
        }

        private void OnClickJump()
        {
            var jumpCfg = cfg;
            if (jumpCfg == null)
            {
                return;
            }

            jumpCfg.DoJump();
        }

        private void OnClickGet()
        {
            // Uses the state derived at the last InitView; it is not recomputed on click.
            if (state != TaskState.CanGet)
            {
                return;
            }
            GameEntity.Hallowmas.GetPassTaskReward(cfg.ID, ui.btnGet.transform.position);
            // The callback fires right after the request, at the same world position, without
            // waiting for its result.
            callback?.Invoke(ui.btnGet.transform.position);
        }
    }
}
