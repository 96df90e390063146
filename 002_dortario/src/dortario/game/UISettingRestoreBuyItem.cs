/*
 * Restore-purchase button in settings that accepts one click per showing. UISettingWindow calls
 * BeforeShow on each show to clear m_hadClickBtnRestore and restore the button's look. A click
 * sets the flag, greys the button and ignores further clicks until the next BeforeShow.
 */
using ET;
using Dortario.Game;
using Dortario.PB;
namespace Dortario.Game
{
    using UnityEngine;
    
    public class UISettingRestoreBuyItem : UIElement
    {
        [UIViewBinding]
        private uiUISettingRestoreBuyItem ui;
        private bool m_hadClickBtnRestore;
        
        protected override async ETTask OnAwake()
        {
            ui.btnRestoreBuy.onClick.AddListener(BtnRestoreBuy);
        }

        protected override void OnDestroy()
        {
        }

        public void BeforeShow()
        {
            m_hadClickBtnRestore = false;
            UpdateRestoreBuyBtnState();
        }
        
        private void UpdateRestoreBuyBtnState()
        {
            if (m_hadClickBtnRestore)
            {
                UIHelper.SetBtnAndText2DOutlineGray(ui.btnRestoreBuy, ui.txtRestoreBuy.GetComponent<Text2DOutline>());
            }
            else
            {
                UIHelper.ResetBtnAndText2DOutline(ui.btnRestoreBuy, ui.txtRestoreBuy.GetComponent<Text2DOutline>());
            }
        }

        private void BtnRestoreBuy()
        {
            if (m_hadClickBtnRestore)
                return;
            m_hadClickBtnRestore = true;
            UpdateRestoreBuyBtnState();
            //如果服务端没有记录到用户的恢复购买记录 loginData.store.restore == null, 那么
            if (!GameEntity.DataCtrl.StoreData.HasRestoredPurchase()) {
                GameEntity.IAPCtrl.RestorePurchase();
            }
            GameEntity.ThirdChannelPay.ReplenishOrders(true);
        }
        
    }
}
