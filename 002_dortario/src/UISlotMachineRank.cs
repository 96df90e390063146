/*
 * Shows the slot machine ranking: a list of rank rows, a countdown label and an embedded rank
 * reward panel. OnAwake wakes the embedded panel on its prefab object. Each show refreshes the
 * panel, fills rows from the sorted rank data and registers a timer that plays fishing animations
 * on random rows, and each hide removes that timer by key. The countdown label updates on show and
 * whenever the countdown event fires.
 */
using System.Collections.Generic;
using System.Linq;
using ET;
using EasyPoolKit;
using Dortario.Framework;
using Dortario.PB;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

    [UIWindowConfigBinding((int)UIWindowEnum.UISlotMachineRank)]
    public class UISlotMachineRank : UIWindow
    {
        [UIViewBinding]
        private uiUISlotMachineRank ui;
        private UISlotMachineFinishRankReward uiUISlotMachineFinishRankReward = new ();
        private List<UISlotMachineRankItem> itemList = new List<UISlotMachineRankItem>();
        private string UISlotMachineRankFishingTimerKey = "UISlotMachineRankFishingTimerKey";
        
        protected override async ETTask OnAwake()
        {
            uiUISlotMachineFinishRankReward.Awake(ui.uiUISlotMachineFinishRankReward).Coroutine();
            ui.btnColse.AddListener(ToCloseWindow);
        }

        protected override void OnDestroy()
        {
            uiUISlotMachineFinishRankReward.Destroy();
            itemList.ForEach(x => x.Destroy());
        }

        protected override async ETTask OnBeforeShow(object[] args)
        {
            InitView();
            AddFishTimer();
        }

        protected override async ETTask OnBeforeHide()
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(UISlotMachineRankFishingTimerKey);
        }

        #region 外部调用

        public void InitView()
        {
            // The panel's go button runs ToCloseWindow first and then opens the slot machine
            // window.
            uiUISlotMachineFinishRankReward.InitView(ToCloseWindow);
            CreateItem().Coroutine();
            OnRankCountDown();
        }

        

        #endregion

        #region 刷新

        private async ETTask CreateItem()
        {

            List<ActSlotMachineRankInfo> sortList = SlotMachinecfgHelper.RankSort();
            var count = sortList.Count;
            // Same grow-only pooling as the reward panel: rows are created only when ranks
            // outnumber them, and surplus rows are hidden.
            if (count > itemList.Count)
            {
                var createCount = count - itemList.Count;
                await CreateQuickBuyItems(createCount);
            }

            for (int i = 0; i < itemList.Count; i++)
            {
                var item = itemList[i];
                if (i < count)
                {
                    item.InitView(sortList[i]);
                    item.SetActivatedState(true);
                }
                else
                {
                    item.SetActivatedState(false);
                }
            }
        }


        #endregion

        private async ETTask CreateQuickBuyItems(int needCount)
        {
            for (int i = 0; i < needCount; i++)
            {
                var item = await GameEntity.UICtrl.CreateElement<UISlotMachineRankItem>(ui.content.transform,
                    "Assets/ResBundles/Prefabs/UI/SlotMachine/Rank/UISlotMachineRankItem.prefab");
                itemList.Add(item);
            }
        }

        private void AddFishTimer()
        {
            // Registers RandomPlayFish under a fixed key with 1.6 and -1 as timing arguments;
            // OnBeforeHide removes it by the same key.
            GameEntity.TimerCtrl.AddTimer(UISlotMachineRankFishingTimerKey, 1.6f, -1, RandomPlayFish);
        }

        /// <summary>
        /// Indices of rows whose fishing animation is running; each is removed by that animation's
        /// completion callback.
        /// </summary>
        private HashSet<int> isPlayingSet = new HashSet<int>();
        private void RandomPlayFish()
        {
            // 判断是否超出6个同时播放的情况
            if (isPlayingSet.Count >= Mathf.Min(6, itemList.Count))
            {
                return;
            }
            int index = Random.Range(0, itemList.Count);
            // Retries random picks until one lands on a row that is not playing.
            while (isPlayingSet.Contains(index))
            {
                index = Random.Range(0, itemList.Count);
            }

            isPlayingSet.Add(index);
            itemList[index].PlayFishingAnim(() =>
            {
                isPlayingSet.Remove(index);
            });
        }

        #region 事件

        [EventBinding("Event_OnSlotMachineRank_CountDown")]
        private void OnRankCountDown(BaseEventArgs args = null)
        {
            ui.duringTimeTxt.SetTextID("BattlePass_2",
                TimeFormatUtils.ToClockString(GameEntity.DataCtrl.SlotMachine.GetRankSecond(), true) ?? "");
        }
        #endregion
    }
