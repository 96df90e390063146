/*
 * Tracks one loaded resource. It keeps a manual reference count that decides when the resource may
 * be released, and a load status that callers set with LoadStart and then LoadFinish. GetObject
 * lets an awaiting caller wait until loading ends and then returns the loaded object, which is
 * null after a failed load.
 */
using System;
using ET;
using UnityEngine;

namespace Dortario.Framework{
    public class AssetObject : IReleaseable
    {
        public string ResourcePath { get; set; }

        public object Object { get; private set; }

        // 引用计数
        public int RefCount { get; private set; }

        // 状态
        public AssetObjectStatus Status { get; private set; }

        public void AddRefCount()
        {
            RefCount++;
        }

        public void SubRefCount()
        {
            // The count never drops below zero; an extra SubRefCount is logged and ignored.
            if (RefCount > 0)
            {
                RefCount--;
            }
            else
            {
                Debug.LogError("Error: Asset [" + ResourcePath + "]'s RefCount < 0!");
            }
        }

        // 可以释放
        public bool IsReleaseable()
        {
            return RefCount == 0;
        }

        public void LoadStart()
        {
            Status = AssetObjectStatus.Loading;
        }

        public void LoadFinish(object obj)
        {
            // A null result marks the load as Error rather than LoadDone.
            Status = (obj != null) ? AssetObjectStatus.LoadDone : AssetObjectStatus.Error;
            Object = obj;
        }

        public async ETTask<object> GetObject()
        {
            // Only the Loading status waits, polling through ETTaskUtils.WaitUntil. Any other
            // status returns Object immediately, and Object may still be null.
            if (Status == AssetObjectStatus.Loading)
            {
                await ETTaskUtils.WaitUntil(() =>
                {
                    return Status != AssetObjectStatus.Loading;
                });
            }
            return Object;
        }
    }
}
