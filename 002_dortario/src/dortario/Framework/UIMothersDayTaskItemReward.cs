using ET;
using UnityEngine;

namespace Dortario.Framework
{
    public class UIMothersDayTaskItemReward : UIElement
    {
        [UIViewBinding] private uiUIMothersDayTaskItemReward ui;
        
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
            // A null reward is still stored, which puts a later click into exp mode, but the icon
            // and count keep whatever they showed before.
            if (rewardItem == null)
            {
                return;
            }

            ui.Icon.SetSpritePath(rewardItem.IconPath);
            ui.Count.SetCurrencyCountText(rewardItem.AwardPropCount);
        }

        public void InitViewByExp(int expNum)
        {
            rewardItem = null;
            ui.Icon.SetSpritePath(MothersDayConfigHelper.Const.PassExpIcon);
            ui.Count.SetCurrencyCountText(expNum);
        }

        private void OnClickBtn()
        {
            if (rewardItem != null)
            {
                // Item rewards handle their own click, anchored at this element's transform.
                rewardItem.OnClick(ui.transform);
            }
            else
            {
                GameEntity.TipCtrl.ShowCommonPropBubbleWindow(
                    MothersDayConfigHelper.Const.PassExpName,
                    MothersDayConfigHelper.Const.PassExpDesc,
                    ui.transform
                );
            }
        }
    }
}
