/*
 * Loads assets by path through AssetComponent and reference-counts them, one AssetObject per path
 * in m_assetOjbectDic. Every load adds a reference and Unload removes one, unloading the bundle
 * asset once the entry reports it is releasable. The public Load variants differ only in what
 * follows the load: nothing, a manual AssetReleaseHandler, or an AssetAutoReleaseHandler that a
 * repeating timer checks and releases. Async variants wait one update and then load synchronously.
 * InitCtrl must run first to start that timer and to hook Unity's sprite atlas requests.
 */
using System.Collections.Generic;
using UnityEngine;
using ET;
using UObject = UnityEngine.Object;
using BM;
using UnityEngine.U2D;

namespace Dortario.Framework {
    public partial class LoaderCtrl : BaseCtrl
    {
        /// <summary>
        /// Recycles AssetObject instances through a MiniObjectPool, so entries removed by Unload
        /// can be reused for new paths.
        /// </summary>
        internal static class AssetObjectFactory
        {
            private static MiniObjectPool<AssetObject> m_pool = new MiniObjectPool<AssetObject>(100);

            public static AssetObject Get(string path)
            {
                var handler = m_pool.Get();
                handler.ResourcePath = path;
                return handler;
            }

            public static void Release(AssetObject handler)
            {
                m_pool.Release(handler);
            }

            public static void Clear()
            {
                m_pool.Clear();
            }
        }

        private const int AUTO_RELEASE_CHECK_TIME = 10;
        private const string LOADERCTRL_AUTO_RELEASE = "LOADERCTRL_AUTO_RELEASE";

        /// <summary>
        /// Handlers still waiting for automatic release; a handler leaves the set through
        /// AutoReleaseAssetHanlderCB.
        /// </summary>
        private HashSet<AssetAutoReleaseHandler> m_autoReleaseHandlers = new HashSet<AssetAutoReleaseHandler>();
        /// <summary>
        /// Reused scratch list, so CheckAutoRelease does not build a new list on each check.
        /// </summary>
        private List<AssetAutoReleaseHandler> m_tempHandles = new List<AssetAutoReleaseHandler>(64);

        private Dictionary<string, AssetObject> m_assetOjbectDic = new Dictionary<string, AssetObject>();


        /// <summary>
        /// Atlas tags are turned into asset paths with this format, e.g. the tag Common becomes
        /// Assets/ResBundles/UISpriteAtlas/Common.spriteatlas.
        /// </summary>
        private string spriteAtlasNameFormat = "Assets/ResBundles/UISpriteAtlas/{0}.spriteatlas";

        private void AddAutoReleaseCheckTimer()
        {
            // Registered once from InitCtrl under the key LOADERCTRL_AUTO_RELEASE.
            BaseEntity.TimerCtrl.AddTimer(LOADERCTRL_AUTO_RELEASE, AUTO_RELEASE_CHECK_TIME
                    , -1
                    , CheckAutoRelease);
        }
 
        private AssetAutoReleaseHandler AddAutoReleaseHandler(string resPath)
          {
            
            var handler = new AssetAutoReleaseHandler(resPath, AutoReleaseAssetHanlderCB);
            m_autoReleaseHandlers.Add(handler);
            return handler;
        }

        /// <summary>
        /// Manual handlers are not tracked here; if the caller drops one without calling Release,
        /// its reference is never removed.
        /// </summary>
        private AssetReleaseHandler AddReleaseHandler(string resPath)
        {
            return new AssetReleaseHandler(resPath);
        }

        private void CheckAutoRelease()
        {
            m_tempHandles.Clear();
            // Releasable handlers are gathered first and released afterwards, so a removal
            // callback that a release can trigger does not change the set while it is being
            // enumerated.
            foreach(var handler in m_autoReleaseHandlers)
            {
                if (handler.CanRelease())
                {
                    m_tempHandles.Add(handler);
                }
            }

            foreach(var handler in m_tempHandles)
            {
                handler.Release();
            }
        }

        private void AutoReleaseAssetHanlderCB(AssetAutoReleaseHandler handler)
        {
            m_autoReleaseHandlers.Remove(handler);
        }

