/*
 * Builds one row of the Easter task list: its title, progress bar, action button and a strip of
 * reward slots. Refresh loads the task config by id and then redraws each part in turn. It also
 * starts the reward strip rebuild without waiting for it, so Refresh returns before new slots
 * exist. The claim button sends the claim through GameEntity.Easter and then calls the caller's
 * callback with the button's world position. The jump button hands off to the config's DoJump.
 * uiUIEasterTaskItem finds the child widgets by hierarchy path in its Awake.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

    public class UIEasterTaskItem : UIElement
    {
        [UIViewBinding]
        private uiUIEasterTaskItem ui;

        /// <summary>
        /// Pool of reward slots. It grows when a task has more awards than there are slots, but
        /// never shrinks; spare slots are deactivated and reused. All of them are destroyed in
        /// OnDestroy.
        /// </summary>
        private readonly List<UIEasterTaskItemReward> rewardItemList = new ();
        
        protected override async ETTask OnAwake()
        {
            this.ui.ClaimButton.AddListener(OnClickClaim);
            this.ui.JumpButton.AddListener(OnClickJump);
            // The claimed mark sits under the claim button in the prefab; move it beside the button
            // so it stays visible while the button is hidden.
            this.ui.ClaimedMark.transform.SetParent(this.ui.ClaimButton.transform.parent, true);
        }
        
        protected override void OnDestroy()
        {
            this.rewardItemList.ForEach(e => e.Destroy());
            this.rewardItemList.Clear();
        }
        
        /// <summary>
        /// Set by Refresh and read by every redraw step and both click handlers. It is null until
        /// the first Refresh; OnClickJump checks for that.
        /// </summary>
        private Data_EasterTask currentConfig;
        private Action<Vector3> onClickClaim;

        public void Refresh(int taskId, Action<Vector3> callback)
        {
            // The config has to be stored before the refresh steps below, because each of them
            // reads currentConfig.
            this.currentConfig = EasterConfigHelper.GetTaskConfigById(taskId);
            this.onClickClaim = callback;
            this.RefreshTitle();
            this.RefreshProgress();
            this.RefreshButtonState();
            // Coroutine() starts the async rebuild without awaiting it, because creating slots
            // loads a prefab.
            this.RefreshRewardList().Coroutine();
        }

        private void RefreshTitle()
        {
            this.ui.Title.SetText(this.currentConfig.GetTaskDesc());
        }
        
        private void RefreshProgress()
        {
            var progress = this.currentConfig.GetProgress(TaskSystemEnum.EasterTask);
            // The bar is drawn by scaling Filler along x to the fraction from Percent(), not by
            // resizing its rect.
            this.ui.Filler.transform.SetLocalScaleX(progress.Percent());
            // A finished task shows the localized "Common_46" text. Otherwise the text is current
            // over target, e.g. 3 and 10 give "3/10".
            this.ui.ProgressText.SetText(progress.isComplete 
                ? GameEntity.LanguageCtrl.GetById("Common_46") 
                : $"{progress.curValue}/{progress.targetValue}");
        }

        private void RefreshButtonState()
        {
            var progress = this.currentConfig.GetProgress(TaskSystemEnum.EasterTask);
            var isClaimed = GameEntity.Easter.HasClaimedTaskReward(this.currentConfig.ID);
            // Exactly one of the three widgets ends up active. Claimed takes priority over
            // complete, so a claimed task shows the mark even though its progress is also
            // complete.
            if (isClaimed)
            {
                this.ui.JumpButton.SetActive(false);
                this.ui.ClaimButton.SetActive(false);
                this.ui.ClaimedMark.SetActive(true);
            }
            else if (progress.isComplete)
            {
                this.ui.JumpButton.SetActive(false);
                this.ui.ClaimButton.SetActive(true);
                this.ui.ClaimedMark.SetActive(false);
            }
            else
            {
                this.ui.JumpButton.SetActive(true);
                this.ui.ClaimButton.SetActive(false);
                this.ui.ClaimedMark.SetActive(false);
            }
        }

        private async ETTask RefreshRewardList()
        {
            // One slot per award plus one for the experience reward. Example: 2 awards and 0
            // existing slots gives 2 + 1 - 0 = 3 to create. A later task with 1 award and 3 slots
            // gives -1, so the loop is skipped.
            var createCount = this.currentConfig.TaskAwards.Length + 1 - this.rewardItemList.Count;
            for (int i = 0; i < createCount; i++)
            {
                // Slots are created one after another, each awaited, under the Content layout
                // group so it positions them.
                var uiItem = await GameEntity.UICtrl.CreateElement<UIEasterTaskItemReward>(
                    this.ui.Content.transform, "Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Task/UIEasterTaskItemReward.prefab");
                this.rewardItemList.Add(uiItem);
            }
            for (var index = 0; index < this.rewardItemList.Count; index++)
            {
                var uiItem = this.rewardItemList[index];
                // Slots 0 to Length-1 show the awards, slot Length shows the experience, and any
                // further slots are hidden. Example with 2 awards: slots 0 and 1 are awards, slot
                // 2 is experience.
                if (index < this.currentConfig.TaskAwards.Length + 1)
                {
                    uiItem.SetActivatedState(true);
                    if (index == this.currentConfig.TaskAwards.Length)
                    {
                        uiItem.InitViewByExp(this.currentConfig.AddExp);
                    }
                    else
                    {
                        // TaskAwardNums is read in step with TaskAwards, so it needs at least as
                        // many entries.
                        uiItem.InitView(BaseRewardItem.CreateByRewardId(this.currentConfig.TaskAwards[index],
                            this.currentConfig.TaskAwardNums[index]));
                    }
                }
                else
                {
                    uiItem.SetActivatedState(false);
                }
            }
        }
        
        private void OnClickJump()
        {
            var config = this.currentConfig;
            if (config == null) return;
            config.DoJump();
        }

        private void OnClickClaim()
        {
            // The row's buttons are not redrawn here; they change on the next Refresh.
            GameEntity.Easter.GetPassTaskReward(this.currentConfig.ID, this.ui.ClaimButton.transform.position);
            this.onClickClaim?.Invoke(this.ui.ClaimButton.transform.position);
        }
    }

    /// <summary>
    /// Holds references to the row's widgets. ClaimedMark is looked up under ClaimButton, its place
    /// in the prefab. Renaming a node in the prefab makes Find return null and Awake throw.
    /// </summary>
    public class uiUIEasterTaskItem : MonoBehaviour {

        public MyText Title;
        public Image Filler;
        public MyText ProgressText;
        public HorizontalLayoutGroup Content;
        public ButtonPress ClaimButton;
        public Image ClaimedMark;
        public ButtonPress JumpButton;

        private void Awake() {
            Title = transform.Find("#Background/#Top/Title").GetComponent<MyText>();
            Filler = transform.Find("#Background/#Top/#ProgressBar/Filler").GetComponent<Image>();
            ProgressText = transform.Find("#Background/#Top/#ProgressBar/ProgressText").GetComponent<MyText>();
            Content = transform.Find("#Background/#Center/Content").GetComponent<HorizontalLayoutGroup>();
            ClaimButton = transform.Find("#Background/#Center/ClaimButton").GetComponent<ButtonPress>();
            ClaimedMark = transform.Find("#Background/#Center/ClaimButton/ClaimedMark").GetComponent<Image>();
            JumpButton = transform.Find("#Background/#Center/JumpButton").GetComponent<ButtonPress>();
        }
    }
