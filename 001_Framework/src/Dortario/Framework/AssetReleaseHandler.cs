/*
 * Holds one loaded resource path and, on Release, unloads it through the loader in a later update,
 * then nulls the path so CanRelease reports false afterwards.
 */
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    public class AssetReleaseHandler
    {
        public string ResPath { get; private set; }
        public AssetReleaseHandler(string path)
        {
            this.ResPath = path;
        }
        public virtual bool CanRelease()
        {
            return !string.IsNullOrEmpty(ResPath);
        }

        public virtual void Release()
        {
            ReleaseAsync().Coroutine();
        }

        protected virtual void Clear()
        {
            ResPath = null;
        }

        /// <summary>
        /// The wait moves the unload out of the caller's update into a later one; Clear runs only
        /// after Unload has been called.
        /// </summary>
        private async ETTask ReleaseAsync()
        {
            await new WaitForUpdate();
            BaseEntity.LoaderCtrl.Unload(ResPath);
            Clear();
        }
    }
}
