/*
 * Draws one reward slot, with an icon and a count, either for a BaseRewardItem or for pass
 * experience. InitView stores the reward, and InitViewByExp clears it. When the slot is clicked,
 * the stored reward's own OnClick runs. With no stored reward, the click shows a bubble with the
 * pass-experience name and description.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
    public class UIEasterTaskItemReward : UIElement
    {
        [UIViewBinding]
        private uiUIEasterTaskItemReward ui;
        
        /// <summary>
        /// Null means the click shows the experience tip.
        /// </summary>
        private BaseRewardItem rewardItem;
        
        protected override async ETTask OnAwake()
        {
            this.ui.Btn.AddListener(OnClickBtn);
        }

        protected override void OnDestroy()
        {
        }

        public void InitView(BaseRewardItem rewardItem)
        {
            this.rewardItem = rewardItem;
            // A null reward leaves the icon and count as they were, but the field is still
            // cleared, so a click then shows the experience tip.
            if (rewardItem == null)
            {
                return;
            }
            this.ui.Icon.SetSpritePath(rewardItem.IconPath);
            this.ui.Count.SetCurrencyCountText(rewardItem.AwardPropCount);
        }

        /// <summary>
        /// Clears rewardItem, so a slot last used by InitView shows the experience tip on click.
        /// </summary>
        public void InitViewByExp(int expNum)
        {
            this.rewardItem = null;
            this.ui.Icon.SetSpritePath(EasterConfigHelper.Const.PassExpIcon);
            this.ui.Count.SetCurrencyCountText(expNum);
        }
            
        private void OnClickBtn()
        {
            if (this.rewardItem != null)
            {
                this.rewardItem.OnClick(this.ui.transform);
                return;
            }
            GameEntity.TipCtrl.ShowCommonPropBubbleWindow(EasterConfigHelper.Const.PassExpName, EasterConfigHelper.Const.PassExpDesc, this.ui.transform);
        }
    }

    public class uiUIEasterTaskItemReward : MonoBehaviour {

        public ButtonPress Btn;
        public Image Icon;
        public MyText Count;

        /// <summary>
        /// Finds the slot's button, icon and count text by path under the slot root.
        /// </summary>
        private void Awake() {
            Btn = transform.Find("Btn").GetComponent<ButtonPress>();
            Icon = transform.Find("Btn/Icon").GetComponent<Image>();
            Count = transform.Find("Btn/Count").GetComponent<MyText>();
        }
    }
