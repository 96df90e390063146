/*
 * Implements NativeBaseHelper for Android by forwarding almost every call to
 * GameEntity.BridgeCtrl.Call. The string argument names the native method, and the remaining
 * arguments are passed through in order. A few members keep local state. The version name is
 * cached after the first query, and the account login callback is held until success is reported.
 * Analytics parameters are serialized to JSON before being passed on. Vibration goes through
 * Vibrate, whose body here is empty.
 */
using UnityEngine;
using System;

namespace Dortario.Game
{
    public class NativeAndroidHelper : NativeBaseHelper
    {
        string _versionName;
        public override string Name => "Android";

        public override int GetPlatform()
        {
            // Returns 2, where the base class returns 0.
            return 2;
        }
        public override void Event(string title, string info)
        {
            // The title and info are forwarded unchanged to the native "Event" method.
            GameEntity.BridgeCtrl.Call("Event", title, info);
        }

        public override void EventAdjust(string number, string current, string purchaseToken, string productId, int purchaseType, string orderId)
        {
            // The six purchase arguments are passed in declaration order, with purchaseType as the
            // only int among them.
            GameEntity.BridgeCtrl.Call("EventAdjust", number, current, purchaseToken, productId, purchaseType, orderId);
        }
        public override void EventShare(string token, string category, string action, string label)
        {
            GameEntity.BridgeCtrl.Call("EventShare", token, category, action, label);
        }
        public override string GetVersionName()
        {
            // The native version is fetched once; later calls return the cached value.
            if (string.IsNullOrEmpty(_versionName))
            {
                try
                {

                    var versionName = GameEntity.BridgeCtrl.Call<string>("GetVersion");
                    // An empty native reply and any exception both fall back to "0.0.1". That
                    // value is non-empty, so it is cached too and the bridge is not asked again.
                    _versionName = string.IsNullOrEmpty(versionName) ? "0.0.1" : string.Copy(versionName);
                }
                catch (Exception ex)
                {
                    Debug.LogError("NativeAndroidHelper GetVersionName error: " + ex.Message);
                    _versionName = "0.0.1";
                }
            }
            return _versionName;
        }

        public override void CheckIfUserIsUSUser()
        {
            GameEntity.BridgeCtrl.Call("CheckIfUserIsUSUser");
        }

        public override void GoComment()
        {
            GameEntity.BridgeCtrl.Call("showComment");
        }

        public override bool IsEnableNotification()
        {
            return GameEntity.BridgeCtrl.Call<bool>("IsEnableNotification");
        }

        public override void NormalVibrate()
        {
            // Delegates to Vibrate with 50, but the Android override of Vibrate does nothing, so
            // this call has no effect here.
            Vibrate(50);
        }
        public override void Vibrate(float t)
        {
        }

        public override string GetSSID()
        {
            return GameEntity.BridgeCtrl.Call<string>("GetSSID");
        }
        public override bool IsPrivacySettingsButtonEnabled()
        {
            return GameEntity.BridgeCtrl.Call<bool>("IsPrivacySettingsButtonEnabled");
        }
        public override void ResetPrivacySettings()
        {
            GameEntity.BridgeCtrl.Call("ResetPrivacySettings");
        }
        public override string GetHwAttributionValue()
        {
            return GameEntity.BridgeCtrl.Call<string>("GetHwAttributionValue");
        }
        public override string GetHwABTestValue()
        {
            return GameEntity.BridgeCtrl.Call<string>("GetHwABTestValue");
        }
        public override void SetUserABTestGetState(bool success)
        {
            GameEntity.BridgeCtrl.Call("SetUserABTestGetState", success);
        }

        public override void SubmitUserUuidData(string uid, string deviceId, string serverId)
        {
            GameEntity.BridgeCtrl.Call("SubmitUserUuidData", uid, deviceId, serverId);
        }

        public override string GetCurrentPlatformChannel()
        {
            // The native method name differs from this member's name: it is "GetCurrentPlatform".
            return GameEntity.BridgeCtrl.Call<string>("GetCurrentPlatform");
        }
        public override bool IsDevicesRoot()
        {
            return GameEntity.BridgeCtrl.Call<bool>("IsDevicesRoot");
        }

        public override string GetSignatureHashCode(int shatype)
        {
            // shatype is passed to the bridge unchanged.
            return GameEntity.BridgeCtrl.Call<string>("GetSignatureHashCode", shatype);
        }

        public override string GetPackageName()
        {
            return GameEntity.BridgeCtrl.Call<string>("GetPackageName");
        }

        public override string GetVerifyInfo1()
        {
            // The bridge method names differ from the member names: GetVerifyInfo1 calls
            // "GetApplicationName" and GetVerifyInfo2 calls "GetPMName".
            return GameEntity.BridgeCtrl.Call<string>("GetApplicationName");
        }

        public override string GetVerifyInfo2()
        {
            return GameEntity.BridgeCtrl.Call<string>("GetPMName");
        }

        /// <summary>
        /// Holds the callback for one pending login. A second AccountLogin call before success
        /// replaces it.
        /// </summary>
        Action<string> _loginGoogleSuccessCallback;

        public override void AccountLogin(Action<string> callback)
        {
            _loginGoogleSuccessCallback = callback;
            GameEntity.BridgeCtrl.Call("GooglePlayLogin");
        }

        public override void OnAccountLoginSuccess(string googleIdToken)
        {
            // The callback is invoked once and then cleared, so a repeated success report does
            // nothing.
            _loginGoogleSuccessCallback?.Invoke(googleIdToken);
            _loginGoogleSuccessCallback = null;
        }

        public override void GetAdjustAdid()
        {
            GameEntity.BridgeCtrl.Call("GetAdjustAdid");
        }
        public override void SetHotfix_version(string version)
        {
            GameEntity.BridgeCtrl.Call("SetHotfix_version", version);
        }

        public override void SetRemoveAdsStatus(bool removeAdsStatus)
        {
            GameEntity.BridgeCtrl.Call("SetRemoveAdsStatus", removeAdsStatus);
        }

        public override void TrackRewardButtonClick(string adPos)
        {
            GameEntity.BridgeCtrl.Call("TrackRewardButtonClick", adPos);
        }

        public override string GetFireBaseABTestValue()
        {
            return GameEntity.BridgeCtrl.Call<string>("GetFireBaseABTestValue");
        }

        public override void SetABTestValue(string abtestValue)
        {
            GameEntity.BridgeCtrl.Call("SetABTestValue", abtestValue);
        }

        public override void TrackAppLovinEvent(string eventName, System.Collections.Generic.Dictionary<string, object> paramDic = null)
        {
            if (paramDic == null)
            {
                // A null dictionary becomes an empty one, so the bridge always receives the JSON
                // "{}" and never "null".
                paramDic = new System.Collections.Generic.Dictionary<string, object>();
            }

            // Json.NET turns the dictionary into a JSON object string.
            var param = Newtonsoft.Json.JsonConvert.SerializeObject(paramDic);
            GameEntity.BridgeCtrl.Call("TrackAppLovinEvent", eventName, param);
        }
    }
}
