/*
 * Tracks one scene load at a time and notifies listeners about it. SceneContent holds the current
 * scene name, the IsLoading flag and four callbacks, each fired inside its own try/catch so a
 * throwing listener is only logged. SceneCtrl offers three load paths that share the IsLoading
 * guard: a blocking LoadScene, an awaitable LoadSceneAsync that keeps the flag set until the scene
 * is done, and a callback LoadSceneAsync whose AsyncOperation Update then polls for progress and
 * completion.
 */
using ET;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Dortario.Framework
{
    public class SceneContent
    {
        /// <summary>
        /// 场景名
        /// </summary>
        public string SceneName;
        /// <summary>
        /// 判断是否正在加载场景
        /// </summary>
        public bool IsLoading;

        /// <summary>
        /// 开始加载委托
        /// </summary>
        private Action startLoadAction;
        /// <summary>
        /// 加载结束委托
        /// </summary>
        private Action endLoadAction;
        /// <summary>
        /// 开始切换场景委托
        /// </summary>
        private Action startUnloadAction;
        /// <summary>
        /// 加载进度委托
        /// </summary>
        private Action<float> loadProgressAction;

        /// <summary>
        /// 设置新的场景管理信息
        /// </summary>
        /// <param name="sceneName"></param>
        /// <param name="startLoad"></param>
        /// <param name="loadProgress"></param>
        /// <param name="endLoad"></param>
        /// <param name="startUnload"></param>
        public void SetContent(string sceneName, Action startLoad, Action<float> loadProgress, Action endLoad, Action startUnload)
        {
            SceneName = sceneName;
            startLoadAction = startLoad;
            loadProgressAction = loadProgress;
            endLoadAction = endLoad;
            startUnloadAction = startUnload;
        }

        /// <summary>
        /// 清理场景数据
        /// </summary>
        public void ClearContent()
        {
            // SceneName becomes empty while IsLoading is left untouched; callers set the flag
            // themselves.
            SceneName = "";
            startLoadAction = null;
            loadProgressAction = null;
            endLoadAction = null;
            startUnloadAction = null;
        }

        public void OnStartLoad()
        {
            try
            {
                startLoadAction?.Invoke();
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
        }

        public void OnEndLoad()
        {
            try
            {
                endLoadAction?.Invoke();
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }

        }

        public void OnLoadProgress(float progress)
        {
            try
            {
                loadProgressAction?.Invoke(progress);
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
        }

        public void OnStartUnLoad()
        {
            try
            {
                startUnloadAction?.Invoke();
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
        }
    }

    /// <summary>
    /// 场景控制器
    /// </summary>
    public class SceneCtrl : BaseCtrl
    {

        /// <summary>
        /// 场景管理信息
        /// </summary>
        private SceneContent content = new SceneContent();
        /// <summary>
        /// 场景加载进度组件
        /// </summary>
        private AsyncOperation loadSceneOperation;

        /// <summary>
        /// Only the callback overload stores loadSceneOperation, so this polling drives progress
        /// and end callbacks for that path alone.
        /// </summary>
        private void Update()
        {
            if (!content.IsLoading)
            {
                return;
            }

            if (loadSceneOperation == null)
            {
                return;
            }

            // Progress is reported before the isDone test, so listeners get the last progress
            // value before OnEndLoad. The flag and operation are cleared before OnEndLoad, so a
            // new load started from the end callback passes CheckIsLoadingScene.
            content.OnLoadProgress(loadSceneOperation.progress);
            if (loadSceneOperation.isDone)
            {
                content.IsLoading = false;
                loadSceneOperation = null;
                content.OnEndLoad();

            }
        }

        /// <summary>
        /// 是否正在加载场景
        /// </summary>
        public bool IsLoadingScene
        {
            get { return content.IsLoading; }
        }

        /// <summary>
        /// 当前场景名
        /// </summary>
        public string CurrentSceneName { get { return content.SceneName; } }

        /// <summary>
        /// 同步加载场景
        /// 此方法会造成黑屏严重协助！！！不推荐使用，如需使用请优化
        /// </summary>
        /// <param name="sceneName"></param>
        public void LoadScene(string sceneName, string scenePath)
        {
            // Sets neither the content nor the loading flag, so CurrentSceneName keeps its
            // previous value after this call.
            if (CheckIsLoadingScene(sceneName))
                return;

            BM.AssetComponent.LoadScene(scenePath);
            SceneManager.LoadScene(sceneName);
        }

        /// <summary>
        /// 异步加载场景
        /// </summary>
        /// <param name="sceneName"></param>
        public async ETTask LoadSceneAsync(string sceneName,string scenePath)
        {
            if (CheckIsLoadingScene(sceneName))
                return;

            //设置状态为加载中，场景加载完才结束
            content.SceneName = sceneName;
            content.IsLoading = true;
            try
            {
                await BM.AssetComponent.LoadSceneAsync(scenePath);
                AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);
                await ETTaskUtils.WaitUntil(() => operation.isDone);
            }
            finally
            {
                // Clears the flag even if an await throws, so a failed load does not block later
                // loads.
                content.IsLoading = false;
            }
        }

        /// <summary>
        /// 异步加载场景
        /// </summary>
        /// <param name="sceneName"></param>
        public void LoadSceneAsync(string sceneName, string scenePath, Action onStart, Action<float> onProgress, Action onDone, Action onUnload)
        {
            if (CheckIsLoadingScene(sceneName))
                return;

            try
            {
                //先进行引擎中的校验
                content.OnStartUnLoad();
                //校验无误后自动清理引擎各种数据缓存
                BaseEntity.TimerCtrl.AutoClearOnLoadScene();
                BaseEntity.GameObjectPool.AutoClearOnLoadScene();

                //内容信息重置
                content.ClearContent();
                content.SetContent(sceneName, onStart, onProgress, onDone, onUnload);

                //设置状态为加载中
                content.IsLoading = true;

                Debug.Log("begin load scene ab res path1:" + sceneName);

                // The scene asset is loaded synchronously before Unity's async load starts, and
                // OnStartLoad fires between the two.
                BM.AssetComponent.LoadScene(scenePath);
                Debug.Log("load scene path ab res finish!:" + sceneName);
                content.OnStartLoad();
                Debug.Log("load scene start!:" + sceneName);
                // From here, Update polls this operation each frame until it is done.
                loadSceneOperation = SceneManager.LoadSceneAsync(sceneName);
            }
            catch (Exception ex)
            {
                // Only the flag is reset. Content keeps the new name and callbacks, and onDone is
                // not called for this attempt.
                content.IsLoading = false;
                Debug.LogError(ex);
            }
        }

        private bool CheckIsLoadingScene(string sceneName)
        {
            if (content.IsLoading)
            {
                Debug.LogError("Error:重复加载场景" + sceneName + "，正在加载场景" + content.SceneName + "中。。。");
                return true;
            }
            return false;
        }
    }
}
