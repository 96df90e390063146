/*
 * Skip button for a battle. SetData stores the battle type and whether the weekly card
 * subscription is active, and greys the button and its text outline when it is not. A click skips
 * the battle only for subscribers and otherwise shows tip Tips_46.
 */
using ET;
using Dortario.Framework;
using Dortario.Game.Battle;
using UnityEngine;

    public class UIBattleBtnSkipItem : UIElement
    {
        [UIViewBinding]
        private uiUIBattleBtnSkipItem ui;

        private BattleType battleType;
        private bool m_isSubscription;
        protected override async ETTask OnAwake()
        {
            ui.btnSkip.AddListener(OnClickSkip);
        }

        protected override void OnDestroy()
        {

        }
        public void SetData(BattleType battleType)
        {
            this.battleType = battleType;
            // Read once here; the click handler uses this cached value, so a change after SetData
            // is not seen until SetData runs again.
            m_isSubscription = GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard;
            var outline = ui.txtSkip.GetComponent<Text2DOutline>();
            if (m_isSubscription)
            {
                UIHelper.ResetBtnAndText2DOutline(ui.btnSkip, outline);
            }
            else
            {
                UIHelper.SetBtnAndText2DOutlineGray(ui.btnSkip, outline);
            }
        }

        private void OnClickSkip()
        {
            if (m_isSubscription)
            {
                GameEntity.Battle.SkipBattle(battleType);
            }
            else
            {
                GameEntity.TipCtrl.Tip("Tips_46");
            }
        }
    }