        public override void InitCtrl()
        {
            InitSpriteAtlasLoadCallback();
            AddAutoReleaseCheckTimer();
        }

        /// <summary>
        /// 给外部使用的加载资源的接口（同步），加载后的资源不会进入自动/手动释放队列
        /// 帮助过渡一些以前同步加载项目
        /// </summary>
        [System.Obsolete("接口即将弃用！请使用新的Load(x,x)的接口")]
        public T Load<T>(string path) where T : UObject
        {
            // Like LoadAndNeverRelease, this adds a reference that no handler will remove; only an
            // explicit Unload(path) lowers it.
            return InnerLoad<T>(path);
        }

        /// <summary>
        /// 给外部使用的加载资源的接口（同步），加载后的资源不会进入自动/手动释放队列
        /// 帮助过渡一些以前同步加载项目
        /// 加载预制物时，预制体内的资源不会被释放，即使预制体已经被销毁
        /// </summary>
        public T LoadAndNeverRelease<T>(string path) where T : UObject
        {
            return InnerLoad<T>(path);
        }


        /// <summary>
        /// 给外部使用的加载资源的接口（同步），手动释放，加载后的资源不会进入自动释放队列
        /// 要求使用者必须手动接收返回句柄且必须手动调用Release方法（否则会导致一直占用内存）
        /// </summary>
        public T LoadWithHandler<T>(string path, out AssetReleaseHandler handler) where T : UObject
        {
            var channel = InnerLoad<T>(path);
            handler = AddReleaseHandler(path);
            return channel;
        }

        /// <summary>
        /// 给外部使用的加载资源的接口（同步），加载后的资源会进入自动释放队列
        /// 不用手动调用Release方法
        /// </summary>
        public T LoadWithAutoHandler<T>(string path, out AssetAutoReleaseHandler handler) where T : UObject
        {
            var channel = InnerLoad<T>(path);
            handler = AddAutoReleaseHandler(path);
            return channel;
        }

        /// <summary>
        /// 给外部使用的异步加载资源的接口，使用时需要注意作用域的问题例如异步回调后可能已经重新进入新场景了，因此加载的资源不再是所需要的需要先主动判断异常情况
        /// 加载后的资源不会进入自动/手动释放队列
        /// 帮助过渡一些以前同步加载项目
        /// </summary>
        [System.Obsolete("接口即将弃用！请使用新的LoadAsync(x,x)的接口")]
        public async ETTask<T> LoadAsync<T>(string path) where T : UObject
        {
            return await InnerLoadAsync<T>(path);
        }
        /// <summary>
        /// 给外部使用的异步加载资源的接口，使用时需要注意作用域的问题例如异步回调后可能已经重新进入新场景了，因此加载的资源不再是所需要的需要先主动判断异常情况
        /// 加载后的资源不会进入自动/手动释放队列
        /// 加载预制物时，预制体内的资源不会被释放，即使预制体已经被销毁
        /// </summary>
        public async ETTask<T> LoadAndNeverReleaseAsync<T>(string path) where T : UObject
        {
            return await InnerLoadAsync<T>(path);
        }


        /// <summary>
        /// 给外部使用的异步加载资源的接口（异步），手动释放，加载后的资源不会进入自动释放队列
        /// 要求使用者必须手动接收返回句柄且必须手动调用Release方法（否则会导致一直占用内存）
        /// 使用时需要注意作用域的问题例如异步回调后可能已经重新进入新场景了，因此加载的资源不再是所需要的需要先主动判断异常情况
        /// </summary>
        public ETTask<T> LoadWithHandlerAsync<T>(string path, out AssetReleaseHandler handler) where T : UObject
        {
            // This wrapper is not async because async methods cannot have out parameters; the
            // handler is returned at once and the task is completed by the local LoadAndCB.
            handler = AddReleaseHandler(path);
            var tcs =  ETTask<T>.Create(true);
            LoadAndCB().Coroutine();
            return tcs;
            async ETTask LoadAndCB()
            {
                var result = await InnerLoadAsync<T>(path);
                tcs.SetResult(result);
            }
        }

