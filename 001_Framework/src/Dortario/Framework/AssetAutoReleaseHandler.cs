/*
 * Ties the release of a loaded asset to the lifetime of a Unity Component. The handler is bound
 * once to a component and reports itself releasable after that component reads as null, which
 * includes a destroyed Unity object. Release then calls the owner's callback before the base
 * release. Binding with a null component releases the asset at once instead.
 */
using UnityEngine;

namespace Dortario.Framework{

    public class AssetAutoReleaseHandler : AssetReleaseHandler
    {
        public bool IsBinded { get; private set; }
        public Component Component { get; private set; }

        public delegate void ReleaseDelegate(AssetAutoReleaseHandler handler);
        /// <summary>
        /// Callback supplied by the owner and called with this handler during Release, before
        /// base.Release. Any exception it throws is logged, so the base release still runs.
        /// </summary>
        private ReleaseDelegate releaseDelegate;

        public AssetAutoReleaseHandler(string path, ReleaseDelegate releaseAct) : base(path)
        {
            IsBinded = false;
            releaseDelegate = releaseAct;
        }

        public void BindComponent(Component comp)
        {
            // 已绑定组件
            if (IsBinded)
            {
                // A second bind is refused with an error, and the first component stays bound.
                Debug.LogError(string.Format("Error AssetHandler [{0}] is binded to {1}!!", ResPath, Component));
                return;
            }
            // 未传入组件 直接释放资源
            if (comp == null)
            {
                // With no component there is nothing to wait for, so this goes straight to
                // base.Release. It skips this class's Release, which would refuse an unbound
                // handler and would also run the callback.
                base.Release();
                return;
            }

            IsBinded = true;
            Component = comp;
        }

        public override bool CanRelease()
        {
            // True only after a bind and once the bound component reads as null. An unbound
            // handler is never releasable.
            return IsBinded && Component == null;
        }

        public override void Release()
        {
            // Unbound calls log and return without running the callback or the base release.
            if (!IsBinded)
            {
                Debug.LogError("Error AssetAutoReleaseHandler not binded !!");
                return;
            }
            try
            {
                releaseDelegate(this);
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex);
            }

            base.Release();
        }

        protected override void Clear()
        {
            // Clearing the binding lets a later BindComponent be accepted again.
            IsBinded = false;
            Component = null;
            base.Clear();
        }
    }
}
