/*
 * Abstract contract for a cloud-save backend: Login, LoginOut, CloudSave and CloudRecovery start
 * requests, and the matching On methods receive their outcomes as CloudSaveCtrl forwards them.
 */
using UnityEngine;

namespace Dortario.Framework
{
    public abstract class BaseCloudSave
    {
        public abstract string Name { get; }

        public abstract void Awake();

        public abstract void Login();
        public abstract void OnLoginSuccess(string id);
        public abstract void OnLoginFail();
        public abstract void LoginOut();
        public abstract void OnLoginOutSuccess();
        public abstract void OnLoginOutFail();
        public abstract void WriteTemporaryData(string json);
        public abstract void ClearTemporaryData();
        public abstract void CloudSave();
        public abstract void OnCloudSaveSuccess();
        public abstract void OnCloudSaveFail();
        public abstract void CloudRecovery();
        public abstract void OnCloudRecoverySuccess(string json);
        public abstract void OnCloudRecoveryIsEmpty();
        public abstract void OnCloudRecoveryFail();
        public abstract void ClearCloudSave();

        public virtual bool IsLogin()
        {
            // Default login test: a user counts as logged in when "CloudSaveKey" holds a value
            // other than the fallback "Test", so a missing key counts as logged out.
            return PlayerPrefs.GetString("CloudSaveKey", "Test")!="Test";
        }
    }
}
