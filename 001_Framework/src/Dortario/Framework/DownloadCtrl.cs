/*
 * Runs a resource bundle update and relays its progress to the caller's DownloadActionGroup.
 * StartDownLoad stores the group and starts DownLoad, which either checks the given packages for
 * updates or uses a supplied UpdateBundleDataInfo, logs the size, wires the update's callbacks to
 * the group and starts the download. As a Unity component it also pumps AssetComponent each frame,
 * force-unloads all assets on low memory and cancels the update when destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ET;
using BM;

namespace Dortario.Framework
{
	public class DownloadCtrl : BaseCtrl
	{
		private UpdateBundleDataInfo updateBundleDataInfo;
		private DownloadActionGroup actionGroup;

		void Update()
        {
            AssetComponent.Update();
        }

        void OnLowMemory()
        {
            AssetComponent.ForceUnLoadAll();
        }

        void OnDestroy()
        {
            Cancel();
        }

        public void StartDownLoad(Dictionary<string, bool> updatePackages, UpdateBundleDataInfo updateInfo, DownloadActionGroup actGroup)
        {
            this.actionGroup = actGroup;
            DownLoad(updatePackages, updateInfo).Coroutine();
        }

        public void Cancel()
        {
            updateBundleDataInfo?.CancelUpdate();
        }

        /// <summary>
        /// updatePackageBundle is only consulted when updateInfo is null.
        /// </summary>
        private async ETTask DownLoad(Dictionary<string, bool> updatePackageBundle, UpdateBundleDataInfo updateInfo = null)
        {
            if (null == updateInfo)
            {
                updateBundleDataInfo = await AssetComponent.CheckAllBundlePackageUpdate(updatePackageBundle);
            }
            else
            {
                updateBundleDataInfo = updateInfo;
            }
            updateBundleDataInfo.ClearErrorInfo();
            // The download is still started when nothing needs updating, because the version file
            // still has to be updated.
            if (!updateBundleDataInfo.NeedUpdate)
            {
                Debug.Log("注意：不需要更新资源，但是需要更新版本文件！");
            }
            var updateSize = updateBundleDataInfo.NeedUpdateSize;
            // Integer division truncates: 1,536 bytes logs as 1 kb, and 3,145,728 bytes logs as 3
            // mb.
            if (updateSize <= 1024L)
            {
                Debug.LogFormat("需要更新, 总大小: {0} b", updateSize);
            }
            else if (updateSize <= 1048576L)
            {
                Debug.LogFormat("需要更新, 总大小: {0} kb", updateSize / 1024L);
            }
            else
            {
                Debug.LogFormat("需要更新, 总大小: {0} mb", updateSize / 1024L / 1024L);
            }

            updateBundleDataInfo.DownLoadFinishCallback += () =>
            {
                actionGroup?.OnDownloadFinish?.Invoke();
                // Dropping the group after finish or error means later callbacks from the same
                // update reach no one.
                actionGroup = null;
            };

            updateBundleDataInfo.ProgressCallback += (p) =>
            {
                actionGroup?.OnDownloading?.Invoke(updateBundleDataInfo.NeedUpdateSize, updateBundleDataInfo.FinishUpdateSize,  p);
            };

            updateBundleDataInfo.DownLoadSpeedCallback += (s) =>
            {
                actionGroup?.OnDownloadingSpeed?.Invoke(s);
            };

            updateBundleDataInfo.ErrorCancelCallback += () =>
            {
                Debug.LogError("下载取消");
                actionGroup?.OnDownloadError?.Invoke();
                actionGroup = null;
            };

            AssetComponent.DownLoadUpdate(updateBundleDataInfo).Coroutine();
        }
    }

    public class DownloadActionGroup
    {
        public Action OnDownloadFinish;
        public Action<long, long, float> OnDownloading;
        public Action<int> OnDownloadingSpeed;
        public Action OnDownloadError;
    }
}
