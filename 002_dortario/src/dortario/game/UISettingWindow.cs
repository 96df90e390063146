/*
 * Main settings window that owns seven sub-items, wires each to its part of the view in OnAwake
 * and destroys all seven in OnDestroy. It also shows version and UID text, copies the UID, opens
 * the redeem-code window, and collects a binary test code from two buttons. Each show clears that
 * code, resets the restore-purchase item and resizes the panel for the redeem button; each hide
 * closes the language list. Version text is rebuilt on language change, and the layout on
 * redeem-code status or switch events.
 */
using ET;
using Dortario.Game;
using Dortario.PB;
namespace Dortario.Game
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using System;
    using System.Text;
    using UnityEngine.UI;
    using Text = UnityEngine.UI.Text;

    [UIWindowConfigBinding((int)UIWindowEnum.UISettingWindow)]
    public class UISettingWindow : UIWindow
    {
        [UIViewBinding]
        private uiUISettingWindow ui;
        
        private UISettingMusicItem uiUISettingMusicItem = new UISettingMusicItem();
        private UISettingAudioItem uiUISettingAudioItem = new UISettingAudioItem();
        private UISettingLanguageItem uiUISettingLanguageItem = new UISettingLanguageItem();
        private UISettingHelpAndFeedBackItem uiUISettingHelpAndFeedBackItem = new UISettingHelpAndFeedBackItem();
        private UISettingDiscordItem uiUISettingDiscordItem = new UISettingDiscordItem();
        private UISettingRestoreBuyItem uiUISettingRestoreBuyItem = new UISettingRestoreBuyItem();
        private UISettingContactUs uiUISettingContactUs = new UISettingContactUs();

        protected override async ETTask OnAwake()
        {
            // Each sub-item's Awake is started with Coroutine and not awaited, so OnAwake carries
            // on before any item finishes.
            uiUISettingMusicItem.Awake(ui.uiUISettingMusicItem).Coroutine();
            uiUISettingAudioItem.Awake(ui.uiUISettingAudioItem).Coroutine();
            uiUISettingLanguageItem.Awake(ui.uiUISettingLanguageItem).Coroutine();
            uiUISettingHelpAndFeedBackItem.Awake(ui.uiUISettingHelpAndFeedBackItem).Coroutine();
            ui.CloseBtn.onClick.AddListener(()=>ToCloseWindow());
            ui.btn_copyUID.onClick.AddListener(OnClickCopyUID);
            RefreshVersionInfo().Coroutine();
            // Shows the current test code as 8 binary digits; for example, 5 becomes 00000101.
            ui.TestCode.SetText(Convert.ToString(GameEntity.GameTest.TestCode,2).PadLeft(8,'0'));
            ui.BtnTestCodeInput0.onClick.AddListener(BtnTestMode_Input0);
            ui.BtnTestCodeInput1.onClick.AddListener(BtnTestMode_Input1);
            uiUISettingDiscordItem.Awake(ui.uiUISettingDiscordItem).Coroutine();
            uiUISettingRestoreBuyItem.Awake(ui.uiUISettingRestoreBuyItem).Coroutine();
            ui.BtnCDK.onClick.AddListener(() =>
            {
                GameEntity.UICtrl.OpenWindow<UICDKWindow>();
            });
            uiUISettingContactUs.Awake(ui.uiUISettingContactUs).Coroutine();
        }
        
        bool IsCDKSysUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.RedeemCode);

        protected override void OnDestroy()
        {
            this.uiUISettingMusicItem.Destroy();
            this.uiUISettingAudioItem.Destroy();
            this.uiUISettingLanguageItem.Destroy();
            this.uiUISettingHelpAndFeedBackItem.Destroy();
            this.uiUISettingDiscordItem.Destroy();
            this.uiUISettingRestoreBuyItem.Destroy();
            this.uiUISettingContactUs.Destroy();
        }

        protected override async ETTask OnBeforeShow(params object[] args)
        {
            // Entry restarts from empty on every show, so digits typed during an earlier showing
            // are dropped.
            sb.Clear();
            this.uiUISettingRestoreBuyItem.BeforeShow();
            RefreshLayout4CDKBtn();
        }
        
        protected override async ETTask OnAfterHide()
        {
            //其他界面点击了 关闭列表
            uiUISettingLanguageItem.HideLanguageList();
        }

        private async ETTask RefreshVersionInfo()
        {
            // The text is set only after the local resource versions load. The label and UID
            // caption come from localized ids, giving text shaped like label, version name, -r
            // source version, -r resource version.
            var (localResVersion,srcVersion) = await ResVersionHelper.LoadLocalResVersion();
            ui.Version.text = $"{GameEntity.LanguageCtrl.GetById("UISetting_22")}{GameEntity.NativeCtrl.GetVersionName()}" +
                              $"-r{srcVersion}" +
                              $"-r{localResVersion}";
            string txt_uid = GameEntity.LanguageCtrl.GetById("UISetting_30");
            ui.txt_uid.text = $"{txt_uid}:{GameEntity.Account.AccountInfo.Uid}";
        }
        
        [EventBinding(GameEventDefines.Event_Change_Language)]
        void OnLanguageChange(BaseEventArgs args)
        {
            RefreshVersionInfo().Coroutine();
        }
        
        //复制玩家uid
        private void OnClickCopyUID()
        {
            GUIUtility.systemCopyBuffer = GameEntity.Account.AccountInfo.Uid.ToString();
            GameEntity.TipCtrl.Tip("Tips_10");
        }

        /// <summary>
        /// Static, so a partial entry is shared by every instance of this window; OnBeforeShow
        /// clears it.
        /// </summary>
        private static StringBuilder sb = new StringBuilder();
        
        private void BtnTestMode_Input0()
        {
            // Capped at 8 digits so the binary string always fits a byte. Each tap sends the value
            // so far: taps 1, 0, 1 send 1, then 2, then 5, and eight 1s send 255.
            if (sb.Length < 8)
            {
                sb.Append('0');
                GameEntity.GameTest.TryOpenTestMode(Convert.ToByte(sb.ToString(), 2));
            }
        }
        private void BtnTestMode_Input1()
        {
            if (sb.Length < 8)
            {
                sb.Append('1');
                GameEntity.GameTest.TryOpenTestMode(Convert.ToByte(sb.ToString(), 2));
            }
        }

        /// <summary>
        /// The background is 120 units taller when the redeem-code button is shown.
        /// </summary>
        const float HeightWithCDKBtn = 1480;
        const float HeightWithoutCDKBtn = 1360;
        private void RefreshLayout4CDKBtn()
        {
            var isShowCDKBtn = GameEntity.RedeemCode.GetCanShowCDK();
            ui.BtnCDK.SetActive(isShowCDKBtn);
            var rectTrans = ui.BgImg.GetComponent<RectTransform>();
            // sizeDelta is a struct, so only its height is changed on a copy, and the whole value
            // is written back with the width unchanged.
            var sizeDelta = rectTrans.sizeDelta;
            sizeDelta.y = isShowCDKBtn ? HeightWithCDKBtn :HeightWithoutCDKBtn;
            rectTrans.sizeDelta = sizeDelta;
        }
        
        [SystemStatusEventBinding(SystemIDEnum.RedeemCode)]
        [EventBinding(GameEventDefines.Event_RedeemSwitchChange)]
        void OnSystemUnlock(BaseEventArgs args)
        {
            RefreshLayout4CDKBtn();
        }
    }
}
