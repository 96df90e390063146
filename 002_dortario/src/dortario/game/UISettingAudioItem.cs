/*
 * Shows and flips the sound-effect mute switch. OnAwake hooks the toggle and draws the current
 * state; each change flips AudioCtrl's mute flag, then redraws from it.
 */
using ET;
using Dortario.Game;
using Dortario.PB;
namespace Dortario.Game
{
    using UnityEngine;
    
    public class UISettingAudioItem : UIElement
    {
        [UIViewBinding]
        private uiUISettingAudioItem ui;
        /// <summary>
        /// The knob sits 29 units right when sound is on and 29 units left when muted; the two
        /// colours below pair with these states the same way.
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
            ui.StateIcon.rectTransform.anchoredPosition = GameEntity.AudioCtrl.AudioIsMute ? closePos : openPos;
            ui.SettingToggle_Image.color = GameEntity.AudioCtrl.AudioIsMute ? closeColoe : openColoe;
        }
        
        private void OnSettingToggleValueChange(bool isOpen)
        {
            // Ignores isOpen and inverts AudioIsMute, so the drawn state always follows the audio
            // controller rather than the toggle's own value.
            GameEntity.AudioCtrl.MuteAudio(!GameEntity.AudioCtrl.AudioIsMute);
            UpdateToggleStateIconPosAndColor();
        }
    }
}
