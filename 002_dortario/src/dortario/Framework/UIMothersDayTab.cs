using ET;
using UnityEngine;

namespace Dortario.Framework
{
    public class UIMothersDayTab : UIElement
    {
        [UIViewBinding] private uiUIMothersDayTab ui;

        private UIMothersDayTabEnum currentTabEnum;
        private System.Action<UIMothersDayTabEnum> clickAction;

        protected override async ETTask OnAwake()
        {
            ui.InactiveTab.AddListener(OnClick);
        }

        protected override void OnDestroy()
        {
        }

        public void InitView(UIMothersDayTabEnum tabEnum, string textId, System.Action<UIMothersDayTabEnum> onClick)
        {
            currentTabEnum = tabEnum;
            ui.InactiveTabText.SetTextID(textId);
            ui.ActiveTabText.SetTextID(textId);
            clickAction = onClick;
        }

        public void SetTabState(bool isActive)
        {
            // The two graphics are shown exclusively, never both at once.
            ui.ActiveTab.SetActive(isActive);
            ui.InactiveTab.SetActive(!isActive);
        }

        public void SetRedDotState(bool isActive)
        {
            ui.RedDot.SetActive(isActive);
        }

        private void OnClick()
        {
            // A click before InitView finds no callback and does nothing.
            clickAction?.Invoke(currentTabEnum);
        }
    }
}
