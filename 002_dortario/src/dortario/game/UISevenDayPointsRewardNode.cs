/*
 * Shows the seven-day challenge points track: a row of reward milestones built from the points
 * reward configs, a slider filled toward the next unmet milestone, and a pop-up bubble listing one
 * milestone's rewards. The owning window awakes it and then calls InitView. InitView grows the
 * pooled milestone elements to the config count and lays them out, and only then positions the
 * slider from their x positions. Milestone elements receive InitBubble as a callback, which fills
 * the bubble from pooled prop entries cloned from a template found under the bubble. Points events
 * refresh the milestones and the slider, and OnHide and OnDestroy pass down to the pooled
 * elements.
 */
using DG.Tweening;
using ET;
using Dortario.PB;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static GameEventDefines;

namespace Dortario.Game
{
    /// <summary> 七日挑战 积分奖励 </summary>
    public class UISevenDayPointsRewardNode : UIElement
    {
        [UIViewBinding]
        uiUISevenDayPointsRewardNode ui;

        /// <summary>
        /// Grown on demand and never shrunk; entries past the current config count are deactivated
        /// rather than destroyed.
        /// </summary>
        private List<UISevenDayPointsRewardItem> pointsRewardItemList = new List<UISevenDayPointsRewardItem>();
        /// <summary>
        /// Pooled bubble entries, grown the same way and cloned from prefab.
        /// </summary>
        private List<UIDungeonPropItem> bubbleItemList = new List<UIDungeonPropItem>();

        /// <summary>
        /// Template entry inside the bubble content; left null if its path is missing, in which
        /// case InitBubbleAsync returns without showing anything.
        /// </summary>
        private GameObject prefab;

        protected override async ETTask OnAwake()
        {
            ui.bubbleCloseBtn.AddListener(() => { ui.bubbleNode.SetActive(false); });
            FindPrefab();
            // The bubble starts hidden and is shown only by InitBubbleAsync.
            ui.bubbleNode.SetActive(false);
        }

        protected override void OnDestroy()
        {
            pointsRewardItemList.ForEach(x => x.Destroy());
            pointsRewardItemList.Clear(); pointsRewardItemList = null;
            prefab = null;

            bubbleItemList.ForEach(x => x.Destroy());
            bubbleItemList.Clear(); bubbleItemList = null;
        }

        public async ETTask InitView()
        {
            // Milestones must exist and be laid out before the slider reads their positions.
            await CheckCreateItems();

            UpdatePointsSlider();
        }

        private void FindPrefab()
        {
            // Found by a fixed hierarchy path; the template stays a child of bubbleContent and is
            // kept inactive between clone batches.
            Transform t = ui.transform.Find("bubbleNode/bubbleContent/#UIDungeonPropItem#");
            if (t != null)
            {
                prefab = t.gameObject;
            }
        }

        private async ETTask CheckCreateItems()
        {
            List<Data_SevenDayPointsReward> cfgList = SevenDayCfgHelper.GetAllPointsRewardCfgs();
            int newCount = cfgList.Count;

            // 道具数量超出已有数量,需要新创建
            if (newCount > pointsRewardItemList.Count)
            {
                var needCount = newCount - pointsRewardItemList.Count;
                await CreatePointsRewardItems(needCount);
            }

            for (var i = 0; i < pointsRewardItemList.Count; i++)
            {
                var item = pointsRewardItemList[i];
                if (i < newCount)
                {
                    // The third argument is true only for the last pooled element, which is the
                    // last milestone when the pool size equals the config count.
                    item.InitView(cfgList[i], InitBubble, i == pointsRewardItemList.Count - 1);
                    item.SetActivatedState(true);
                }
                else
                {
                    item.SetActivatedState(false);
                }
            }

            // Forces the horizontal layout now so each milestone's anchoredPosition is current
            // when UpdatePointsSlider runs right after.
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.pointsContent.transform as RectTransform);
        }

