/*
 * Shows the player's best damage and stored level for the first dungeon, plus a horizontal row of
 * reward tiles. InitView writes the two texts and then starts UpdateReward without awaiting it.
 * UpdateReward uses the last received reward if one exists, and otherwise reward pool 1. It
 * creates tiles through CreateElement only when itemList is too short, then fills or hides the
 * pooled tiles. itemList is owned here and its tiles are destroyed in OnDestroy.
 */
using System.Collections.Generic;
using Dortario.Framework;

namespace ET
{
    //【通天塔】
    public class UIDungeonItem_1 : UIElement
    {
        [UIViewBinding]
        private uiUIDungeonItem_1 ui;

        private List<UIDungeonPropItem> itemList = new List<UIDungeonPropItem>();
        
        protected override async ETTask OnAwake()
        {

        }

        protected override void OnDestroy()
        {
            // Tiles were created through UICtrl under this element's content node, so they are
            // destroyed together with it.
            itemList.ForEach(item => item.Destroy());
            itemList = null;
        }

        public void InitView()
        {
            ui.maxScoreTxt.SetTextID("Dungeon_9", UnitUtils.ConvertCurrencyFormat(GameEntity.DataCtrl.Dungeon.GetDungeon1MaxDamage()));
            ui.maxBoxCount.SetText(UnitUtils.ConvertCurrencyFormat(GameEntity.DataCtrl.Dungeon.GetDungeon1Lv()));
            // Coroutine runs the task fire-and-forget, so InitView returns before any missing
            // tiles exist; their content appears once the awaited creations finish.
            UpdateReward().Coroutine();
        }

        private async ETTask UpdateReward()
        {
            BaseRewardItem[] items = null;
            if (GameEntity.DataCtrl.Dungeon.IsExistDungeon1LastReceiveReward())
            {
                items = GameEntity.DataCtrl.Dungeon.GetDungeon1LastReceiveReward();
            }
            else
            {
                var rewardPool = DungeonCfgHelper.GetDungeon1RewardPoolCfg(1);
                items = BaseRewardItem.CreateByRewardIds(rewardPool.RewardIDs, rewardPool.RewardNums);
            }
            // For example, 5 rewards and 3 pooled tiles create 2 more; 2 rewards and 3 tiles give
            // -1, so nothing is created and the third tile is hidden below.
            var createCount = items.Length - itemList.Count;
            if (createCount > 0)
            {
                await CreateElement(createCount);
            }

            for (int i = 0; i < itemList.Count; i++)
            {
                if (i < items.Length)
                {
                    itemList[i].InitView(items[i], true);
                    itemList[i].SetActivatedState(true);
                }
                else
                {
                    itemList[i].SetActivatedState(false);
                }
            }
        }

        private async ETTask CreateElement(int createCount)
        {
            for (int i = 0; i < createCount; i++)
            {
                // Each creation is awaited in turn, so tiles join itemList, and the layout, in
                // reward order.
                var item = await GameEntity.UICtrl.CreateElement<UIDungeonPropItem>(ui.content_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonPropItem.prefab");
                itemList.Add(item);
            }
        }
    }
}
