/*
 * Class attribute that carries a window's configuration. The field initialisers are defaults, but
 * the constructor overwrites nearly all of them from the UICtrl config row with the given id. When
 * no row exists, it logs an error and keeps the defaults, leaving windowID at 0 and the name null.
 */
using System;
using UnityEngine;

namespace Dortario.Framework
{
    //FilePath-> 
    //win_path_file.cs
    /// <summary>
    /// windowName使用文件名
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class UIWindowConfigBindingAttribute : Attribute
    {
        public bool isMultiple = false;
        //最大窗口数
        public int maxWindowCount = 0;
        public bool isFullScreenWindow = false;

        private string windowName;
        /// <summary>
        /// Backed by windowName, which the constructor fills directly from the config row.
        /// </summary>
        public string UIWindowName
        {
            get
            {
                return windowName;
            }
            set
            {
                windowName = value;
            }
        }
        public int windowID;
 
        public string resPath = "";
        public UIGroupEnum group = UIGroupEnum.Main;
        public UIAnimType uiShowCloseAnimType = UIAnimType.Anim1; //UIAnimation.类型

        public bool enableBackKey = true; //是否监听返回响应
        public bool closeByClick = false; //如果true，事件监听为 UnitWindow.AddMaskClick
        public int autoReleaseSecs = -1;  //打开后的相对时间

        public UIWindowConfigBindingAttribute(int windowID)
        {
            // 直接使用 Excel接管对应的标记内容
            UIAttributeData attributeData =  BaseEntity.UICtrl.GetUIAttributeCfgByID(windowID);
            // 为null，则使用原有的标记值
            if (attributeData != null)
            {
                this.windowID = attributeData.Id;
                this.windowName = attributeData.windowName;
                this.resPath = attributeData.resPath;
                // The config int is cast to the enum without a check, so an unlisted number gives
                // a group with no named value.
                this.group = (UIGroupEnum)attributeData.group;
                this.isMultiple = attributeData.isMultiple;
                this.maxWindowCount = attributeData.maxWindowCount;
                this.isFullScreenWindow = attributeData.isFullScreenWindow;
                this.uiShowCloseAnimType = (UIAnimType)attributeData.uiShowCloseAnimType;
                this.enableBackKey = attributeData.enableBackKey;
                // A negative value means never release, and 0 to 4 round up to 5. For example, 3
                // becomes 5, 12 stays 12 and -1 stays -1.
                this.autoReleaseSecs = attributeData.autoReleaseSecs >= 0 ? Math.Max(5, attributeData.autoReleaseSecs) : -1;
                this.closeByClick = attributeData.closeByClick;
            }
            else
            {
                Debug.LogError(string.Format("cannot find window 【{0}】 cfg!", windowID));
            }

        }
    }
}
