/*
 * Binds a component's attributed methods when Unity calls Awake and unbinds them in OnDestroy.
 */
using UnityEngine;

namespace Dortario.Framework
{
    public class MonoEventBinder : MonoBehaviour
    {
        private EventBinder m_binder = new EventBinder();

        protected virtual void Awake()
        {
            m_binder.Init(this);
        }

        protected virtual void OnDestroy()
        {
            m_binder.Dispose();
        }
    }
}
