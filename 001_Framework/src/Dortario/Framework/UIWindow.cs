/*
 * Base class for UI windows. Awake copies settings from the config attribute, and Show and Hide
 * each run a fixed sequence of events, sounds, overridable hooks and the configured animation.
 * Hide records the closing time, which NeedAutoRelease compares against the auto-release span.
 * Both Show and Hide report through an event whether any full-screen Main-group window is open,
 * and a #mask child can be wired to close the window on click.
 */
using System;
using ET;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Framework
{
    public abstract class UIWindow : UIBase
    {
        /// <summary>
        /// 窗口组
        /// </summary>
        public UIGroupEnum GroupEnum { get; private set; }
        /// <summary>
        /// 窗口ID
        /// </summary>
        public int WindowID { get; private set; }

        public string WindowName { get; private set; }

        /// <summary>
        /// 是否全屏窗口
        /// </summary>
        public bool IsFullScreenWindow { get; private set; }

        /// <summary>
        /// Set at construction and again on each Hide; NeedAutoRelease measures idle time from this
        /// value.
        /// </summary>
        private DateTime lastShowTime = DateTime.Now;

        /// <summary>
        /// UI打开/关闭动画
        /// </summary>
        private UIAnimType ShowAnimType { get; set; }

        /// <summary>
        /// 是否响应返回事件
        /// </summary>
        public bool EnableBackKey { get; protected set; }

        /// <summary>
        /// 界面自动销毁时间
        /// </summary>
        public TimeSpan? AutoReleaseTimeSpan { get; private set; }
        /// <summary>
        /// 当被显示窗口时，需要触发的音效
        /// 分ShowPlayAudioId 和 HidePlayAudioId
        /// </summary>
        private int ShowPlayAudioId = 100,  HidePlayAudioId = 101;

        public async ETTask Awake(GameObject gameObj, UIWindowConfigBindingAttribute attribute)
        {
            await base.Awake(gameObj);
            
            GroupEnum = attribute.group;
            WindowName = attribute.UIWindowName;
            this.WindowID = attribute.windowID;
            this.IsFullScreenWindow = attribute.isFullScreenWindow;
            this.ShowAnimType = attribute.uiShowCloseAnimType;
            this.EnableBackKey = attribute.enableBackKey;
            // For example, 30 gives a span of 00:00:30. A value of 0 or less leaves the span null,
            // so the window never auto-releases.
            if (attribute.autoReleaseSecs > 0)
            {
                this.AutoReleaseTimeSpan = new TimeSpan(0, 0, attribute.autoReleaseSecs);
            }

            AddMaskClick(gameObj, attribute.closeByClick);
        }

        //显示ui界面
        public async ETTask Show(object[] args = null)
        {
            // IsOpening is set before any await, so ShowWindowAsync and CheckShowCamera see the
            // window as open while it is still animating in.
            IsOpening = true;
            BaseEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_UIBeofreShow", this.WindowID));
            OnBeforeShowPlayAudio(); //播放 Show前音效
            await this.OnBeforeShow(args); //界面将要显示之前，可重写
            await this.ShowAnim(); //显示界面动效
            await this.OnAfterShow(args); //界面显示完毕之后，继续添加自定义功能，可重写
            BaseEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_UIAfterShow", this.WindowID));
            // Runs after OnAfterShow, so the full-screen event counts this window as open.
            CheckShowCamera();
        }

        //隐藏ui界面
        public async ETTask Hide()
        {
            BaseEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_UIBeofreHide", this.WindowID));
            OnBeforeHidePlayAudio();//播放 Hide前音效
            await this.OnBeforeHide(); //界面将要关闭之前，可重写
            // Cleared after OnBeforeHide but before the animation, so the window counts as closed
            // while it is still sliding out. The auto-release clock also starts here.
            IsOpening = false;
            lastShowTime = DateTime.Now;
            CheckShowCamera();
            await this.HideAnim(); //关闭界面动效
            await this.OnAfterHide(); //关闭界面完毕，继续添加自定义功能，可重写 
            BaseEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_UIAfterHide", this.WindowID));
        }

        protected virtual async ETTask ShowAnim()
        {
            await UIAnimShowHelper.StartAnim(this,this.ShowAnimType);
        }

        protected virtual async ETTask HideAnim()
        {
            // Both directions read ShowAnimType, so one config value picks both the open and the
            // close animation.
            await UIAnimHideHelper.StartAnim(this,this.ShowAnimType);
        }

        //根据层级顺序设置UI显示
        public void SetSiblingIndex(int index)
        {
            transform.SetSiblingIndex(index);
        }

        //获取层级顺序
        public int GetSiblingIndex()
        {
            return transform.GetSiblingIndex();
        }

        #region 需要重载的功能

        /// <summary>
        /// The default hooks finish at once. Overrides are awaited in the order Show and Hide call
        /// them.
        /// </summary>
        protected virtual async ETTask OnBeforeShow(object[] args)
        {
        }

        protected virtual async ETTask OnBeforeHide()
        {
        }

        protected virtual async ETTask OnAfterShow(object[] args)
        {
        }

        protected virtual async ETTask OnAfterHide()
        {
        }

        #endregion

        /// <summary>
        /// The defaults are 100 and 101. An id of 0 or less silences that sound, because playback
        /// happens only for ids above zero.
        /// </summary>
        protected void SetAudioID(int showAudioID, int hideAudioID)
        {
            this.ShowPlayAudioId = showAudioID;
            this.HidePlayAudioId = hideAudioID;
        }

        //被显示前触发音效，
        private void OnBeforeShowPlayAudio()
        {
            if (ShowPlayAudioId > 0)
            {
                BaseEntity.AudioCtrl.PlayAudio(ShowPlayAudioId);
            }
        }

        //被隐藏前触发音效，
        private void OnBeforeHidePlayAudio()
        {
            if (HidePlayAudioId > 0)
            {
                BaseEntity.AudioCtrl.PlayAudio(HidePlayAudioId);
            }
        }

        /// <summary>
        /// Only a full-screen window runs the check. The event carries true if any full-screen
        /// window in the Main group is open, so closing one of two open full-screen windows still
        /// reports true.
        /// </summary>
        private void CheckShowCamera()
        {
            if (!IsFullScreenWindow)
            {
                return;
            }
            GameFrameworkLinkedList<UIWindow> list = BaseEntity.UICtrl.GetUIWindowsByGroup(UIGroupEnum.Main);
            if (list == null)
            {
                return;
            }
            bool needShowCamera = false;
            var iter = list.First;
            while (iter != null)
            {
                if(iter.Value.IsFullScreenWindow && iter.Value.IsOpening)
                {
                    needShowCamera = true;
                    break;
                }
                iter = iter.Next;
            }
            BaseEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_Has_FullScreen_Window", needShowCamera));
        }
        public virtual void ToCloseWindow()
        {
            // The mask button and the back key both reach this same UICtrl.CloseWindow path.
            BaseEntity.UICtrl.CloseWindow(this);
        }
        /// <summary>
        /// The back key on a window that listens to it (enableBackKey): closes it as it closes itself.
        /// </summary>
        public virtual void OnBackKeyClick()
        {
            ToCloseWindow();
        }
        /// <summary>
        /// 是否可以自动销毁
        /// 如打开状态，则不可销毁
        /// 超过关闭时间指定时间
        /// 可自动销毁
        /// </summary>
        /// <returns></returns>
        public bool NeedAutoRelease()
        {
            // For example, with a 30 s span and a hide at time T, the window becomes due after T
            // plus 30 s, and only while it stays closed.
            if (IsOpening)
            {
                return false;
            }
            if (!AutoReleaseTimeSpan.HasValue)
            {
                return false;
            }
            return lastShowTime + AutoReleaseTimeSpan.Value < DateTime.Now;
        }

        // 增加遮罩的单击关闭事件
        public void AddMaskClick(GameObject gameObj,bool closeByClick)
        {
            if (!closeByClick)
            {
                return;
            }

            // 一定要加遮罩按钮
            Transform maskTransform = gameObj.transform.Find("#mask");
            if (maskTransform == null)
            {
                Debug.LogError("UI上缺少可点击的#mask节点");
                return; 
            } 
            
            // When #mask has no Graphic, a fully transparent Image is added so the Button has a
            // graphic to receive clicks.
            Graphic graphic = maskTransform.GetComponent<Graphic>();
            if (graphic == null)
            {
                Image image = maskTransform.GetOrAddComponent<Image>();
                image.SetAlpha(0);
            }
           
            Button button = maskTransform.GetOrAddComponent<Button>();
            button.onClick.AddListener(ToCloseWindow);
        }
    }
}
