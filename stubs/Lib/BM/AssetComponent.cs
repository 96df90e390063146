// Stand-in for BundleMaster (BM): the asset loader, reading assets by their project path from files under the Assets folder.
using System;
using System.Collections.Generic;
using System.IO;
using ET;
using UnityEngine;
using Object = UnityEngine.Object;

namespace BM
{
    public static class AssetComponent
    {
        static string s_AssetsFolder;
        static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        static readonly HashSet<string> s_Scenes = new HashSet<string>();

        /// <summary>The folder that "Assets/..." paths point into; by default the project's Assets folder (Application.dataPath).</summary>
        public static string AssetsFolder { get => s_AssetsFolder ?? Application.dataPath; set => s_AssetsFolder = value; }

        /// <summary>
        /// A text file (.txt, .bytes, .json) loads as a TextAsset. A path with no file is missing art and loads as a
        /// blank placeholder of the asked type; a missing text asset is null.
        /// </summary>
        public static T Load<T>(string assetPath) where T : Object
        {
            if (s_Assets.TryGetValue(assetPath, out var cached) && cached is T hit && hit != null) return hit;
            var relative = assetPath.StartsWith("Assets/") ? assetPath.Substring("Assets/".Length) : assetPath;
            var file = Path.Combine(Path.GetFullPath(AssetsFolder), relative);
            // The engine's loader takes a path without extension and gives text for a file, a placeholder for no file.
            var asset = Resources.Load(Path.ChangeExtension(file, null), typeof(T)) as T;
            if (asset == null)
            {
                Debug.LogError("BM.AssetComponent: cannot load " + assetPath);
                return null;
            }
            s_Assets[assetPath] = asset;
            return asset;
        }

        /// <summary>Makes a scene ready for SceneManager; a scene that has no file is an empty scene of that name.</summary>
        public static void LoadScene(string scenePath) => s_Scenes.Add(scenePath);

        public static async ETTask LoadSceneAsync(string scenePath)
        {
            await new WaitForUpdate();
            LoadScene(scenePath);
        }

        /// <summary>Per-frame work of the loader; assets here load at once, so there is none.</summary>
        public static void Update() { }

        public static void UnLoadByPath(string assetPath)
        {
            s_Scenes.Remove(assetPath);
            if (s_Assets.Remove(assetPath, out var asset)) Release(asset);
        }

        public static void UnLoadAllAssets()
        {
            foreach (var asset in s_Assets.Values) Release(asset);
            s_Assets.Clear();
            s_Scenes.Clear();
        }

        public static void ForceUnLoadAll() => UnLoadAllAssets();

        static void Release(Object asset)
        {
            if (asset != null) Object.DestroyImmediate(asset, true);
        }

        /// <summary>Every bundle is the local file itself, so nothing needs downloading.</summary>
        public static ETTask<UpdateBundleDataInfo> CheckAllBundlePackageUpdate(Dictionary<string, bool> bundlePackages)
        {
            var task = ETTask<UpdateBundleDataInfo>.Create();
            task.SetResult(new UpdateBundleDataInfo());
            return task;
        }

        public static async ETTask DownLoadUpdate(UpdateBundleDataInfo info)
        {
            await new WaitForUpdate();
            info.Finish();
        }
    }

    public class UpdateBundleDataInfo
    {
        bool m_Cancelled, m_Finished;
        public bool NeedUpdate => NeedUpdateSize > 0;
        public long NeedUpdateSize { get; private set; }
        public long FinishUpdateSize { get; private set; }
        public Action DownLoadFinishCallback;
        public Action<float> ProgressCallback;
        public Action<int> DownLoadSpeedCallback;
        public Action ErrorCancelCallback;

        public void ClearErrorInfo() => m_Cancelled = false;

        public void CancelUpdate()
        {
            if (m_Cancelled || m_Finished) return;
            m_Cancelled = true;
            ErrorCancelCallback?.Invoke();
        }

        internal void Finish()
        {
            if (m_Cancelled || m_Finished) return;
            m_Finished = true;
            FinishUpdateSize = NeedUpdateSize;
            ProgressCallback?.Invoke(1f);
            DownLoadFinishCallback?.Invoke();
        }
    }
}
