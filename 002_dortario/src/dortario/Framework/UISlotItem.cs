/*
 * Holds at most one child UIElement. PutIn moves the element under this slot's transform and
 * centres it. Get<T> returns the element cast to T, or null. Clear destroys the element, and
 * OnDestroy also calls Clear so the child goes away with its slot.
 */
using UnityEngine;
using Dortario.Framework;
using ET;

namespace Dortario.Framework
{
    public class UISlotItem : UIElement
    {
        [UIViewBindingAttribute]
        private uiUISlotItem ui;
        private UIElement element;

        protected override async ETTask OnAwake()
        {
        }

        protected override void OnDestroy()
        {
            Clear();
        }

        public void PutIn(UIElement element)
        {
            this.element = element;
            // SetParent keeps the world position by default, so the local position and rotation
            // are reset afterwards to snap the element onto the slot.
            element.transform.SetParent(transform);
            element.transform.localPosition = Vector3.zero;
            element.transform.localRotation = Quaternion.identity;
        }

        public bool IsEmpty()
        {
            return element == null;
        }

        public T Get<T>() where T : UIElement
        {
            if (element == null)
            {
                return null;
            }

            // Returns null when the element is not a T.
            return element as T;
        }

        public void Clear()
        {
            element?.Destroy();
            // The reference is cleared after Destroy, so IsEmpty returns true and a second Clear
            // does nothing.
            element = null;
        }
    }
}
