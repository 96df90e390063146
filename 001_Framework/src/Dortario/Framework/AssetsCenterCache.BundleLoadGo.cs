/*
 * Defines the load states of a cached asset and a private pairing of a GameObject with a bundle
 * path. Its Release destroys the object immediately, then clears both fields.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using Object = UnityEngine.Object;

namespace Dortario.Framework
{
    public enum AssetObjectStatus
    {
        None,
        Loading,
        LoadDone,
        Error,
    }

    public partial class AssetsCenterCache : IReleaseable
    {
        private class BundleLoadGo
        {
            public GameObject gameObject;
            public string bundlePath;
            public void Release()
            {
                if(gameObject != null)
                    GameObject.DestroyImmediate(gameObject);
                gameObject = null;
                bundlePath = null;
            }
        }


    }

}
