/*
 * Lets the player pick a level of the second dungeon and previews that level's rewards. InitView
 * stores a callback and starts at the next level: the stored level plus one, capped at the
 * configured maximum. The left and right buttons step curLv within 1 to that next level, invoke
 * the callback, then refresh the level text, button tints and reward row. The reward row reuses
 * pooled tiles in the same way as the first dungeon view, creating more only when short and hiding
 * the extras.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

namespace ET
{
    //无尽深渊
    public class UIDungeonItem_2 : UIElement
    {
        [UIViewBinding]
        private uiUIDungeonItem_2 ui;

        private int curLv;

        /// <summary>
        /// Translucent white marks a button that cannot move further; a button that can move is
        /// tinted plain white.
        /// </summary>
        private Color btnColor = new Color(1, 1, 1, 0.35f);
        private System.Action callback;
        public int CurLv => curLv;

        private List<UIDungeonPropItem> itemList = new List<UIDungeonPropItem>();
        
        protected override async ETTask OnAwake()
        {
            ui.btnLeft.AddListener(OnClickLeftBtn);
            ui.btnRight.AddListener(OnClickRightBtn);
        }

        protected override void OnDestroy()
        {
            itemList.ForEach(item => item.Destroy());
            itemList = null;
        }

        public void InitView(System.Action callback)
        {
            this.callback = callback;
            curLv = GetNextLv();
            UpdateInfo();
        }

        private void UpdateInfo()
        {
            UpdateLevelTxt();
            UpdateBtnState();
            UpdateReward().Coroutine();
        }

        private void UpdateLevelTxt()
        {
            ui.levelTxt.SetText(curLv.ToString());
        }

        private void UpdateBtnState()
        {
            ui.btnLeft.image.SetColor(curLv == 1 ? btnColor : Color.white);
            // The right button dims at GetNextLv because that is the highest level the player may
            // select.
            ui.btnRight.image.SetColor(curLv == GetNextLv() ? btnColor : Color.white);
        }


        private async ETTask UpdateReward()
        {
            var ( rewardId, rewardNum) = DungeonCfgHelper.GetDungeon2RewardByLv(curLv);
            BaseRewardItem[] items = BaseRewardItem.CreateByRewardIds(rewardId, rewardNum);
            // A level with fewer rewards than the pool leaves the surplus tiles hidden; a level
            // with more awaits new tiles first.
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
                var item = await GameEntity.UICtrl.CreateElement<UIDungeonPropItem>(ui.content_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonPropItem.prefab");
                itemList.Add(item);
            }
        }

        private int GetNextLv()
        {
            // For example, stored level 7 with a maximum of 10 gives 8; stored level 10 gives 11,
            // which is capped to 10.
            var dungeonLv = GameEntity.DataCtrl.Dungeon.GetDungeon2Lv() + 1;
            var maxLv = DungeonCfgHelper.GetDungeon2MaxLv();
            return dungeonLv <= maxLv ? dungeonLv : maxLv;
        }

        public int GetSelectLv()
        {
            return curLv;
        }

        private void OnClickLeftBtn()
        {
            // At level 1 the clamp keeps curLv at 1, but the callback and refresh still run.
            curLv--;
            curLv = Mathf.Max(1, curLv);
            // The callback runs before UpdateInfo, so a listener reading CurLv or GetSelectLv sees
            // the new level while the rewards still show the old level.
            callback?.Invoke();
            UpdateInfo();
        }

        private void OnClickRightBtn()
        {
            curLv++;
            // GetNextLv is read again here, so a stored level that changed since InitView moves
            // the upper bound.
            curLv = Mathf.Min(GetNextLv(), curLv);
            callback?.Invoke();
            UpdateInfo();
        }

    }
}
