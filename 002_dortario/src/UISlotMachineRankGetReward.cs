/*
 * Shows the player's slot machine rank reward after the window is shown. GetReward reads the
 * player's rank, looks up its reward config and creates reward objects, then calls RewardGet on
 * each with false, sets the rank status and fires an event; any exception is logged and the rest
 * of that step is skipped. CreateItem then fills pooled prop rows from the same config. The
 * confirm button calls RewardGet again with true and each row's position before closing.
 */
using System.Collections.Generic;
using System.Linq;
using ET;
using EasyPoolKit;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

    /// <summary>
    /// 老虎机排行奖励
    /// </summary>
    [UIWindowConfigBinding((int)UIWindowEnum.UISlotMachineRankGetReward)]
    public class UISlotMachineRankGetReward:UIWindow
    {
        [UIViewBinding]
        private uiUISlotMachineRankGetReward ui;
        

        private List<PropRewardItem> itemList = new List<PropRewardItem>();
        /// <summary>
        /// Set by GetReward and read by CreateItem, so GetReward must run first, as InitView does.
        /// </summary>
        private Data_ActSlotMachineRankReward cfg;
        /// <summary>
        /// One entry per reward id, used twice: at show with false and on confirm with true and a
        /// target position.
        /// </summary>
        private BaseRewardItem[] items;
        protected override async ETTask OnAwake()
        {
            ui.btnSure.AddListener(OnClickSure);
        }

        protected override void OnDestroy()
        {
            itemList.ForEach(x=>x.Destroy());
            itemList = null;
            cfg = null;
            items = null;
        }

        protected override async ETTask OnAfterShow(object[] args)
        {
            InitView();
        }
        
        #region 初始化
        private void InitView()
        {
            GetReward();
            CreateItem().Coroutine();
        }


        #endregion

        

        private void GetReward()
        {
            // The status change and event happen only if the rank lookup, config lookup and reward
            // creation all succeed, since an exception jumps straight to the catch.
            try
            {
                int rank = SlotMachinecfgHelper.GetPlayerRanking();
                ui.rankTxt.SetTextID("rank_ranking",rank);
                cfg = SlotMachinecfgHelper.GetRankReward(rank);
                items = BaseRewardItem.CreateByRewardIds(cfg.RewardIds,cfg.RewardNums);
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].RewardGet(false, 1, default, default, false);
                }
                // 修改状态为已领取
                GameEntity.DataCtrl.SlotMachine.SetRankStatus(SlotMachineRankStatus.GetReward);
                GameEntity.EventCtrl.TriggerEvent("Event_OnSlotMachineRank_GetReward");
            }
            catch (System.Exception e)
            {
                Debug.LogError("打开老虎机排行榜领奖界面报错！"+e.Message);
                return;
            }
        }

        private async ETTask CreateItem()
        {
            int[] ids = cfg.RewardIds;
            double[] nums = cfg.RewardNums;
            var count = nums.Length;
            if (count > itemList.Count)
            {
                var createCount = count - itemList.Count;
                await CreateQuickBuyItems(createCount);
            }
            // Grow-only pooling: rows beyond the reward count are hidden, not destroyed.
            for (int i = 0; i < itemList.Count; i++)
            {
                var item = itemList[i];
                if (i < count)
                {
                    item.InitView(ids[i],nums[i]);
                    item.SetActivatedState(true);
                }
                else
                {
                    item.SetActivatedState(false);
                }
            }
        }

        private async ETTask CreateQuickBuyItems(int needCount)
        {
            for (int i = 0; i < needCount; i++)
            {
                var item = await GameEntity.UICtrl.CreateElement<PropRewardItem>(ui.content.transform,
                    "Assets/ResBundles/Prefabs/UI/SlotMachine/Rank/PropRewardItem.prefab");
                itemList.Add(item);
            }
        }

        #region 点击

        private void OnClickSure()
        {
            for (int i = 0; i < items.Length; i++)
            {
                // Pairs items[i] with itemList[i], relying on both being built from the same
                // reward ids in the same order.
                items[i].RewardGet(true,1,itemList[i].GetPos(), default, true);
            }
            this.ToCloseWindow();
        }


        #endregion
    }
