/*
 * Keeps the signed-in account's server data and a UID saved on the device, and compares the two at
 * login. InitCtrl reads the UID from PlayerPrefs. SetAccountInfo builds or refreshes the
 * AccountInfo from a login response and raises Account_SetAccountInfo_Success. SaveLocalUID writes
 * the UID back once it is known. Methods that read AccountInfo, such as UserIsSelf and
 * SetGoogleBind, need SetAccountInfo to have run first.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    public class AccountCtrl : BaseCtrl
    {
        private AccountInfo _accountInfo;
        public AccountInfo AccountInfo => _accountInfo;
        public string AccountIdToken { get; private set; }
        public bool IsUserIllegal { get; private set; }

        /// <summary>
        /// Only LoadLocalUID and SaveLocalUID set this; while it is false, m_UID holds no stored
        /// value and is not compared.
        /// </summary>
        bool m_IsLocalUIDExist; // 默认本地没有保存对应的key
        const string m_saveKey_UID = @"UID";
        ulong m_UID; // uid
        public override void InitCtrl()
        {
            LoadLocalUID();
        }

        public ulong GetLocalUIDOrDefault()
        {
            if (!m_IsLocalUIDExist)
            {
                return 99999;
            }
            else
            {
                return m_UID;
            }
        }

        public bool IsUIDVerifyPass()
        {
            // With nothing stored, as on a fresh install, there is no earlier UID to conflict
            // with, so the check passes.
            if (!m_IsLocalUIDExist)
            {
                return true;
            }
            else
            {
                return IsLocalUIDEquipsServerUID();
            }
        }

        bool IsLocalUIDEquipsServerUID()
        {
            return m_UID == GameEntity.Account.AccountInfo.Uid;
        }

        void LoadLocalUID()
        {
            // 在创角的时候可以判断本地有没有uid
            //先判断有没有登陆过
            m_IsLocalUIDExist = PlayerPrefs.HasKey(m_saveKey_UID);
            if (m_IsLocalUIDExist)
            {
                // HasKey has already returned true, so the "0" fallback is not used; a stored
                // value that is not a valid ulong makes Parse throw.
                m_UID = ulong.Parse(PlayerPrefs.GetString(m_saveKey_UID, "0"));
            }
        }

        public void SaveLocalUID(ulong uid)
        {
            // An unchanged UID skips the write and the tracking call.
            if (m_UID.Equals(uid))
            {
                return;
            }
            m_UID = uid;
            PlayerPrefs.SetString(m_saveKey_UID,m_UID.ToString());
            m_IsLocalUIDExist = true;

            //设置 ta uid
            if (HwGameConfig.Instance.Server == ServerType.Formal)
            {
                GameEntity.EventTrackCtrl.SetUserInfo_TA(TAUserPropertyType.UID);
            }
        }
        
        public void SetAccountInfo(LoginResData data)
        {
            if (_accountInfo == null)
            {
                // InviteCode goes into the uid parameter, so AccountInfo.Uid holds the same value
                // that LoginCtrl passes to SaveLocalUID.
                _accountInfo = new AccountInfo(data.Token, data.IsNew, data.InviteCode, data.Name, data.IsBind);    
            }
            else
            {
                _accountInfo.UpdateAccountInfo(data.Token, data.IsNew, data.InviteCode, data.Name, data.IsBind);
            }

            GameEntity.EventCtrl.TriggerEvent(
                EventArgsOne<ulong>.Create("Account_SetAccountInfo_Success", _accountInfo.Uid));
        }

        public void SetGoogleBind(bool bind)
        {
            _accountInfo.SetGoogleBind(bind);
        }

        public bool UserIsSelf(ulong uid)
        {
            return _accountInfo.Uid == uid;
        }

        public void BindAccount(Action<bool> action)
        {
            // The callback gets false for a null or empty token; AccountIdToken is replaced only
            // when a token arrives.
            GameEntity.NativeCtrl.AccountLogin(token =>
            {
                if (string.IsNullOrEmpty(token))
                {
                    action?.Invoke(false);
                    Debug.LogError("绑定谷歌/苹果失败");
                }
                else
                {
                    AccountIdToken = token;
                    action?.Invoke(true);
                }
            });
        }

        public void SetUserIllegal()
        {
            // Nothing in this class sets it back to false.
            IsUserIllegal = true;
        }
    }
}
