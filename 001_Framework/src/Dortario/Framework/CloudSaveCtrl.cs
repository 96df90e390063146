/*
 * Routes cloud-save requests and results through a single BaseCloudSave helper chosen at runtime.
 * InitCtrlByHelper<T> must run first, because every other member dereferences that helper. Saving
 * is allowed only when the user is logged in and CanUpload is set, and recovery only when logged
 * in. Result callbacks forward to the helper and then raise a named event through
 * BaseEntity.EventCtrl, except save success and failure, which raise none.
 */
using UnityEngine;

namespace Dortario.Framework
{
    public class CloudSaveCtrl :BaseCtrl
    {
        public bool CanUpload { get; private set;}

        private BaseCloudSave m_baseCloudSave;

        public void InitCtrlByHelper<T>() where T : BaseCloudSave, new()
        {
            m_baseCloudSave = new T();
            m_baseCloudSave.Awake();
            // CanUpload starts as the login state at init; after that only SetCanUpload changes
            // it, so a later login does not turn uploading on.
            CanUpload = IsLogin;
            Debug.Log("Cloud Hepler Init Name:" + HelperName);
        }

        public string HelperName
        {
            get
            {
                return m_baseCloudSave.Name;
            }
        }

        public bool IsLogin
        {
            get
            {
                return m_baseCloudSave.IsLogin();
            }
        }

        public string LoginAccont
        {
            get
            {
                // Reads the same key as BaseCloudSave.IsLogin, so when nothing is stored this
                // returns the fallback "Test".
                return PlayerPrefs.GetString("CloudSaveKey", "Test"); 
            }
        }

        public void CloudLogin()
        {
           m_baseCloudSave.Login();
        }

        public void CloudLoginOut()
        {
            m_baseCloudSave.LoginOut();
        }

        public void SetCanUpload(bool isupload)
        {
            CanUpload = isupload;
        }

        public void CloudSave()
        {
            // Returns silently when the user is logged out or uploads are disabled; no callback or
            // event follows in that case.
            if (!IsLogin || !CanUpload) return;
            m_baseCloudSave.CloudSave();
        }

        public void CloudRecovery()
        {
            if (!IsLogin) return;
            m_baseCloudSave.CloudRecovery();
        }


        public void DiscardTempData()
        {
            m_baseCloudSave.ClearTemporaryData();
        }

        public void LoginSuccess(string accoundtId)
        {
            // The helper's handler runs before the event fires, so event listeners run after it.
            m_baseCloudSave.OnLoginSuccess(accoundtId);
            BaseEntity.EventCtrl.TriggerEvent("Event_CloudSave_LoginSuccess");
        }

        public void LoginFail()
        {
            m_baseCloudSave.OnLoginFail();
            BaseEntity.EventCtrl.TriggerEvent("Event_CloudSave_LoginFail");
        }

        public void LoginOutSuccess()
        {
            m_baseCloudSave.OnLoginOutSuccess();
            BaseEntity.EventCtrl.TriggerEvent("Event_CloudSave_LogoutSuccess");
        }
        public void LoginOutFail()
        {
            m_baseCloudSave.OnLoginOutFail();
            BaseEntity.EventCtrl.TriggerEvent("Event_CloudSave_LogoutFail");
        }
        
        public void SaveCloudSuccess()
        {
            m_baseCloudSave.OnCloudSaveSuccess();
        }
        public void SaveCloudFail()
        {
            m_baseCloudSave.OnCloudSaveFail();
        }
        
        public void LoadCloudSuccess(string msg)
        {
            m_baseCloudSave.OnCloudRecoverySuccess(msg);
            BaseEntity.EventCtrl.TriggerEvent("Event_CloudSave_RecoverySuccess");
        }
        public void LoadCloudFail()
        {
            m_baseCloudSave.OnCloudRecoveryFail();
            BaseEntity.EventCtrl.TriggerEvent("Event_CloudSave_RecoveryFail");
        }
        public void LoadCloudIsEmpty()
        {
            m_baseCloudSave.OnCloudRecoveryIsEmpty();
            BaseEntity.EventCtrl.TriggerEvent("Event_CloudSave_RecoveryIsEmpty");
        }
    }
}
