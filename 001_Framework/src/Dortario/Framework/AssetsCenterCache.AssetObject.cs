/*
 * Holds the per-asset cache record for AssetsCenterCache: the path, the loaded object, the bundle
 * name, a reference count, the load status and two lists of bundle loaders. Release resets every
 * field to its default so the record can be reused.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using Object = UnityEngine.Object;

namespace Dortario.Framework
{
    public partial class AssetsCenterCache : IReleaseable
    {
        public class AssetObject
        {
            public string path;
            public bool isScene = false;
            public int refCount = 0;
            public Object asset;
            public int refCheckRate = 0; //<=0 表示不自动释放
            public AssetObjectStatus status = AssetObjectStatus.None;
            public string abname;
            public List<ILOADER_FOR_AB> releasePackages = new List<ILOADER_FOR_AB>();
            public List<ILOADER_FOR_AB> newReleasePack = new List<ILOADER_FOR_AB>();
            public AssetBundlePackInfo.AssetInfo assetInfo;
            public void Release()
            {
                this.status = AssetObjectStatus.None;
                this.abname = null;
                this.asset = null;
                this.path = null;
                this.refCount = 0;
               
                this.refCheckRate = 0;
                // Both lists are cleared rather than replaced, so any code holding these list
                // references also sees them emptied.
                this.releasePackages.Clear();
                this.newReleasePack.Clear();
                this.isScene = false;
                this.assetInfo = null;
            }
        }

    }
}