        /// <summary>
        /// 给外部使用的异步加载资源的接口（异步），加载后的资源会进入自动释放队列
        /// 不用手动调用Release方法
        /// 使用时需要注意作用域的问题例如异步回调后可能已经重新进入新场景了，因此加载的资源不再是所需要的需要先主动判断异常情况
        /// </summary>
        public ETTask<T> LoadWithAutoHandlerAsync<T>(string path, out AssetAutoReleaseHandler handler) where T : UObject
        {
            // Same pattern as LoadWithHandlerAsync, but the handler joins the auto-release set
            // immediately, before the asset has loaded.
            handler = AddAutoReleaseHandler(path);
            var tcs =  ETTask<T>.Create(true);
            LoadAndCB().Coroutine();
            return tcs;
            async ETTask LoadAndCB()
            {
                var result = await InnerLoadAsync<T>(path);
                tcs.SetResult(result);
            }
        }


        /// <summary>
        /// 减少资源的引用计数，可释放时卸载资源，若强制销毁所有资源请使用UnloadAllAssets方法
        /// </summary>
        public void Unload(string path)
        {
            // Example: a path loaded twice has two references, so the first Unload only lowers the
            // count; the entry, the pooled AssetObject and the bundle asset are dropped only when
            // IsReleaseable reports true.
            if (m_assetOjbectDic.TryGetValue(path, out var temp))
            {
                temp.SubRefCount();
                if (temp.IsReleaseable())
                {
                    m_assetOjbectDic.Remove(path);
                    AssetObjectFactory.Release(temp);
                    AssetComponent.UnLoadByPath(path);
                }
            }
            else
            {
                // An unknown path is logged and otherwise ignored, including a further unload
                // after the entry was removed.
                Debug.LogError("Unload Asset Error :" + path + ",cannot find in dic!");
            }
        }

        public void UnloadAllAssets()
        {
            // Every entry is dropped regardless of its references; a later Unload on a path loaded
            // before this call finds nothing and logs an error.
            m_assetOjbectDic.Clear();
            AssetObjectFactory.Clear();

            AssetComponent.UnLoadAllAssets();
        }

        private async ETTask<T> InnerLoadAsync<T>(string path) where T : UObject
        {
            // The load itself stays synchronous; the wait only moves it to a later update.
            await new WaitForUpdate();
            return InnerLoad<T>(path);
        }

        private T InnerLoad<T>(string path) where T : UObject
        {
            if (!m_assetOjbectDic.TryGetValue(path, out var assetObject))
            {
                // The first load of a path loads the asset once; later loads share this entry.
                assetObject = AssetObjectFactory.Get(path);
                m_assetOjbectDic.Add(path, assetObject);
                assetObject.LoadStart();
                assetObject.LoadFinish(AssetComponent.Load<T>(path));
            }
            // Every load adds one reference, and each Unload takes one away.
            assetObject.AddRefCount();
            // The cast uses as, so if the stored asset is of another type the result is null for
            // this T, while the reference is still added.
            return assetObject.Object as T;
        }

        private void InitSpriteAtlasLoadCallback()
        {
            SpriteAtlasManager.atlasRequested += RequestAtlas;
            SpriteAtlasManager.atlasRegistered += AtlasRegistered;
        }

        private void RequestAtlas(string tag, System.Action<SpriteAtlas> callback)
        {
            // The atlas is loaded through the obsolete LoadAsync, so no handler is made and this
            // class never releases its reference; callback receives null when the atlas is
            // missing.
            RequestAtlasAsync().Coroutine();
            async ETTask RequestAtlasAsync()
            {
              var atlas = await LoadAsync<SpriteAtlas>(string.Format(spriteAtlasNameFormat, tag));
              if(null == atlas){
                  Debug.LogErrorFormat("找不到图集:{0}", tag);
              }
              callback(atlas);
            }
        }

        private void AtlasRegistered(SpriteAtlas spriteAtlas)
        {
            
        }
    }
}
