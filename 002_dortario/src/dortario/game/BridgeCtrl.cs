/*
 * Connects Unity with the Android side. Its public string-parameter methods are entry points
 * called from native code; each logs the payload and forwards it to the ads, account, tracking or
 * cloud-save controller. The Call and CallStatic wrappers invoke Java methods on the current Unity
 * activity, which InitCtrl fetches. Until InitCtrl has set it, or if it came back null, every
 * wrapper does nothing and the returning one yields the default value.
 */
using System;
using Dortario.Framework;
using UnityEngine;
using Object = System.Object;

namespace Dortario.Game
{
    [OPS.Obfuscator.Attribute.DoNotObfuscateClass]
    public class BridgeCtrl: BaseCtrl
    {
        /// <summary>
        /// Handle to the current activity, set only by InitCtrl and used by every Call and
        /// CallStatic wrapper.
        /// </summary>
        private AndroidJavaObject JO;

        #region CallBack   SDK到Unity的回调
        /// <summary>
        /// Unity端的美版用户判断回调方法
        /// </summary>
        public void CheckIfUserIsUSUser(string isUSUser)
        {
            Debug.Log("CheckIfUserIsUSUser: " + isUSUser);
            // Only the exact string "1" marks a US user; any other value, including null, sets
            // false.
            GameEntity.ABTest.IsUSUser = (isUSUser == "1") ? true : false;
        }   

        /// <summary>
        ///     准备成功回调
        /// </summary>
        /// <param name="msg"></param>
        public void RewardADCached(string msg)
        {
            // The ad callbacks forward to AdsCtrl, and their msg text is only logged.
            Debug.Log("RewardADCached " + msg);
            GameEntity.AdsCtrl.Cached();
        }

        /// <summary>
        ///     广告播放成功回调
        /// </summary>
        /// <param name="msg"></param>
        public void RewardADSuccess(string msg)
        {
            Debug.Log("RewardADSuccess " + msg);
            GameEntity.AdsCtrl.RewardSuccess();
        }

        /// <summary>
        ///     广告播放失败回调
        /// </summary>
        /// <param name="msg"></param>
        public void RewardADFail(string msg)
        {
            Debug.Log("RewardADFail " + msg);
            GameEntity.AdsCtrl.RewardFail();
        }
        
        public void OnGetAdjustAdid(string adid)
        {
            // The id is saved locally before the request that submits it is started.
            GameEntity.DataCtrl.BaseData.SetAdjustAdid(adid);
            GameEntity.WebRequest.RequestSubmitAdjustAdid(adid).Coroutine();
        }

        public void GoogleLoginSuccess(string idToken)
        {
            Debug.Log("GoogleLoginSuccess");
            GameEntity.NativeCtrl.OnAccountLoginSuccess(idToken);
        }
        
        public void GoogleEmailSave(string email)
        {
            Debug.Log("GoogleEmailSave " + email);
            GameEntity.EventTrackCtrl.ReportUserEmail(email);
        }

        /// <summary>
        /// The account callbacks and the cloud-save callbacks below pass results straight to
        /// CloudSaveCtrl. Only the account and the loaded value are forwarded as data; the other
        /// result strings are only logged.
        /// </summary>
        public void LoginSuccess(string account)
        {
            Debug.Log("LoginSuccess " + account);
            GameEntity.CloudSaveCtrl.LoginSuccess(account);
        }

        public void LoginOutSuccess(string result)
        {
            Debug.Log("LoginOutSuccess " + result);
            GameEntity.CloudSaveCtrl.LoginOutSuccess();
        }

        public void LoginOutFail(string result)
        {
            Debug.Log("LoginOutFail " + result);
            GameEntity.CloudSaveCtrl.LoginOutFail();
        }

        public void LoginFail(string result)
        {
            Debug.Log("LoginFail " + result);
            GameEntity.CloudSaveCtrl.LoginFail();
        }
        
        public void SaveCloudSuccess(string result)
        {
            Debug.Log("SaveCloudSuccess " + result);
            GameEntity.CloudSaveCtrl.SaveCloudSuccess();
        }

        public void SaveCloudFail(string result)
        {
            Debug.Log("SaveCloudFail " + result);
            GameEntity.CloudSaveCtrl.SaveCloudFail();
        }

        public void LoadCloudSuccess(string value)
        {
            Debug.Log("LoadCloudSuccess " + value);
            GameEntity.CloudSaveCtrl.LoadCloudSuccess(value);
        }

        public void LoadCloudFail(string result)
        {
            Debug.Log("LoadCloudFail " + result);
            GameEntity.CloudSaveCtrl.LoadCloudFail();
        }

        public void LoadCloudIsEmpty(string result)
        {
            Debug.Log("LoadCloudIsEmpty: " + result);
            GameEntity.CloudSaveCtrl.LoadCloudIsEmpty();
        }

        #endregion

        #region Calls    Unity端调用SDK相关方法

        public override void InitCtrl()
        {
            // 与Java层交互对象
            var playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // Reads UnityPlayer's static currentActivity field to get the activity that hosts the
            // player.
            JO = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
        }

        /// <summary>
        /// Calls the android method.
        /// </summary>
        /// <param name="methodName">Method name.</param>
        /// <param name="args">Arguments.</param>
        public void Call<T>(string methodName, T[] args)
        {
            if (JO != null)
                JO.Call<T>(methodName, args);
        }
        
        public void Call(string methodName, params object[] args)
        {
            if (JO != null)
                JO.Call(methodName, args);
        }

        /// <summary>
        ///     Calls the android method.
        /// </summary>
        /// <param name="methodName">Method name.</param>
        /// <param name="args">Arguments.</param>
        public void CallStatic<T>(string methodName, T[] args)
        {
            // CallStatic invokes a static method of the activity object's Java class, not an
            // instance method.
            if (JO != null)
                JO.CallStatic<T>(methodName, args);
        }
        
        public void CallStatic(string methodName, params object[] args)
        {
            if (JO != null)
                JO.CallStatic(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            // Returns default(ReturnType), e.g. null or false, when there is no activity object.
            var result = default(ReturnType);
            if (JO != null)
                return JO.Call<ReturnType>(methodName, args);
            return result;
        }
        #endregion
    }
}
