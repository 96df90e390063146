/*
 * Defines the platform bridge contract with do-nothing defaults. Only the account login pair is
 * abstract. Every other member either does nothing or returns a fixed placeholder such as 0,
 * false, an empty string, "default-version" or "default-ssid". Platform subclasses override just
 * the members they support, so callers can use any member on any platform.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Dortario.Game
{
    public abstract class NativeBaseHelper
    {
        public virtual string Name => "Default";

        /// <summary>
        /// In the Android subclass, the callback given here is invoked by OnAccountLoginSuccess
        /// with the token.
        /// </summary>
        public abstract void AccountLogin(Action<string> callback);
        public abstract void OnAccountLoginSuccess(string token);

        /// <summary>
        /// Non-virtual, so every platform reads Unity's SystemInfo.deviceUniqueIdentifier directly.
        /// </summary>
        public string DeviceIdentifier => SystemInfo.deviceUniqueIdentifier;

        public virtual int GetPlatform()
        {
            return 0;
        }
        public virtual void Event(string title, string info) { }
        public virtual void EventAdjust(string number, string current, string purchaseToken, string productId, int purchaseType, string orderId) { }
        public virtual void EventShare(string token, string category, string action, string label) { }

        public virtual string GetVersionName()
        {
            return "default-version";
        }

        public virtual string GetSSID()
        {
            return "default-ssid";
        }
        public virtual void GoComment()
        {
        }

        public virtual bool IsEnableNotification()
        {
            return false;
        }

        public virtual void NormalVibrate() { }
        public virtual void Vibrate(float t) { }

        public virtual void RestartOrKillApp()
        {
            // Application.Quit is ignored in the Unity editor, and NativeAndroidHelper does not
            // override this method.
            Application.Quit();
        }
        public virtual bool IsPrivacySettingsButtonEnabled()
        {
            return false;
        }
        public virtual void ResetPrivacySettings()
        {

        }
        public virtual string GetHwAttributionValue()
        {
            // The default attribution value is the string "0", not an empty string.
            return "0";
        }

        public virtual string GetHwABTestValue()
        {
            return string.Empty;
        }

        public virtual void SetUserABTestGetState(bool success)
        {

        }

        public virtual void SubmitUserUuidData(string uid, string deviceId, string serverId)
        {

        }

        public virtual string GetCurrentPlatformChannel()
        {
            return string.Empty;
        }

        public virtual bool IsDevicesRoot()
        {
            return false;
        }

        public virtual string GetSignatureHashCode(int shatype)
        {
            return string.Empty;
        }
        public virtual string GetPackageName()
        {
            return string.Empty;
        }
        public virtual string GetVerifyInfo1()
        {
            return "";
        }
        public virtual string GetVerifyInfo2()
        {
            return "";
        }
        public virtual void GetAdjustAdid()
        {
        }

        public virtual void SetHotfix_version(string version)
        {

        }

        public virtual void SetRemoveAdsStatus(bool removeAdsStatus)
        {

        }

        public virtual void TrackRewardButtonClick(string adPos)
        {

        }

        public virtual string GetFireBaseABTestValue()
        {
            return string.Empty;
        }
        public virtual void SetABTestValue(string abtestValue)
        {

        }

        public virtual void CheckIfUserIsUSUser()
        {

        }

        /// <summary>
        /// The default discards the event. NativeAndroidHelper overrides it to serialize paramDic
        /// to JSON.
        /// </summary>
        public virtual void TrackAppLovinEvent(string eventName, Dictionary<string, object> paramDic = null)
        {

        }
    }
}
