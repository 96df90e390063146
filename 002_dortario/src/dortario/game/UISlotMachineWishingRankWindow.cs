/*
 * Wishing rank window. On awake it wires the close and jump buttons, then builds the four reward
 * tiers and six player rows, awaiting each element load in turn. Reward tiers come from the
 * configs for the current terrain. Player rows come from SlotMachinecfgHelper.RankDisorder and are
 * refreshed in place when the rank-change event arrives. A countdown event rewrites the
 * remaining-time text.
 */
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using System.Collections.Generic;
using UnityEngine;
namespace Dortario.Game
{
    [UIWindowConfigBinding((int)UIWindowEnum.UISlotMachineWishingRankWindow)]
    public class UISlotMachineWishingRankWindow : UIWindow
    {
        [UIViewBinding]
        private uiUISlotMachineWishingRankWindow ui;
        
        /// <summary>
        /// One inner list per rank tier, in tier order, each holding that tier's prop items.
        /// </summary>
        private readonly List<List<UISlotMPropItem>> rankRewardItemList = new List<List<UISlotMPropItem>>();
        
        /// <summary>
        /// Player rows in display order; row i always shows entry i of the latest RankDisorder
        /// list.
        /// </summary>
        private readonly List<UISlotMachineWishingRankItem> playerItemList = new List<UISlotMachineWishingRankItem>();

        protected override async ETTask OnAwake()
        {
            ui.CloseButton.AddListener(ToCloseWindow);
            // The jump button opens the slot machine window.
            ui.JumpButton.AddListener(GameEntity.SlotMachine.OpenWindow);
            // Awaited one after the other, so all reward items exist before any player row is
            // created.
            await InitRankRewardItem();
            await InitRankPlayerItem();
        }

        protected override void OnDestroy()
        {
            rankRewardItemList.ForEach(it => it.ForEach(item => item.Destroy()));
            rankRewardItemList.Clear();
            playerItemList.ForEach(e => e.Destroy());
            playerItemList.Clear();
        }

        /// <summary>
        /// 生成排行榜奖励
        /// </summary>
        private async ETTask InitRankRewardItem()
        {
            // At least four configs are needed; with fewer, only an error is logged and no tier is
            // filled. Configs beyond the fourth are ignored.
            List<Data_ActSlotMachineRankReward> configList = SlotMachinecfgHelper.GetRankRewardsByTerrainId(GameEntity.Terrain.CurrentTerrainId);
            if (configList.Count < 4)
            {
                Debug.LogError($"老虎机排行奖励配置数量不足！检查配置表【Y运营沙盘抽奖排行榜表-Data_ActSlotMachineRankReward】");
                return;
            }

            for (int i = 0; i < 4; i++)
            {
                // Tier index selects its container; index 3 falls to the default arm and uses the
                // fourth container.
                var targetContentTransform = i switch
                {
                    0 => ui.RewardContent1.transform,
                    1 => ui.RewardContent2.transform,
                    2 => ui.RewardContent3.transform,
                    _ => ui.RewardContent4.transform
                };
                
                var propItemList = new List<UISlotMPropItem>();
                // RewardIds and RewardNums are paired by index, and the loop runs over the length
                // of RewardIds.
                for (int j = 0; j < configList[i].RewardIds.Length; j++)
                {
                    // Each item is awaited before the next one, so the items appear in config
                    // order within the tier.
                    var item = await GameEntity.UICtrl.CreateElement<UISlotMPropItem>(targetContentTransform, "Assets/ResBundles/Prefabs/UI/SlotMachine/Rank/UISlotMPropItem.prefab");
                    item.InitView(BaseRewardItem.CreateByRewardId(configList[i].RewardIds[j],configList[i].RewardNums[j]));
                    propItemList.Add(item);
                }
                rankRewardItemList.Add(propItemList);
            }
        }

        /// <summary>
        /// 生成排行榜人员列表
        /// </summary>
        private async ETTask InitRankPlayerItem()
        {
            List<ActSlotMachineRankInfo> rankInfoList = SlotMachinecfgHelper.RankDisorder();
            // Exactly six rows are built from the first six entries of the list.
            for (int i = 0; i < 6; i++)
            {
                var item  = await GameEntity.UICtrl.CreateElement<UISlotMachineWishingRankItem>(ui.Container.transform, "Assets/ResBundles/Prefabs/UI/SlotMachine/Act9/UISlotMachineWishingRankItem.prefab");
                item.InitView(rankInfoList[i]);
                playerItemList.Add(item);
            }
        }

        [EventBinding("Event_OnSlotMachineRank_CountDown")]
        private void OnRankCountDown(BaseEventArgs args)
        {
            // The remaining rank seconds are formatted as a clock string, and a null result
            // becomes an empty string, inside the BattlePass_2 text.
            ui.CountDown.SetTextID("BattlePass_2", TimeFormatUtils.ToClockString(GameEntity.DataCtrl.SlotMachine.GetRankSecond())??"");
        }

        [EventBinding("Event_OnSlotMachineRank_Change")]
        private void OnRankChange(BaseEventArgs baseEventArgs)
        {
            // Only an EventArgsOne<int> argument triggers a refresh; its value is not read.
            if (baseEventArgs is not EventArgsOne<int>)
            {
                return;
            }

            // The list is fetched again and the existing rows are updated by index rather than
            // recreated.
            List<ActSlotMachineRankInfo> rankInfoList = SlotMachinecfgHelper.RankDisorder();
            for (int i = 0; i < playerItemList.Count; i++)
            {
                playerItemList[i].RefreshView(rankInfoList[i]);
            }
        }
    }
}
