/*
 * Base for a bottom-bar tab button tied to the one MainTabEnum value that a subclass supplies. On
 * awake it finds the open and closed visuals under "Btn" and subscribes to the tab open and close
 * events. It unsubscribes on destroy. A click on a locked tab only shows a lock tip. A click on
 * the current tab returns to Terrain, and a click on any other tab opens this one. When an event
 * names this tab, the two visuals swap and the OnTabOpen or OnTabClose hook runs for subclasses.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    public abstract class UIMainTabItemBase : UIElement
    {
        protected Transform openNode;
        protected Transform closeNode;
        public abstract MainTabEnum Tab { get; }
        protected override async ETTask OnAwake()
        {
            openNode = transform.Find("Btn/OpenNode");
            closeNode = transform.Find("Btn/CloseNode");
            GameEntity.EventCtrl.AddListener("MainTab_Tab_Open", OnTabOpenEvent);
            GameEntity.EventCtrl.AddListener("MainTab_Tab_Close", OnTabCloseEvent);
        }

        protected override void OnDestroy()
        {
            openNode = null;
            closeNode = null;
            // The listeners are removed with the same handler methods they were added with, so
            // this element is no longer called after it is destroyed.
            GameEntity.EventCtrl.RemoveListener("MainTab_Tab_Open", OnTabOpenEvent);
            GameEntity.EventCtrl.RemoveListener("MainTab_Tab_Close", OnTabCloseEvent);
        }

        protected virtual void OnClick()
        {
            if (!MainTabCfgHelper.IsTabUnlock(Tab))
            {
                GameEntity.TipCtrl.TabLockTip(Tab);
                return;
            }
            
            // Clicking the active tab toggles back to Terrain. For example, while Store is open,
            // clicking Store goes to Terrain.
            if (GameEntity.MainTab.CurrentTab.Equals(Tab))
            {
                GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
            }
            else
            {
                GameEntity.MainTab.SetTab(Tab);
                // A Store opening is counted only when the click switches to Store, not when the
                // click closes it.
                if (Tab == MainTabEnum.Store)
                {
                    GameEntity.Store.AddTodayOpenStoreCount();
                }
            }
        }

        protected virtual void OnTabOpen()
        {
        }

        protected virtual void OnTabClose()
        {
        }

        private void OnTabOpenEvent(BaseEventArgs args)
        {
            // Open events carry three parameters, and only the first one, the tab, is read here.
            if (args is EventArgsThree<MainTabEnum, int, int> typeArgs)
            {
                if (typeArgs.param1.Equals(Tab))
                {
                    openNode.SetActive(true);
                    closeNode.SetActive(false);
                    OnTabOpen();
                }
            }
        }
        
        private void OnTabCloseEvent(BaseEventArgs args)
        {
            // Close events use a one-parameter payload, unlike the three-parameter open events.
            if (args is EventArgsOne<MainTabEnum> typeArgs)
            {
                if (typeArgs.param1.Equals(Tab))
                {
                    openNode.SetActive(false);
                    closeNode.SetActive(true);
                    OnTabClose();
                }
            }
        }
    }
}
