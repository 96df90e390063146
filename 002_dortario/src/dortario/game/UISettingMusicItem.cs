/*
 * Shows and flips the background-music mute switch. OnAwake hooks the toggle and draws the current
 * state; each change flips AudioCtrl's BGM mute flag, then redraws the knob and colour from it.
 */
using ET;
using Dortario.Game;
using Dortario.PB;
namespace Dortario.Game
{
    using UnityEngine;
    
    public class UISettingMusicItem : UIElement
    {
        [UIViewBinding]
        private uiUISettingMusicItem ui;
        /// <summary>
        /// The knob sits 29 units right while music plays and 29 units left when muted.
        /// </summary>
        private Vector2 openPos = new Vector2(29f, 0);
        private Vector2 closePos = new Vector2(-29f, 0);
        private Color openColoe = new Color(0.09019608f, 0.68235296f, 0.09019608f);
        private Color closeColoe = new Color(0.67058825f, 0.61960787f, 0.57254905f);

        protected override async ETTask OnAwake()
        {
            ui.SettingToggle_Toggle.onValueChanged.AddListener(OnSettingToggleValueChange);
            UpdateToggleStateIconPosAndColor();
        }

        protected override void OnDestroy()
        {
        }

        private void UpdateToggleStateIconPosAndColor()
        {
            ui.StateIcon.rectTransform.anchoredPosition = GameEntity.AudioCtrl.BgmIsMute ? closePos : openPos;
            ui.SettingToggle_Image.color = GameEntity.AudioCtrl.BgmIsMute ? closeColoe : openColoe;
        }
        
        private void OnSettingToggleValueChange(bool isOpen)
        {
            // Ignores isOpen and inverts BgmIsMute, so the drawn state follows the audio
            // controller rather than the toggle.
            GameEntity.AudioCtrl.MuteBGM(!GameEntity.AudioCtrl.BgmIsMute);
            UpdateToggleStateIconPosAndColor();
        }
    }
}
