/*
 * A UI piece owned by another UI object: it keeps the parent passed to Awake or to
 * SetParentWindow, reports its open state from that parent's IsOpening, and throws if anything
 * tries to set that state.
 */
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// UI元素
    /// </summary>
    public abstract class UIElement : UIBase
    {
        private UIBase parentWindow;

        public virtual async ETTask Awake(GameObject gameObj, UIBase parentWindow = null)
        {
            this.parentWindow = parentWindow;
            await base.Awake(gameObj);
        }

        /// <summary>
        /// UIElement本身不管理是否开启，此处重置为跟随父窗口显示
        /// </summary>
        public virtual bool IsOpening
        {
            get
            {
                // With no parent it logs an error and reports open, so the element never blocks
                // anything that checks this state.
                if (parentWindow != null)
                {
                    return parentWindow.IsOpening;
                }
                else
                {
                    Debug.LogError("UIElement parentWindow is null or has been destroyed!");
                    return true;
                }
            }
            set
            {
                throw new System.Exception("UIElement does't support Set IsOpening!");
            }
        }

        public void SetParentWindow(UIWindow parentWindow)
        {
            this.parentWindow = parentWindow;
        }
    }
}
