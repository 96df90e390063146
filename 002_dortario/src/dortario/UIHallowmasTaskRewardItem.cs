/*
 * Shows one reward cell in a task row, either a reward item or the pass exp reward. A null
 * rewardItem marks exp mode, and a tap shows the item's own detail or, in exp mode, a common
 * bubble with the exp name and description.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

namespace Dortario
{
    public class UIHallowmasTaskRewardItem : UIElement
    {
        [UIViewBinding]
        private uiUIHallowmasTaskRewardItem ui;

        /// <summary>
        /// Null in exp mode or after InitView(null). OnClickBtn branches on it.
        /// </summary>
        private BaseRewardItem rewardItem;

        protected override async ETTask OnAwake()
        {
            ui.Btn.AddListener(OnClickBtn);
        }

        protected override void OnDestroy()
        {
        }

        public void InitView(BaseRewardItem rewardItem)
        {
            this.rewardItem = rewardItem;
            // A null item keeps the old icon and count on screen, but the next tap shows the exp
            // bubble.
            if (rewardItem == null)
            {
                return;
            }
            ui.Icon.SetSpritePath(rewardItem.IconPath);
            
            ui.Count.SetCurrencyCountText(rewardItem.AwardPropCount);
        }

        public void InitViewByExp(int expNum)
        {
            // Clearing the item makes OnClickBtn show the exp bubble for this cell.
            this.rewardItem = null;
            ui.Icon.SetSpritePath(HallowmasCfgHelper.Const.PassExpIcon);
            ui.Count.SetCurrencyCountText(expNum);
        }
        
        public void OnClickBtn()
        {
            if (this.rewardItem != null)
            {
                this.rewardItem.OnClick(ui.transform);
            }
            else
            {
                GameEntity.TipCtrl.ShowCommonPropBubbleWindow(HallowmasCfgHelper.Const.PassExpName,
                    HallowmasCfgHelper.Const.PassExpDesc, ui.transform);
            }
        }
    }
}
