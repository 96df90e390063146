/*
 * Forwards native-platform requests, such as analytics events, device and app info, privacy
 * settings, account login, A/B test values and ad tracking, to one helper object that InitCtrl
 * creates. Every public member passes its arguments straight to that helper and returns its result
 * unchanged. InitCtrl must run before any other member, since the helper field is null until then.
 * SubmitUserUuidData is the one method that gathers its own inputs: it reads the account uid, the
 * device identifier and the server id from GameEntity before forwarding them.
 */
using UnityEngine;
using Dortario.Framework;
using System;
using System.Collections.Generic;

namespace Dortario.Game
{
    public class NativeCtrl : BaseCtrl
    {
        /// <summary>
        /// The single helper that every call goes through; it stays null until InitCtrl assigns it.
        /// </summary>
        NativeBaseHelper nativeHelper;

        public override void InitCtrl()
        {
            // Always creates the Android helper, whatever platform is running; no code here
            // selects NativeEditorHelper.
            nativeHelper = new NativeAndroidHelper();
            Debug.Log("NativeHepler Init Name:" + nativeHelper.Name);
        }

        public int GetPlatform()
        {
            return nativeHelper.GetPlatform();
        }

        public void Event(string title, string info)
        {
            nativeHelper.Event(title, info);
        }

        public void EventAdjust(string number, string currency, string purchaseToken, string productId, int purchaseType, string orderId)
        {
            nativeHelper.EventAdjust(number, currency, purchaseToken, productId, purchaseType, orderId);
        }

        /// <summary>
        /// action and label default to empty strings, and those empty strings are forwarded, not
        /// null.
        /// </summary>
        public void EventShare(string token, string category, string action = "", string label = "")
        {
            nativeHelper.EventShare(token, category, action, label);
        }

        public string GetVersionName()
        {
            return nativeHelper.GetVersionName();
        }

        public void GoComment()
        {
            nativeHelper.GoComment();
        }

        public bool IsEnableNotification()
        {
            return nativeHelper.IsEnableNotification();
        }

        public void RestartOrKillApp()
        {
            nativeHelper.RestartOrKillApp();
        }

        public string GetSSID()
        {
            return nativeHelper.GetSSID();
        }

        public void ResetPrivacySettings()
        {
            nativeHelper.ResetPrivacySettings();
        }

        public bool IsPrivacySettingsButtonEnabled()
        {
            return nativeHelper.IsPrivacySettingsButtonEnabled();
        }

        public string DeviceIdentifier
        {
            get
            {
                return nativeHelper.DeviceIdentifier;
            }
        }

        public void SubmitUserUuidData()
        {
            // Reads the identifier through the registered GameEntity.NativeCtrl instance and not
            // through nativeHelper directly; the uid is converted to a string and ServerId is
            // passed as it stands.
            var deviceId = GameEntity.NativeCtrl.DeviceIdentifier;
            nativeHelper.SubmitUserUuidData(GameEntity.Account.AccountInfo.Uid.ToString(), deviceId.ToString(),GameEntity.Login.ServerId);
        }

        public string GetCurrentPlatformChannel()
        {
            return nativeHelper.GetCurrentPlatformChannel();
        }

        public bool IsDevicesRoot()
        {
            return nativeHelper.IsDevicesRoot();
        }

        public string GetSignatureHashCode(int shatype)
        {
            return nativeHelper.GetSignatureHashCode(shatype);
        }

        public string GetPackageName()
        {
            return nativeHelper.GetPackageName();
        }

        public string GetHwAttributionValue()
        {
            return nativeHelper.GetHwAttributionValue();
        }

        public string GetHwABTestValue()
        {
            return nativeHelper.GetHwABTestValue();
        }

        public void SetUserABTestGetState(bool success)
        {
            nativeHelper.SetUserABTestGetState(success);
        }

        public void SetRemoveAdsStatus(bool removeAdsStatus)
        {
            nativeHelper.SetRemoveAdsStatus(removeAdsStatus);
        }

        public string GetVerifyInfo1()
        {
            return nativeHelper.GetVerifyInfo1();
        }

        public string GetVerifyInfo2()
        {
            return nativeHelper.GetVerifyInfo2();
        }
        
        /// <summary>
        /// The callback is handed to the helper, so whether and when it runs depends on that
        /// implementation; the editor helper never invokes it.
        /// </summary>
        public void AccountLogin(Action<string> callback)
        {
            nativeHelper.AccountLogin(callback);
        }

        public void OnAccountLoginSuccess(string token)
        {
            nativeHelper.OnAccountLoginSuccess(token);
        }

        public void TrackRewardButtonClick(string adPos)
        {
            nativeHelper.TrackRewardButtonClick(adPos);
        }

        public void GetAdjustAdid()
        {
            nativeHelper.GetAdjustAdid();
        }

        public string GetFireBaseABTestValue()
        {
            return nativeHelper.GetFireBaseABTestValue();
        }

        public void SetHotfix_version(string version)
        {
            nativeHelper.SetHotfix_version(version);
        }

        public void SetABTestValue(string abtestValue)
        {
            nativeHelper.SetABTestValue(abtestValue);
        }

        public void CheckIfUserIsUSUser()
        {
            nativeHelper.CheckIfUserIsUSUser();
        }

        /// <summary>
        /// paramDic defaults to null and is forwarded as null when omitted.
        /// </summary>
        public void TrackAppLovinEvent(string eventName, Dictionary<string, object> paramDic=null)
        {
            nativeHelper.TrackAppLovinEvent(eventName, paramDic);
        }
    }
}
