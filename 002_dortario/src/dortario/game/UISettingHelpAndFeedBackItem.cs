/*
 * Help-and-feedback entry in settings that opens a fixed Facebook page. While PlayerData has no
 * Facebook bind recorded, a click also schedules a timer whose callback shows a reward window,
 * adds 10 diamonds, sets the bind flag, fires Event_OnSettingStateChange and hides the bubble tip.
 * OnAwake shows the bubble tip only while the flag is still false.
 */
using ET;
using Dortario.Game;
using Dortario.PB;
namespace Dortario.Game
{
    using OPS.Obfuscator.Attribute;
    using UnityEngine;
    using UnityEngine.UI;
    
    public class UISettingHelpAndFeedBackItem : UIElement
    {
        [UIViewBinding] private uiUISettingHelpAndFeedBackItem ui;
        private const string UISettingFacebookOpenBindingURL = "UISettingFacebookOpenBindingURL";
        private const string FacebookUrl = "https://www.facebook.com/profile.php?id=00000000000000";

        protected override async ETTask OnAwake()
        {
            ui.GoToHelperAndFeedBackBtn.onClick.AddListener(OnGoToHelpAndFeedBackBtnClick);
            ui.FacebookBubbleTip.SetActive(!GameEntity.DataCtrl.PlayerData.HasBindedFacebook);
        }

        protected override void OnDestroy()
        {
        }

        private void OnGoToHelpAndFeedBackBtnClick()
        {
            Application.OpenURL(FacebookUrl);
            // Once the flag is set, further clicks only open the page and grant nothing.
            if(GameEntity.DataCtrl.PlayerData.HasBindedFacebook) 
                return;
            GameEntity.TimerCtrl.AddTimer(UISettingFacebookOpenBindingURL, 1f, 1, () =>
            {
                GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(win =>
                {
                    win.InitView(BaseRewardItem.CreateByRewardId(2, 10));
                });
                GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, 10);
                //领取了绑定3方奖励以后
                GameEntity.DataCtrl.PlayerData.HasBindedFacebook = true;
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_OnSettingStateChange);
                ui.FacebookBubbleTip.SetActive(false);
            });
        }
    }
}
