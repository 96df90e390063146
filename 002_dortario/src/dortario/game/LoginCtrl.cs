/*
 * Runs the login sequence and picks the player archive the game starts with. Login stores the
 * success callback and starts InnerLogin. A successful reply goes through OnLoginSuccess, which
 * fills account, time and region state. It then either uses local data directly or, for returning
 * users, lets FetchRemoteData choose between the local and server archives. Every successful path
 * ends in OnSetArchiveFinish, which loads the archive and invokes the stored callback; failures
 * end in retry prompts or quit dialogs. DeleteAccount is a separate path that wipes local data and
 * asks for a restart.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    public class LoginCtrl : BaseCtrl
    {
        public bool IsAuditServer { get; private set; }
        public bool IsWhitelistUser { get; private set; }

        /// <summary>
        /// Counts silent network retries of the login request; Login resets it, and so does the
        /// retry button of the failure dialog.
        /// </summary>
        private int retryLoginTimes;
        private int retryFetchArchiveTimes;
        public bool ServerLogin { get; private set; }

        /// <summary>
        /// Holds the device clock time until a successful login replaces it with the server time.
        /// </summary>
        public DateTime LoginTime { get; private set; } = DateTime.Now;
        public string ServerId { get; private set; } = "1";
        private string _playerName = string.Empty;

        public static string UniqueDeviceIdSuffixKey = "UniqueDeviceIdSuffixKey";
        public static string GoogleIdSuffixKey = "GoogleIdSuffixKey";

        /// <summary>
        /// Login sets this and OnSetArchiveFinish invokes it; it is null until Login has run.
        /// </summary>
        private Action successAction;

        public void Login(Action successAction)
        {
            this.successAction = successAction;
            retryLoginTimes = 0;
            InnerLogin().Coroutine();
        }
        
        public async ET.ETTask DeleteAccount()
        {
            // T3 accounts skip the server request and only clear local data.
            if (GameEntity.T3Region.IsT3)
            {
                DeleteLocalDataAndRestartApp();
                return;
            }

            var (isSucc, err) = await GameEntity.WebRequest.RequestModify();
            if (isSucc)
            {
                DeleteLocalDataAndRestartApp();
            }
            else
            {
                // On failure the local data is kept and only a short error tip is shown.
                GameEntity.TipCtrl.Tip(err.ToStringShort());
            }
        }

        private void DeleteLocalDataAndRestartApp()
        {
            // Local data is deleted before the dialog opens, so it is gone whether or not the
            // player confirms.
            GameEntity.DataCtrl.DeleteAllLocalData();

            GameEntity.TipCtrl.CommonTipBox(
                GameEntity.LanguageCtrl.GetById("UISetting_20"),
                GameEntity.LanguageCtrl.GetById("UISetting_24"),
                GameEntity.LanguageCtrl.GetById("UISetting_27"),
                () => { GameEntity.NativeCtrl.RestartOrKillApp(); });
        }

        //交互：
        //1.获取服务器时间
        //2.查询是否有对应角色，可创建
        //2.拉取玩家数据,并合并云端数据与本地数据
        private async ET.ETTask InnerLogin()
        {
            var (isSucc, loginRes, err) = await GameEntity.WebRequest.RequestLogin();
            var data = loginRes?.Data;
            if (isSucc)
            {
                // Falls back to the current server timestamp when the reply carries no time.
                var time = loginRes?.Time ?? GameEntity.DateTimeServer.TimeStamp;
                //服务器登录成功
                OnLoginSuccess(data, time).Coroutine();
            }
            else
            {
                OnLoginFail(data, err);
            }
        }

        async ET.ETTask OnLoginSuccess(LoginResData data, long time)
        {
            GameEntity.EventTrackCtrl.Event(EventTrackType.enter_game, "phase", 2, "status", "true", "errorcode", string.Empty);
            GameEntity.NativeCtrl.TrackAppLovinEvent("login");

            ServerLogin = true;
            Debug.Log("login success");
            _playerName = data.Name;
            LoginTime = TimeUtils.FromLongTimeStamp(time);
            ServerId = data.ServerID.ToString();

            IsAuditServer = data.IsArraignment;
            IsWhitelistUser = data.IsPayWhite;

            // The token header is set here, before the activity and player data requests later in
            // this flow are sent.
            GameEntity.WebRequest.SetHeader("token", data.Token);
            // UpdateIsT3 runs before the IsT3 check below, so that branch sees this login's
            // region.
            GameEntity.T3Region.UpdateIsT3(data.IsT3);

            GameEntity.Account.SetAccountInfo(data);
            GameEntity.DateTimeServer.UpdateServerTime(time);

            Debug.Log($"服务器登录成功 用户UID:{data.InviteCode}");

            // T3 and stand-alone logins use the local archive, or a new one, without uploading it.
            // They also skip the activity and remote data requests, and this path raises no
            // Event_LoginSuccess.
            if (GameEntity.T3Region.IsT3 || GameEntity.WebRequest.IsStandAlone)
            {
                Debug.Log("login is t3");
                GameEntity.Account.SaveLocalUID(data.InviteCode);
                OnSetArchiveFinish(null, false);
                return;
            }

            await GameEntity.Activity.GetAllActivityInfo();

            // This must run before SaveLocalUID: a stored UID that differs from this account's Uid
            // marks the local data as another account's, so it is deleted.
            if (!GameEntity.Account.IsUIDVerifyPass())
            {
                GameEntity.DataCtrl.DeleteAllLocalDataWhenLogin();
            }

            GameEntity.Account.SaveLocalUID(data.InviteCode);

            bool isNewUser = data.IsNew == 1;
            Debug.Log($"login isnew :{isNewUser}");
            if (isNewUser)
            {
                // New users start from local or fresh data, which is then uploaded.
                OnSetArchiveFinish(null, true);
                GameEntity.NativeCtrl.TrackAppLovinEvent("sign_up");
            }
            else
            {
                await FetchRemoteData();
            }
            
            // Raised only after the archive is chosen, so listeners see the loaded data. Returning
            // users get it from FetchRemoteData once their archive is set.
            if (isNewUser)
            {
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_LoginSuccess", isNewUser));
            }
        }

        void OnLoginFail(LoginResData data, WebErrorInfo err)
        {
            Debug.LogError($"Login fail:{err}");
            switch (err.ErrorType)
            {
                case WebErrorType.NetworkError:
                    // Example: the first failure raises the count from 0 to 1 and retries, and the
                    // second raises it from 1 to 2 and retries. The third failure, with the count
                    // at 2, opens the dialog, so three attempts are made before the player is
                    // asked.
                    if (retryLoginTimes >= 2)
                    {
                        GameEntity.EventTrackCtrl.Event(EventTrackType.enter_game, "phase", 2, "status", "false", "errorcode", "201");
                        GameEntity.TipCtrl.CommonTipBox(
                            GameEntity.LanguageCtrl.GetById("UISetting_20"),
                            $"{GameEntity.LanguageCtrl.GetById("UISetting_29")}, {GameEntity.LanguageCtrl.GetById("UISetting_16")}",
                            GameEntity.LanguageCtrl.GetById("UISetting_28"),
                            GameEntity.LanguageCtrl.GetById("UISetting_3"),
                            callback1: () =>
                            {
                                // The dialog's retry button resets the count, which allows another
                                // three attempts.
                                retryLoginTimes = 0;
                                InnerLogin().Coroutine();
                            },
                            callback2: () => { Application.Quit(); },
                            btnOneColor: UICommonNotification.BtnColor.Red,
                            btnTwoColor: UICommonNotification.BtnColor.Green
                        );
                        return;
                    }

                    retryLoginTimes++;
                    InnerLogin().Coroutine();
                    break;
                case WebErrorType.ResponseCodeError:
                    GameEntity.EventTrackCtrl.Event(EventTrackType.enter_game, "phase", 2, "status", "false", "errorcode", err.RespCode.ToString());
                    // The response code chooses the message; data may be null here, so its fields
                    // are read with null-conditional access.
                    HandleResponseCode(data, err);
                    break;
                case WebErrorType.ParseResponseError:
                default:
                    // Parse failures and unknown error types are tracked as 202 and end in a
                    // dialog whose only button quits.
                    GameEntity.EventTrackCtrl.Event(EventTrackType.enter_game, "phase", 2, "status", "false", "errorcode", "202");
                    var tipDesc = $"{GameEntity.LanguageCtrl.GetById("UISetting_16")}" + $"\n{err.ToStringShort()}" +
                                  $"\nUID:【{data?.InviteCode}】";

                    ShowQuitTip(tipDesc);
                    break;
            }
        }

        private void HandleResponseCode(LoginResData data, WebErrorInfo err)
        {
            string tipDesc = null;
            // Every code except 421 and 422 ends in a dialog whose only button quits; codes 408 to
            // 411 also show the ban id.
            switch (err.RespCode)
            {
                case -1: //未知错误
                    tipDesc = GameEntity.LanguageCtrl.GetById("LoginFail_1");
                    ShowQuitTip(tipDesc);
                    break;
                case 408:
                case 409:
                case 410:
                case 411: //uid下载错误/违规封禁账号
                    tipDesc = GameEntity.LanguageCtrl.GetById("LoginFail_2") +
                              $"\nCode:【{err.RespCode}】\nBanID:【{data?.BanID}】\nUID:【{data?.InviteCode}】";
                    ShowQuitTip(tipDesc);
                    break;
                case 421: //token过期 提示玩家去商店下载最新version
                case 422:
                    ShowJumpAppStoreTip();
                    break;
                default:
                    tipDesc = $"{GameEntity.LanguageCtrl.GetById("UISetting_16")}" + $"\n{err.ToStringShort()}" +
                              $"\nCode:【{err.RespCode}】" +
                              $"\nUID:【{data?.InviteCode}】";

                    ShowQuitTip(tipDesc);
                    break;
            }
        }

        void ShowQuitTip(string desc)
        {
            var title = GameEntity.LanguageCtrl.GetById("UISetting_20");
            var confirm = GameEntity.LanguageCtrl.GetById("UISetting_3");
            Action onConfirmAction = () => { Application.Quit(); };
            GameEntity.TipCtrl.CommonTipBox(title, desc, confirm, onConfirmAction);
        }

        void ShowJumpAppStoreTip()
        {
            var title = GameEntity.LanguageCtrl.GetById("UISetting_16");
            var desc = GameEntity.LanguageCtrl.GetById("Server_5");
            var confirm = GameEntity.LanguageCtrl.GetById("Common_3");

            // Opens the app's store listing, then quits.
            Action onConfirmAction = () =>
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.idleweaponshoptycoon.android");
                Application.Quit();
            };
            GameEntity.TipCtrl.CommonTipBox(title, desc, confirm, onConfirmAction);
        }

        async ET.ETTask FetchRemoteData()
        {
            var (isSucc, userDataRes, err) = await GameEntity.WebRequest.RequestGetPlayerDataReq();

            // A 414 response code is not treated as a failure; it leads to the same path as a new
            // user, using the local or a new archive.
            var isZero = !isSucc && err.ErrorType == WebErrorType.ResponseCodeError && err.RespCode == 414;

            //用户未找到错误不弹错误提示
            if (!isSucc && !isZero)
            {
                switch (err.ErrorType)
                {
                    case WebErrorType.NetworkError:
                        GameEntity.EventTrackCtrl.Event(EventTrackType.enter_game, "phase", 3, "status", "false", "errorcode", "201");
                        break;
                    case WebErrorType.ResponseCodeError:
                        GameEntity.EventTrackCtrl.Event(EventTrackType.enter_game, "phase", 3, "status", "false", "errorcode", err.RespCode.ToString());
                        break;
                    case WebErrorType.ParseResponseError:
                        GameEntity.EventTrackCtrl.Event(EventTrackType.enter_game, "phase", 3, "status", "false", "errorcode", "202");
                        break;
                }
                // Any other failure shows a dialog with two buttons: one calls FetchRemoteData
                // again, with no limit on retries, and the other quits.
                Debug.LogError(err);
                GameEntity.TipCtrl.CommonTipBox(GameEntity.LanguageCtrl.GetById("UISetting_20"),
                    GameEntity.LanguageCtrl.GetById("UISetting_19") + "\n" + err.ToStringShort() + "\n" +
                    $"UID:{GameEntity.Account.AccountInfo.Uid}",
                    GameEntity.LanguageCtrl.GetById("UISetting_28"),
                    GameEntity.LanguageCtrl.GetById("UISetting_3"),
                    () => { FetchRemoteData().Coroutine(); },
                    () => { Application.Quit(); },
                    UICommonNotification.BtnColor.Red,
                    UICommonNotification.BtnColor.Green);
                return;
            }

            if (isZero)
            {
                //返回0查询正常 但是会优先使用本地数据
                OnSetArchiveFinish(null, true);
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_LoginSuccess", false));
                return;
            }

            GameEntity.EventTrackCtrl.Event(EventTrackType.enter_game, "phase", 3, "status", "true", "errorcode", string.Empty);
            var userData = userDataRes.Data;
            //游戏内角色存储的时间
            var lastUpdateTimeLocal = GameEntity.DataCtrl.GetPlayerDataInLocalOrNew();
            bool useLocal;
            // A set KEY_USE_LOCAL_DATA flag forces the local archive once. Its UpdateTime is
            // raised to at least the server's, so the uploaded data reads as newest, and the flag
            // is then cleared. Example: local 1000 and server 1200 give local data with UpdateTime
            // 1200.
            if (PlayerPrefs.GetInt("KEY_USE_LOCAL_DATA", 0) == 1)
            {
                useLocal = true;
                lastUpdateTimeLocal.UpdateTime = Math.Max(lastUpdateTimeLocal.UpdateTime, userData.UpdateTime);
                PlayerPrefs.SetInt("KEY_USE_LOCAL_DATA", 0);
            }
            else
            {
                //当本地数据>服务器数据使用当前数据
                useLocal = lastUpdateTimeLocal.UpdateTime > userData.UpdateTime;
            }

            var targetData = useLocal ? lastUpdateTimeLocal : userData;
            // The archive is uploaded only when the local one was chosen.
            OnSetArchiveFinish(targetData, useLocal);
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_LoginSuccess", false));
        }

        /// <param name="data">可能为空</param>
        private void OnSetArchiveFinish(UserUpdateData data, bool needUploadData)
        {
            if (data == null)
            {
                // A null archive means the local copy, or a new one when none is stored.
                data = GameEntity.DataCtrl.GetPlayerDataInLocalOrNew();
            }

            GameEntity.DataCtrl.SetDatas(data);
            if (needUploadData)
            {
                // Base info is refreshed before SaveData runs.
                GameEntity.DataCtrl.UserBaseInfo.SetUserBaseInfo();
                //登录兼容使用游戏内时间进行存储更新时间
                GameEntity.DataCtrl.SaveData(true,false);
            }

            // The callback runs before the callers raise Event_LoginSuccess, and it throws if
            // Login never set it.
            successAction.Invoke();
        }
    }
}
