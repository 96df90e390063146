/*
 * Marks fields that should hold components of a view. BindingView reflects over the given type's
 * instance fields, public and non-public, and fills each marked field with the component of the
 * field's type on the given transform, adding one when absent. UnBindingView sets the same fields
 * back to null without destroying the components.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// 用于绑定对应view组件
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class UIViewBindingAttribute : System.Attribute
    {
        /// <summary>
        /// With these flags GetFields also returns inherited public and protected fields, but not
        /// private fields declared in base classes.
        /// </summary>
        public static readonly BindingFlags EffectFlags =
            BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public UIViewBindingAttribute()
        {

        }

        /// <summary>
        /// 绑定界面上控件
        /// </summary>
        /// <param name="target">target 界面整体</param>
        /// <param name="targetType">绑定目标类型</param>
        /// <param name="transform">界面节点</param>
        public static void BindingView(object target, Type targetType, Transform transform)
        {
            var allField = targetType.GetFields(EffectFlags);
            for (int i = 0; i < allField.Length; i++)
            {

                var att = allField[i].GetCustomAttribute<UIViewBindingAttribute>();
                if (att != null)
                {
                    var t_type = allField[i].FieldType;

                    // Only MonoBehaviour subtypes are bound; other component types such as
                    // Transform are logged and skipped.
                    if (!typeof(MonoBehaviour).IsAssignableFrom(t_type))
                    {
                        Debug.LogError("目标属性类型不继承于MonoBehavior：" + t_type.Name);
                        continue;
                    }
                    // Looks only on the view's own GameObject, not on its children, and adds a
                    // fresh component when none is found.
                    Component com = transform.GetComponent(t_type);
                    if (com == null)
                    {
                        com = transform.gameObject.AddComponent(t_type);
                    }

                    allField[i].SetValue(target, com);

                }
            }
        }

        //当target对象被释放时调用
        public static void UnBindingView(object target, Type targetType)
        {
            // Applies the same attribute and type filter as BindingView, so it clears exactly the
            // fields that BindingView could have set.
            var allField = targetType.GetFields(EffectFlags);
            for (int i = 0; i < allField.Length; i++)
            {
                var att = allField[i].GetCustomAttribute<UIViewBindingAttribute>();
                if (att != null)
                {
                    var t_type = allField[i].FieldType;
                    if (!typeof(MonoBehaviour).IsAssignableFrom(t_type))
                    {
                        Debug.LogError("目标属性类型不继承于MonoBehavior：" + t_type.Name);
                        continue;
                    }
                    allField[i].SetValue(target, null);
                }
            }
        }
    }
}
