/*
 * Supplies fixed values for the NativeBaseHelper members it overrides: platform 1, version
 * "0.0.0", channel "EDITOR", a sample package name and a device that is never rooted. Its event,
 * share, restart and login overrides do nothing, and OnAccountLoginSuccess throws.
 */
using System;
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Game
{
    public class NativeEditorHelper : NativeBaseHelper
    {
        public override string Name
        {
            get
            {
                return "Editor";
            }
        }
        public override int GetPlatform()
        {
            return 1;
        }

        public override string GetVersionName()
        {
            return "0.0.0";
        }

        public override void Event(string title, string dic)
        {

        }
        public override void EventShare(string token, string category, string action, string label)
        {

        }

        public override void RestartOrKillApp() { }

        public override string GetCurrentPlatformChannel()
        {
            return "EDITOR";
        }

        public override bool IsDevicesRoot()
        {
            return false;
        }

        public override string GetSignatureHashCode(int shatype)
        {
            // shatype 1 selects the first string; any other value, including 0 or 2, gets the
            // second one.
            return shatype == 1 ? "zx365da:dadsa451d5FD" : "zx365da:dadsa4:5:1:d5:FD";
        }

        public override string GetPackageName()
        {
            return "com.example.unityEditor";
        }

        public override void AccountLogin(Action<string> callback)
        {
        }

        public override void OnAccountLoginSuccess(string token)
        {
            // Throws every time, so NativeCtrl.OnAccountLoginSuccess must not be reached while
            // this helper is the active one.
            throw new Exception("不需要实现");
        }
    }
}
