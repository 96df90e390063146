/*
 * Bottom bar window that owns seven sub-elements and binds each one to the child RectTransform of
 * the same name from the view. OnAwake awakes the sub-elements one after another. It then shows or
 * hides the whole bar through its CanvasGroup, depending on whether the BottomWindow system is
 * unlocked, and the unlock event repeats that check. A tab-open event records whether Terrain is
 * the current tab, which makes the double item redraw. Other windows call the public methods to
 * toggle the explore badge and the task bubble, and to read the positions of the explore and gear
 * bag tabs.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    [UIWindowConfigBinding(10)]
    public class UIBottomWindow : UIWindow
    {
        [UIViewBinding]
        private uiUIBottomWindow ui;
        private CanvasGroup m_CanvasGroup;

        private UIMainGearBagItem uiUIMainGearBagItem = new UIMainGearBagItem();
        private UIMainExploreItem uiUIMainExploreItem = new UIMainExploreItem();
        private UIMainArenaItem uiUIMainArenaItem = new UIMainArenaItem();
        private UIMainStoreItem uiUIMainStoreItem = new UIMainStoreItem();
        private UIMainDoubleItem uiUIMainDoubleItem = new UIMainDoubleItem();
        private UIMainSupervisorItem uiUIMainSupervisorItem = new UIMainSupervisorItem();
        private UIMainNoneOpenSystem uiUIMainNoneOpenSystem = new UIMainNoneOpenSystem();

        private bool _isInMain = true;
        /// <summary>
        /// Every set redraws the double item, even when the new value equals the old one.
        /// </summary>
        private bool IsInMain
        {
            get => _isInMain;
            set
            {
                _isInMain = value;
                uiUIMainDoubleItem.UpdateUI();
            }
        }
        
        protected override async ETTask OnAwake()
        {
            // The CanvasGroup is fetched first because UpdateShowStatus, at the end of OnAwake,
            // writes to it.
            m_CanvasGroup = transform.GetComponent<CanvasGroup>();
            
            // Each await completes before the next element starts, so the elements always awake in
            // this order.
            await uiUIMainGearBagItem.Awake(ui.UIMainGearBagItem.gameObject, this);
            await uiUIMainExploreItem.Awake(ui.UIMainExploreItem.gameObject, this);
            await uiUIMainArenaItem.Awake(ui.UIMainArenaItem.gameObject, this);
            await uiUIMainStoreItem.Awake(ui.UIMainStoreItem.gameObject, this);
            await uiUIMainDoubleItem.Awake(ui.UIMainDoubleItem.gameObject, this);
            await uiUIMainSupervisorItem.Awake(ui.UIMainSupervisorItem.gameObject, this);
            await uiUIMainNoneOpenSystem.Awake(ui.UIMainNoneOpenSystem.gameObject, this);
            UpdateShowStatus();
        }

        /// <summary>
        /// The window releases every element it created in its field initializers.
        /// </summary>
        protected override void OnDestroy()
        {
            uiUIMainGearBagItem.Destroy();
            uiUIMainExploreItem.Destroy();
            uiUIMainArenaItem.Destroy();
            uiUIMainStoreItem.Destroy();
            uiUIMainDoubleItem.Destroy();
            uiUIMainSupervisorItem.Destroy();
            uiUIMainNoneOpenSystem.Destroy();
        }

        private void UpdateShowStatus()
        {
            bool isUnlock = GameEntity.DataCtrl.SystemStatus.IsSystemUnlock(SystemIDEnum.BottomWindow);
            // Alpha 0 with raycasts blocked off leaves the bar in the layout but invisible and not
            // clickable. Alpha 1 restores both.
            m_CanvasGroup.alpha = isUnlock ? 1 : 0;
            m_CanvasGroup.blocksRaycasts = isUnlock;
        }

        public void ShowExploreNew(bool isShow)
        {
            uiUIMainExploreItem.ShowNew(isShow);
        }
        
        public void ShowTaskCompleteBubble(bool isShow)
        {
            uiUIMainDoubleItem.ShowTaskCompleteBubble(isShow);
        }

        [SystemStatusEventBinding(SystemIDEnum.BottomWindow)]
        void OnSystemUnlock(BaseEventArgs args)
        {
            UpdateShowStatus();
        }

        [EventBinding("MainTab_Tab_Open")]
        private void OnTabChange(BaseEventArgs args)
        {
            // Only payloads of type EventArgsThree<MainTabEnum, int, int> are handled; any other
            // payload is ignored. For example, opening Terrain sets IsInMain to true, and opening
            // any other tab sets it to false.
            if (args is EventArgsThree<MainTabEnum, int, int> typeArgs)
            {
                IsInMain = typeArgs.param1 == MainTabEnum.Terrain;
            }
        }

        public Vector3 GetExploreTabPosition()
        {
            return uiUIMainExploreItem.transform.position;
        }

        public RectTransform GetExploreRectTransform()
        {
            // The as cast yields null when the transform is not a RectTransform.
            return uiUIMainExploreItem.transform as RectTransform;
        }    
        
        public Vector3 GetGearBagTabPosition()
        {
            return uiUIMainGearBagItem.transform.position;
        }
    }
}
