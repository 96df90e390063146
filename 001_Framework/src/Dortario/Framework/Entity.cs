// =============================================================================
/// @file        Entity
/// @brief        框架中所有Entity或Ctrl基类，每个基类负责各自的寄存功能

//==============================================================================

using System;
using System.Collections.Generic;
using System.Reflection;

using UnityEngine;

namespace Dortario.Framework
{
    /// <summary> （抽象）实体类，基类，负责实体对所有子组件（Ctrl）的寄存 </summary>
    public abstract class Entity : MonoBehaviour
    {
        // 这里必须是静态，多个子类（如BaseEntity和具体游戏实现的那些Entity）的基类都会初始化这个变量，但子类可以访问父类的static属性，静态可以确保子类调这个变量时是同一个
        private static List<BaseCtrl> baseCtrlList = new List<BaseCtrl>(32);

        // 各子类注册内部管理的所有Ctrl组件
        public abstract void Awake();
        #region init ctrl
        // 如果写成公共方法，那么调用时还要传递assembly，有些冗余
        // 改成protected，这个功能不用在外部调用
        // 同时子类Entity的Init去实现调用时不用传值
        // 最后减少了外部调用时的接口

        /// <summary> 指定程序集，按照继承类型注册对应的Ctrl组件 </summary>
        /// <param name="assembly">程序集</param>
        protected void RegisterCtrlTypeInAssembly(Assembly assembly)
        {
            // A null assembly is logged and ignored, leaving the registry unchanged.
            if (assembly == null)
            {
                Debug.LogError($"Error :{nameof(RegisterCtrlTypeInAssembly)} assembly is null!");
                return;
            }
            Debug.Log($"{nameof(RegisterCtrlTypeInAssembly)}:{assembly.FullName}");
            // GetTypes lists every type in the assembly, so the cost of the scan grows with the
            // size of the assembly rather than the number of Ctrls.
            Type[] types = assembly.GetTypes();
            Type baseCtrlType = typeof(BaseCtrl);
            foreach (Type type in types)
            {
                // Any concrete subclass of BaseCtrl is registered, but BaseCtrl itself and abstract types are skipped.
                if(baseCtrlType.IsAssignableFrom(type) && baseCtrlType != type && !type.IsAbstract)
                {
                    bool isExist = false;
                    // Duplicates are found by exact runtime type; because the list is static, a
                    // second Entity scanning the same assembly logs an error for each Ctrl already
                    // registered and adds nothing.
                    for(int i = 0; i < baseCtrlList.Count; i++ )
                    {
                        if (baseCtrlList[i].GetType () == type)
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if(isExist)
                    {
                        Debug.LogError($"Error: {nameof(RegisterCtrlTypeInAssembly)} Ctrl already exist :{type.FullName}");
                    }
                    else
                    {
                        // An existing child component, including one on an inactive object, is
                        // reused, so Ctrls already placed in the hierarchy are used as they are.
                        BaseCtrl comp = (BaseCtrl)GetComponentInChildren(type, true);
                        if (comp == null)
                        {
                            // Otherwise a new GameObject named after the type is parented under
                            // this entity and the component is added to it; AudioCtrl, for
                            // example, ends up on a child object named "AudioCtrl".
                            comp = new GameObject(type.Name) { transform = { parent = transform } }.AddComponent(type) as BaseCtrl;
                        }
                        baseCtrlList.Add(comp);
                    }
                }
            }
        }

        /// <summary> 获取指定类型的内部组件 </summary>
        /// <typeparam name="T"> Ctrl组件基类，用来约束类型 </typeparam>
        /// <returns> 指定类型在this内部的单例实例 </returns>
        protected static T GetCtrlByType<T>() where T : BaseCtrl
        {
            // Linear search by exact type, so a subclass instance does not match a request for its
            // base type.
            for(int i = 0; i < baseCtrlList.Count; i++)
            {
                if(baseCtrlList[i].GetType() == typeof(T))
                {
                    return baseCtrlList[i] as T;
                }
            }
            // When nothing is found it logs an error and returns null, so callers receive null
            // rather than an exception.
            Debug.LogError($"Error: Cannot Find base ctrl:" + typeof(T).FullName);
            return default(T);
        }
        #endregion

        #region static function
        /// <summary> 公有方法：获取指定类型的内部组件 </summary>
        /// <typeparam name="T">Ctrl组件</typeparam>
        /// <returns> 指定类型在this内部的单例实例 </returns>
        public static T GetCtrl<T>() where T : BaseCtrl
        {
            // Public entry point to the same shared registry, usable from any class once an Entity
            // has registered the Ctrl.
            return GetCtrlByType<T>();
        }
        #endregion
    }
}
