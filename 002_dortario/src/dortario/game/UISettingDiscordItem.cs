/*
 * Discord entry in settings. A click opens the configured Discord link, and while PlayerData has
 * no Discord bind recorded, it also schedules a diamond reward through a timer. OnAwake shows the
 * bubble tip only while that flag is false, and the timer callback sets it, so later clicks only
 * open the link.
 */
using ET;
using Dortario.Game;
using Dortario.PB;
namespace Dortario.Game
{
    using UnityEngine;
    
    public class UISettingDiscordItem:UIElement
    {
        [UIViewBinding]
        private uiUISettingDiscordItem ui;
        const string UISettingDiscordOpenBindingURL = "UISettingDiscordOpenBindingURL";
        
        protected override async ETTask OnAwake()
        {
            ui.GoDiscordBtn.onClick.AddListener(OpenUrl);
            ui.DiscordBubbleTip.SetActive(!GameEntity.DataCtrl.PlayerData.HasBindedDiscord);
        }

        protected override void OnDestroy()
        {
        }
        
        private void OpenUrl()
        {
            Application.OpenURL(NormalCfgHelper.Data.DiscordUrlPath);
            
            if(GameEntity.DataCtrl.PlayerData.HasBindedDiscord) 
                return;
            
            // The reward is granted in this timer callback, not at click time. Firing
            // Event_OnSettingStateChange lets listeners such as the group window refresh their red
            // dots.
            GameEntity.TimerCtrl.AddTimer(UISettingDiscordOpenBindingURL, 1f, 1, () =>
            {
                GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(win =>
                {
                    win.InitView(BaseRewardItem.CreateByRewardId(2, 10));
                });
                GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, 10);
                //领取了绑定3方奖励以后
                GameEntity.DataCtrl.PlayerData.HasBindedDiscord = true;
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_OnSettingStateChange);
                ui.DiscordBubbleTip.SetActive(false);
            });
        }
    }
}
