/// @file        BaseCtrl
/// @brief        所有框架内部Ctrl类的基类，负责Crtl组件所需的基础方法
// =============================================================================

//==============================================================================

using UnityEngine;

namespace Dortario.Framework
{
    /// <summary> Ctrl组件基类 </summary>
    // 减少代码量的同时，也便于实现各组件的统一管理、调度
    public class BaseCtrl : MonoBehaviour
    {
        /// <summary>
        /// Empty default so that subclasses override it only when they need setup; as a
        /// MonoBehaviour, each Ctrl lives as a component on a GameObject.
        /// </summary>
        public virtual void InitCtrl()
        {

        }
    }
}