        private void UpdatePointsSlider()
        {
            // 精确计算价值
            int curPoints = GameEntity.DataCtrl.SevenDay.GetPoints();
            var cfgList = SevenDayCfgHelper.GetAllPointsRewardCfgs();
            var count = cfgList.Count;
            // At or past the last config's requirement the bar is full and no milestone position
            // is needed.
            if (curPoints >= cfgList[count - 1].NeedPoints)
            {
                ui.pointsBar.value = 1;
                return;
            }

            int nextIndex = 0;
            // Scanning from the end finds the highest index whose requirement is met, and the next
            // milestone is one past it; with none met it stays 0. Example: requirements 10, 20, 50
            // and 25 points stop at index 1, so nextIndex is 2.
            for (int i = count - 1; i >= 0; i--)
            {
                if (curPoints >= cfgList[i].NeedPoints)
                {
                    nextIndex = i + 1;
                    break;
                }
            }

            // Leaves the bar unchanged when the pool is smaller than the config list.
            if (nextIndex >= pointsRewardItemList.Count) return;
            var nextItem = pointsRewardItemList[nextIndex];
            if (nextItem == null) return;
            
            var itemPos = (nextItem.transform as RectTransform).anchoredPosition;
            var totalWidth = 892;
            // Fill is points over the next requirement, scaled by that milestone's x position over
            // 892, both clamped to 0..1. Continuing the example, 25/50 gives 0.5 and an x of 446
            // gives 0.5, so the bar shows 0.25.
            float rate1 = (float)curPoints / cfgList[nextIndex].NeedPoints;
            rate1 = Mathf.Clamp01(rate1);
            float rate2 = itemPos.x / totalWidth;
            rate2 = Mathf.Clamp01(rate2);
            
            ui.pointsBar.value = rate1 * rate2;
        }

        private async ETTask CreatePointsRewardItems(int needCount)
        {
            for (var i = 0; i < needCount; i++)
            {
                UISevenDayPointsRewardItem item = await GameEntity.UICtrl.CreateElement<UISevenDayPointsRewardItem>(
                        this.ui.pointsContent.transform, 
                        "Assets/ResBundles/Prefabs/UI/SevenDay/UISevenDayPointsRewardItem.prefab",
                        null
                    );

                this.pointsRewardItemList.Add(item);
            }
        }

        private void InitBubble(Data_SevenDayPointsReward cfg)
        {
            // Fire-and-forget so the synchronous click callback can start the async bubble fill.
            InitBubbleAsync(cfg).Coroutine();
        }

        private async ETTask InitBubbleAsync(Data_SevenDayPointsReward cfg)
        {
            if (prefab == null || cfg == null)
                return;

            // The bubble is shown before any missing entries are cloned; entries are then filled
            // in index order and extras hidden.
            this.ui.bubbleNode.SetActive(true);

            var count = cfg.RewardId.Length;
            if (count > bubbleItemList.Count)
            {
                int itemCount = count - bubbleItemList.Count;
                await CreateBubbleItem(itemCount);
            }
            for (var i = 0; i < bubbleItemList.Count; i++)
            {
                if (i < count)
                {
                    // RewardId and RewardNum are read as parallel arrays by the same index.
                    bubbleItemList[i].InitView(BaseRewardItem.CreateByRewardId(cfg.RewardId[i], cfg.RewardNum[i]), true);
                    bubbleItemList[i].SetActivatedState(true);
                }
                else
                {
                    bubbleItemList[i].SetActivatedState(false);
                }
            }
        }

        private async ETTask CreateBubbleItem(int needCount)
        {
            // Clones copy the template's active state, so the template is switched on while
            // cloning and off again afterwards to stay hidden itself.
            prefab.SetActive(true);
            for (int i = 0; i < needCount; i++)
            {
                GameObject? inst = GameObject.Instantiate(prefab, this.ui.bubbleContent_ContentSizeFitter.transform);
                var item = new UIDungeonPropItem();
                await item.Awake(inst);
                this.bubbleItemList.Add(item);
            }
            prefab.SetActive(false);
        }

        public void OnHide()
        {
            // Called by the owning window as it hides.
            pointsRewardItemList.ForEach(x => x.OnHide());
        }
        
        [EventBinding(nameof(Event_SevenDay_OnGetPointsReward))]
        [EventBinding(nameof(Event_SevenDay_OnGetPoints))]
        private void OnUpdateItem(BaseEventArgs args)
        {
            // Both points events can change which milestone is next, so every milestone's state is
            // refreshed before the slider.
            foreach (var item in this.pointsRewardItemList)
            {
                item.UpdateState();
            }

            UpdatePointsSlider();
        }
    }
}
