/*
 * Base for UI views wrapped around a GameObject. Awake binds view fields and event handlers before
 * awaiting the subclass's OnAwake; Destroy undoes these in reverse order and then destroys the
 * object.
 */
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    public abstract class UIBase
    {
        public Transform transform;
        public GameObject gameObject;
        protected abstract ETTask OnAwake();
        protected abstract void OnDestroy();

        public virtual async ETTask Awake(GameObject gameObj)
        {
            gameObject = gameObj;
            transform = gameObj.transform;
            // Binding runs before OnAwake, so subclasses can use their bound view fields and
            // events there.
            UIViewBindingAttribute.BindingView(this, GetType(), transform);
            _evtBinder.Init(this);
            await OnAwake();
        }

        public virtual void Destroy()
        {
            // OnDestroy runs first, while bindings and the GameObject still exist.
            OnDestroy();
            _evtBinder.Dispose();
            UIViewBindingAttribute.UnBindingView(this, GetType());
            Object.Destroy(gameObject);
            gameObject = null;
            transform = null;
        }

        public virtual void SetActivatedState(bool activatedState)
        {
            // Requires Awake to have run and Destroy not yet, since gameObject is null outside
            // that window.
            gameObject.SetActive(activatedState);
        } 

        /// <summary>
        /// Only subclasses can set this.
        /// </summary>
        public virtual bool IsOpening { get; protected set; }
        
        private EventBinder _evtBinder = new EventBinder();
    }
}
