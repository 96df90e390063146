/*
 * Settings-screen contact button: OnAwake hooks the view's button, and each click passes the fixed
 * ContactUsUrl to Unity's Application.OpenURL.
 */
using ET;
using Dortario.Game;
using Dortario.PB;
namespace Dortario.Game
{
    using UnityEngine;
    
    public class UISettingContactUs : UIElement
    {
        [UIViewBinding]
        private uiUISettingContactUs ui;
        private const string ContactUsUrl = "http://m.me/000000000000000";
        protected override async ETTask OnAwake()
        {
            ui.Btn.onClick.AddListener(OnClick);
        }

        protected override void OnDestroy()
        {
        }

        void OnClick()
        {
            Application.OpenURL(ContactUsUrl);
        }
    }
}
