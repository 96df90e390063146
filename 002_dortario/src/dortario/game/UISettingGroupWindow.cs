/*
 * Settings hub window with account, mail and settings buttons, each with a red dot. Dot state
 * comes from the mail controller and PlayerCtrl, and is recomputed on every show and whenever the
 * email, account or settings state event fires. The account and settings buttons mark PlayerData
 * as visited and fire their state event, which reruns the dot refresh here. The mail button waits
 * for a remote fetch before it opens its window.
 */
using ET;
using Dortario.Game;
using Dortario.PB;
namespace Dortario.Game
{
    using System;
    using OPS.Obfuscator.Attribute;
    using UnityEngine;
    using UnityEngine.UI;
    
    [UIWindowConfigBinding((int)UIWindowEnum.UISettingGroupWindow)]
    public class UISettingGroupWindow : UIWindow
    {
        // 绑定的view代码类
        [UIViewBinding]
        private uiUISettingGroupWindow ui;
        /// <summary>
        /// Shorthand for the player controller, read afresh on each access.
        /// </summary>
        PlayerCtrl playerCtrl => GameEntity.Player;
        
        protected override async ETTask OnAwake()
        {
            ui.btn_account.onClick.AddListener(OnClickAccount);
            ui.btn_mail.onClick.AddListener(OnClickMail);
            ui.btn_setting.onClick.AddListener(OnClickSetting);
        }


        protected override void OnDestroy()
        {
        }

        protected override ETTask OnBeforeShow(params object[] args)
        {
            RefreshRed();
            return base.OnBeforeShow(args);
        }
        
        void RefreshRed()
        {
            ui.mailRed.SetActive(GameEntity.Email.IsNeedShowRed);
            ui.AccountRedDot.SetActive(!playerCtrl.HasFinishedAccountBinding);
            ui.SettingRedDot.SetActive(!playerCtrl.HasFinishedSettingBinding);
        }
        
        private void OnClickAccount()
        {
            // Without a server login no account window opens, yet the visited flag and the event
            // below still run.
            if(GameEntity.Login.ServerLogin) {
                GameEntity.UICtrl.OpenWindow<UIAccountWindow>();
            }
            GameEntity.DataCtrl.PlayerData.HasOpenAccountWindow = true;
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_OnAccountStateChange);
        }

        private void OnClickMail()
        {
            // Fire-and-forget: the click returns at once, and the email window opens only after
            // TryFetchRemoteData completes.
            OpenMail().Coroutine();

            async ETTask OpenMail()
            {
                await GameEntity.Email.TryFetchRemoteData();
                GameEntity.UICtrl.OpenWindow<UIEmailWindow>();
            }
        }

        private void OnClickSetting()
        {
            GameEntity.UICtrl.OpenWindow<UISettingWindow>();
            GameEntity.DataCtrl.PlayerData.HasOpenSettingWindow = true;
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_OnSettingStateChange);
        }
        
        [EventBinding(GameEventDefines.Event_OnEmailStateChange)]
        [EventBinding(GameEventDefines.Event_OnAccountStateChange)]
        [EventBinding(GameEventDefines.Event_OnSettingStateChange)]
        void OnEmailStateChange(BaseEventArgs args)
        {
            ui.mailRed.SetActive(GameEntity.Email.IsNeedShowRed);
            ui.AccountRedDot.SetActive(!playerCtrl.HasFinishedAccountBinding);
            ui.SettingRedDot.SetActive(!playerCtrl.HasFinishedSettingBinding);
        }
    }
}
