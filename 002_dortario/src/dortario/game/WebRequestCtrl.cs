/*
 * Sends protobuf requests to the game server over HTTP and turns the replies into typed results.
 * Every endpoint method builds a request message and calls RequestAsync, which serializes it,
 * applies the byte mask in EncryptBytes, and posts it through WebRequestHelper with the shared
 * default headers. HandleResponse then unmasks and parses the reply. Each endpoint finally runs
 * HandleResponseCode to turn a server-side error code into a failure. InitCtrl must run first,
 * because it fills the base URL and headers that every later request reuses, while a per-route
 * counter decides when the loading tip is shown and hidden.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ET;
using Google.Protobuf;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine.Networking;
namespace Dortario.Game
{
    /// <summary>
    /// One instance holds all request state: the headers, the loading counters and the reused
    /// StringBuilder are shared by every concurrent call made through it.
    /// </summary>
    public class WebRequestCtrl : BaseCtrl
    {
        /// <summary>
        /// Performs the actual UnityWebRequest round trip; RequestAsync hands it the finished URL,
        /// header dictionary and masked body.
        /// </summary>
        private WebRequestHelper helper = new WebRequestHelper();
        /// <summary>
        /// When true, RequestAsync logs each route before sending and the outcome after receiving;
        /// InitCtrl enables it for every server type except Release.
        /// </summary>
        private bool isShowLog = false;
        /// <summary>
        /// Decides both directions at once: outgoing bodies go through EncryptBytes and incoming
        /// bodies through DeEncryptBytes, so the server must use the same setting.
        /// </summary>
        private bool isEncrypt = true;
        /// <summary>
        /// Relative routes are appended to this in HandleParams; routes already starting with
        /// "http" ignore it.
        /// </summary>
        private string defaultUrl = "";
        /// <summary>
        /// The same dictionary object is passed to every request, so a SetHeader call affects all
        /// requests sent after it, including ones started by other callers.
        /// </summary>
        private Dictionary<string, string> defaultHeaderDic = new Dictionary<string, string>();
        /// <summary>
        /// Per-route count of requests that are currently showing the loading tip; CheckShowLoading
        /// raises it and CheckHideLoading lowers it.
        /// </summary>
        private Dictionary<string, int> routeLoadingDic = new Dictionary<string, int>();
        // 初始化缓存
        private StringBuilder _stringBuilder = new StringBuilder();
        /// <summary>
        /// Backing value for NonceValue; it only grows until it wraps back to 1.
        /// </summary>
        private int _nonceValue = 1;
        /// <summary>
        /// XOR mask applied to the first VERSION_LIMIT body bytes in both directions; XOR with the
        /// same value twice restores the original byte.
        /// </summary>
        private const int Key = 0x63;
        /// <summary>
        /// Written as the extra leading byte of every masked request body.
        /// </summary>
        private const int Version = 126;
        /// <summary>
        /// Number of leading body bytes that get masked; InitCtrl also passes this value to
        /// helper.SetDefaultTimeOut.
        /// </summary>
        private const int VERSION_LIMIT = 10;
        /// <summary>
        /// Read from the game config on every access, so it reflects the current config value
        /// rather than one captured at startup.
        /// </summary>
        public bool IsStandAlone => HwGameConfig.Instance.IsStandAlone;
        /// <summary>
        /// Set once in InitCtrl from the config; the setter is private so other code cannot change
        /// it afterwards.
        /// </summary>
        public ServerType ServerType { get; private set; }
        /// <summary>
        /// Must run exactly once before any request: a second call would throw, because
        /// Dictionary.Add rejects the header keys that are already present.
        /// </summary>
        public override void InitCtrl()
        {
            // The switch below chooses isEncrypt, isShowLog and a startup warning for each server
            // type; an unknown type keeps the field defaults and only logs an error.
            ServerType = HwGameConfig.Instance.Server;
            switch (ServerType)
            {
                case ServerType.Local:
                    defaultUrl = "";
                    isEncrypt = true;
                    isShowLog = true;
                    Debug.LogError("注意：当前是素材服！");
                    break;
                case ServerType.Dev:
                    defaultUrl = "http://203.0.113.10:8200";
                    isEncrypt = true;
                    isShowLog = true;
                    Debug.LogError("注意：当前是测试服！");
                    break;
                case ServerType.Release:
                    defaultUrl = "https://api.service.example:8200";
                    isEncrypt = true;
                    isShowLog = false;
                    break;
                case ServerType.PreRelease:
                    defaultUrl = "http://192.168.18.222:8011";
                    isEncrypt = true;
                    isShowLog = true;
                    Debug.LogError("注意：当前是打包机服！");
                    break;
                default:
                    Debug.LogError("注意：未处理的类型" + ServerType.ToString());
                    break;
            }
            // Because this assignment runs after the switch, the URLs chosen per server type never
            // take effect and only the flags and warnings from the switch remain.
            defaultUrl = HwGameConfig.Instance.ServerUrl; // the server address is a setting (this machine by default)
            // These four headers are sent with every request; SetHeader can later add further
            // entries such as "token", which GetSingMD5 reads.
            defaultHeaderDic.Add("Connection", "keep-alive");
            defaultHeaderDic.Add("Content-Type", "application/x-protobuf");
            // The header value is fixed at "1" regardless of the isEncrypt flag chosen above.
            defaultHeaderDic.Add("encrypt", "1");
            defaultHeaderDic.Add("Pkgver", GameEntity.NativeCtrl.GetVersionName());
            // The helper's default timeout is set from VERSION_LIMIT, the same constant that
            // limits how many bytes are masked.
            helper.SetDefaultTimeOut(VERSION_LIMIT);
            Debug.Log($"Hot InitRequestUrl Server Type {ServerType}");
            if (IsStandAlone)
            {
                Debug.LogError("注意：当前是单机模式！");
            }
        }
        /// <summary>
        /// Adds a new header or overwrites an existing one; the change applies to every request
        /// sent afterwards.
        /// </summary>
        public void SetHeader(string key, string value)
        {
            defaultHeaderDic[key] = value;
        }
        /// <summary>
        /// Returns null for a key that was never set rather than throwing.
        /// </summary>
        public string GetHeader(string key)
        {
            if (defaultHeaderDic.ContainsKey(key))
                return defaultHeaderDic[key];
            return null;
        }
        /// <summary>
        /// Removing a key that is absent does nothing.
        /// </summary>
        private void RemoveHeader(string key)
        {
            if (defaultHeaderDic.ContainsKey(key))
            {
                defaultHeaderDic.Remove(key);
            }
        }
        // 使用泛型支持不同消息类型的请求
        public async ETTask<(bool success, TRes result, WebErrorInfo info)>
            RequestAsync<TReq, TRes>(string route, TReq req, bool showLoading = true, bool parseRes = true, bool withSign = true)
            where TReq : IMessage
            where TRes : IMessage, new()
        {
            // This check runs before logging, the loading tip and serialization, so a blocked
            // request leaves no trace except the NetworkError result with code 0. Once the account
            // is flagged as illegal, every later request is refused here, and HandleResponseCode
            // is one place that raises that flag.
            if (GameEntity.T3Region.IsT3 || GameEntity.WebRequest.IsStandAlone || GameEntity.Account.IsUserIllegal)
            {
                return (false, default(TRes), WebErrorInfo.Create(route, WebErrorType.NetworkError, 0, "单机模式！"));
            }
            if (isShowLog)
            {
                Debug.Log($"WebRequestCtrl# Req:{route}");
            }
            if (showLoading)
            {
                // The tip is shown before the await, so it stays visible for the whole network
                // round trip.
                CheckShowLoading(route);
            }
            // The message is serialized to bytes first, and then HandleParams builds the full URL
            // and masks the bytes when isEncrypt is on.
            var (url, postData) = HandleParams(route, ProtobufSerializer.ToByteArray<TReq>(req, false));
            // Suspends until the helper returns a completed UnityWebRequest; the finally block
            // below disposes it on every path out of the method.
            var request = await helper.RequestAsync(url, defaultHeaderDic, postData);   // IDisposable
            try
            {
                // A success here only means the transport worked and the body parsed; the server's
                // own result code is checked later by each endpoint through HandleResponseCode.
                var (success, response, info) = HandleResponse<TRes>(request, parseRes);
                if (isShowLog)
                {
                    Debug.Log($"WebRequestCtrl# Res:{route}, success={success}, err={info.ToStringShort()}, res={response}");
                }
                // Failures are only logged here; callers receive the same info object and decide
                // how to react.
                if (!success)
                {
                    OnHandleError(info);
                }
                // Hiding happens only after the response has been handled, so a second request on
                // the same route keeps the tip visible until it finishes too.
                if (showLoading)
                {
                    CheckHideLoading(route);
                }
                request.Dispose();  // 释放资源，减少GC
                return (success, response, info);
            }
            finally
            {
                // 确保发生异常时也释放资源
                request?.Dispose();
            }

        }
        /// <summary>
        /// Callback wrapper over RequestAsync for callers that do not await. Unlike RequestAsync,
        /// its showLoading defaults to false. Only one of the two callbacks runs, and either
        /// callback may be null.
        /// </summary>
        public void Request<TReq, TRes>(string route, TReq req, Action<TRes> successCb = null, Action<WebErrorInfo> failCb = null, bool showLoading = false, bool parseRes = true, bool withSign = true)
            where TReq : IMessage
            where TRes : IMessage, new()
        {
            // Local async function, so the result can be split into successCb or failCb after the
            // await.
            async ETTask Task()
            {
                var (success, response, info) = await RequestAsync<TReq, TRes>(route, req, showLoading, parseRes, withSign);
                if (success)
                {
                    successCb?.Invoke(response);
                }
                else
                {
                    failCb?.Invoke(info);
                }
            }
            // Coroutine() starts the task without awaiting it, so Request returns before the
            // response arrives.
            Task().Coroutine();
        }
        // 创建请求对象
        private (string, byte[]) HandleParams(string route, byte[] postData)
        {
            // 设置请求路径，一般是连接加路由
            string url = route.StartsWith("http") ? route : TextUtils.Combine(defaultUrl, route);
            // Example: a 5-byte serialized message becomes 6 bytes, with the Version byte in
            // front.
            byte[] data = isEncrypt ? EncryptBytes(postData) : postData;
            return (url, data);
        }
        // 解析返回的值
        private (bool success, TRes response, WebErrorInfo info) HandleResponse<TRes>(UnityWebRequest request, bool parseRes) where TRes : IMessage, new()
        {
            // The info starts out tied to the request URL; SetData fills in the error type, code
            // and message only on a failure path.
            WebErrorInfo info = WebErrorInfo.Create(request.url);
            // A transport or HTTP error returns before any unmasking or parsing, with the HTTP
            // response code as the error code.
            if (request.GetIsError())
            {
                info.SetData(WebErrorType.NetworkError, request.responseCode, request.error);
                return (false, default(TRes), info);
            }
            try
            {
                // With parseRes false the body is ignored and a new, empty TRes is returned, so
                // all of its fields keep their protobuf defaults.
                if (!parseRes) return (true, new TRes(), info);
                // The unmasking sits inside the try, so a body too short to unmask or a malformed
                // message both end up in the catch as ParseResponseError.
                var response = ProtobufSerializer.ToMessage<TRes>(isEncrypt ? DeEncryptBytes(request.downloadHandler.data) : request.downloadHandler.data, false);
                return (true, response, info);
            }
            catch (Exception e)
            {
                // Code 200 is recorded because the HTTP exchange itself succeeded and only
                // decoding the body failed.
                info.SetData(WebErrorType.ParseResponseError, 200, e.Message);
                return (false, default(TRes), info);
            }
        }
        /// <summary>
        /// The single hook for transport and parse failures coming out of RequestAsync; server
        /// result-code failures are handled separately by HandleResponseCode.
        /// </summary>
        private void OnHandleError(WebErrorInfo info)
        {
            Debug.LogWarning(info);
        }
        /// <summary>
        /// Output is one byte longer than the input: index 0 holds Version, and each input byte i
        /// goes to index i+1. Example with 12 input bytes: bytes 0 to 9 are XORed with Key, bytes
        /// 10 and 11 are copied unchanged, and the result has 13 bytes. An empty input yields just
        /// the Version byte.
        /// </summary>
        public byte[] EncryptBytes(byte[] data)
        {
            byte[] result = new byte[data.Length + 1];
            result[0] = Version;
            // Only the first VERSION_LIMIT bytes are masked, so in a longer message everything
            // after them is sent as plain protobuf.
            for (int i = 0; i < data.Length; i++)
            {
                if (i < VERSION_LIMIT)
                {
                    result[i + 1] = (byte)(data[i] ^ Key);
                }
                else
                {
                    result[i + 1] = data[i];
                }
            }
            return result;
        }

        /// <summary>
        /// Exact inverse of EncryptBytes: drops the leading byte without comparing it to Version,
        /// then XORs the next VERSION_LIMIT bytes with Key. Example: 13 input bytes give 12 output
        /// bytes. An empty input makes the array length -1, which throws, and HandleResponse
        /// catches that.
        /// </summary>
        public byte[] DeEncryptBytes(byte[] data)
        {
            byte[] result = new byte[data.Length - 1];
            for (int i = 0; i < data.Length - 1; i++)
            {
                // Index i here refers to the payload, meaning it lines up with data[i+1], which
                // matches the positions EncryptBytes masked.
                if (i < VERSION_LIMIT)
                {
                    result[i] = (byte)(data[i + 1] ^ Key);
                }
                else
                {
                    result[i] = data[i + 1];
                }
            }
            return result;
        }

        // 检测加载状态
        private void CheckShowLoading(string route)
        {
            // The first request on a route creates its counter at zero, so the counter is never
            // missing when it is incremented.
            if (!routeLoadingDic.ContainsKey(route))
            {
                routeLoadingDic.Add(route, 0);
            }
            // A negative count means more hides than shows on this route; it is logged, but the
            // increment still goes ahead.
            if (routeLoadingDic[route] < 0)
            {
                Debug.LogError($"route [{route}] count is {routeLoadingDic[route]}");
            }
            // Example: two overlapping requests on one route raise the count to 2; the first to
            // finish lowers it to 1 and the tip stays visible.
            routeLoadingDic[route] += 1;
            GameEntity.TipCtrl.TipLoading();
        }
        /// <summary>
        /// Only this route's counter decides hiding, so finishing one route hides the tip even
        /// while another route still has requests pending.
        /// </summary>
        private void CheckHideLoading(string route)
        {
            if (!routeLoadingDic.ContainsKey(route))
                return;
            // A route that never showed the tip returns early above, so no counter is created on
            // the hide side.
            routeLoadingDic[route] -= 1;
            // The tip is hidden once the count drops to zero or below.
            if (routeLoadingDic[route] > 0)
                return;
            GameEntity.TipCtrl.HideTipLoading();
        }
        /// <summary>
        /// Returns the first IPv4 address found on an Ethernet or Wi-Fi interface. Interfaces are
        /// filtered by type only, not by whether they are up. Returns an empty string when there is
        /// no match or enumeration throws.
        /// </summary>
        public string GetLocalIPAddress()
        {
            string localIP = "";
            try
            {
                // 获取所有网络接口
                foreach (var netInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    // 只关注活动的以太网或Wi-Fi接口
                    if (netInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet ||
                        netInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211)
                    {
                        // Only this interface's addresses are scanned here; the check after this
                        // loop stops the outer loop once an address is found.
                        foreach (var ipInfo in netInterface.GetIPProperties().UnicastAddresses)
                        {
                            // 只关注IPv4地址
                            if (ipInfo.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                localIP = ipInfo.Address.ToString();
                                // The break leaves only the address loop; the IsNullOrEmpty check
                                // below ends the interface loop.
                                break;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(localIP))
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers must treat an empty string as
                // "unknown".
                Debug.LogError("Error getting local IP address: " + ex.ToString());
            }
            return localIP;
        }
        /// <summary>
        /// Each read changes state: it advances the nonce by a random step before returning it, so
        /// two reads never return the same value until it wraps.
        /// </summary>
        private int NonceValue
        {
            get
            {
                _nonceValue += RandomUtils.GetRandomInt(3) + 1;//加1防止卡死
                // Wraps before the value gets anywhere near int.MaxValue. Example: 499999999 plus
                // a step of 3 gives 500000002, which resets to 1.
                if (_nonceValue > 500000000)
                {
                    _nonceValue = 1;
                }
                return _nonceValue;
            }
        }
        /// <summary>
        /// Hashes value1, then value2, then the current "token" header if one is set, as one UTF-8
        /// string. The result is the 32-character lowercase hex MD5. Without a token the hash
        /// covers only the two values.
        /// </summary>
        private string GetSingMD5(string value1, string value2)
        {
            _stringBuilder.Clear();
            _stringBuilder.Append(value1);
            _stringBuilder.Append(value2);
            // The token is read from the shared header dictionary, so the signature changes
            // whenever SetHeader replaces the token.
            if (defaultHeaderDic.ContainsKey("token"))
            {
                _stringBuilder.Append(defaultHeaderDic["token"]);
            }
            // The same StringBuilder is cleared and reused, first for the hash input and then for
            // the hex output, so the returned string is built before anything else can use the
            // builder.
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] inputBytes = Encoding.UTF8.GetBytes(_stringBuilder.ToString());
                byte[] hashBytes = md5.ComputeHash(inputBytes);
                _stringBuilder.Clear();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    // The "x2" format writes each byte as two lowercase hex digits, turning the
                    // 16-byte digest into a 32-character string.
                    _stringBuilder.Append(hashBytes[i].ToString("x2"));
                }
                return _stringBuilder.ToString();
            }
        }
        // 检查网络连接状态
        public bool IsNetworkAvailable()
        {
            // internetReachability only reports whether a network route exists, not whether the
            // game server answers, so a true result can still be followed by a failed request.
            try
            {
                return Application.internetReachability != NetworkReachability.NotReachable;
            }
            catch (Exception e)
            {
                Debug.LogError($"[WebRequestCtrl] 检查网络连接异常: {e}");
                return false;
            }
        }

        /// <summary>
        /// Runs only when the transport already succeeded. A non-success server code flips success
        /// to false and overwrites info with a ResponseCodeError carrying the code and message. A
        /// failure that arrives with success already false is left unchanged.
        /// </summary>
        private void HandleResponseCode(ref bool success, ref WebErrorInfo info, int code, string msg)
        {
            if (success && !WebResponseCode.IsSuccessCode(code))
            {
                success = false;
                info.SetData(WebErrorType.ResponseCodeError, code, $"error response code:【{code}】,msg:【{msg}】");
                // Codes 402, 403, 405 and 406 additionally flag the account as illegal; after
                // that, RequestAsync's guard refuses further requests while that flag reads true.
                if (code == 402 || code == 403 || code == 405 || code == 406)
                {
                    GameEntity.Account.SetUserIllegal();
                }
            }
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <returns></returns>
        public async ETTask<(bool success, LoginRes result, WebErrorInfo info)> RequestLogin()
        {
            // In these modes no request is sent; the method returns success with locally created
            // data, and info left at its default value.
            if (GameEntity.T3Region.IsT3 || (Application.isEditor && IsStandAlone))
            {
                return (true, LoginRes.CreateLocalData(), default(WebErrorInfo));
            }
            // Platform is sent as 2 for iPhone, 3 for WebGL and 1 for every other runtime
            // platform.
            LoginReq req = new LoginReq
            {
                Id = GameEntity.NativeCtrl.DeviceIdentifier,
                Platform = (uint)(Application.platform == RuntimePlatform.IPhonePlayer ? 2 : Application.platform == RuntimePlatform.WebGLPlayer ? 3 : 1),
                Idfa = "",
                Idfv = "",
                Channel = GameEntity.NativeCtrl.GetCurrentPlatformChannel(),
                ZoneOffset = 0,
                VerifyInfo = new VerifyInfo
                {
                    V1 = GameEntity.NativeCtrl.GetSignatureHashCode(1),
                    V2 = GameEntity.NativeCtrl.GetVerifyInfo1(),
                    V3 = GameEntity.NativeCtrl.GetVerifyInfo2()
                }
            };
            Debug.Log("当前登录设备Id:" + req.Id);
            // Login runs without the loading tip; a transport or parse failure skips the code
            // check and is returned as it is.
            var (success, response, info) = await RequestAsync<LoginReq, LoginRes>("/login/device", req, false, true, true);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 获取玩家数据
        /// </summary>
        /// <returns></returns>
        public async ETTask<(bool success, GetUserDataRes result, WebErrorInfo info)> RequestGetPlayerDataReq()
        {
            // Empty BaseReq body: the server identifies the user only from the request's headers.
            var req = new BaseReq();
            var (success, response, info) = await RequestAsync<BaseReq, GetUserDataRes>("/user/data/get", req, false, true, true);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 更新玩家数据
        /// </summary>
        /// <returns></returns>
        public async ETTask<(bool success, UserUpdateRes result, WebErrorInfo info)> RequestUpdatePlayerDataReq(UserUpdateData playerData)
        {
            // The caller's UserUpdateData is serialized and sent as it is, without being copied or
            // checked here.
            var (success, response, info) = await RequestAsync<UserUpdateData, UserUpdateRes>("/user/data/update", playerData, false, true, true);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 删档请求
        /// </summary>
        /// <returns></returns>
        public async ETTask<(bool success, WebErrorInfo info)> RequestModify()
        {
            var req = new BaseReq();
            // This is one of the few endpoints that passes showLoading true, so the tip stays
            // visible until the reply is handled.
            var (success, response, info) = await RequestAsync<BaseReq, Res>("/user/data/delete", req, true, true, true);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, info);
        }
        /// <summary>
        /// 请求签名数据
        /// </summary>
        /// <returns></returns>
        public async ETTask<(bool success, GetSignResp result, WebErrorInfo info)> RequstVersionData()
        {
            // DeviceId and platform details are logged below before sending, which helps match
            // server-side records.
            var req = new GetSignReq
            {
                Platform = GameEntity.NativeCtrl.GetPlatform(),
                Channel = GameEntity.NativeCtrl.GetCurrentPlatformChannel(),
                Package = GameEntity.NativeCtrl.GetPackageName(),
                DeviceId = GameEntity.NativeCtrl.DeviceIdentifier
            };
            Debug.Log($"Platform {req.Platform} Channel {req.Channel}  Package {req.Package}");
            // This call alone passes withSign false; the response is then checked the same way as
            // every other endpoint.
            var (success, response, info) = await RequestAsync<GetSignReq, GetSignResp>("/heartbeat/sha", req, false, true, false);
            Debug.Log("请求版本信息完成");
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 排行榜
        /// </summary>
        /// <param name="rankIdList"></param>
        /// <param name="groupIds"></param>
        /// <returns></returns>
        public async ETTask<(bool success, GetRankInfoRes result, WebErrorInfo info)> RequestCommonRankInfo(int[] rankIdList, int[] groupIds)
        {
            // rankIdList and groupIds are paired by index, so groupIds must be at least as long as
            // rankIdList or the loop throws an IndexOutOfRangeException. An empty rankIdList sends
            // a request with no items.
            var req = new GetRankInfoReqV2();
            var paramsArray = new GetRankInfoParamItem[rankIdList.Length];
            for (int i = 0; i < rankIdList.Length; i++)
            {
                GetRankInfoParamItem p = new GetRankInfoParamItem()
                {
                    RankId = rankIdList[i],
                    GroupId = groupIds[i],
                };
                paramsArray[i] = p;
            }
            // The array is filled completely first and then appended to the repeated field in one
            // call.
            req.ParamItems.AddRange(paramsArray);
            var (success, response, info) = await RequestAsync<GetRankInfoReqV2, GetRankInfoRes>("/rank/get/list/v3", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 初始化排行榜
        /// </summary>
        /// <param name="rankIdList"></param>
        /// <returns></returns>
        public async ETTask<bool> RequestInitRank(int[] rankIdList)
        {
            // All rank ids go out in one request, and the method reports only whether it
            // succeeded.
            var req = new RankInitReq();
            req.RankIds.AddRange(rankIdList);
            var (success, response, info) = await RequestAsync<RankInitReq, Res>("/rank/init", req, false, true, true);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return success;
        }
        /// <summary>
        /// 获取活动全部的时间信息
        /// </summary>
        /// <returns></returns>
        public async ETTask<(bool success, AllActivityTimeResp result, WebErrorInfo info)> RequestActivityInfos()
        {
            var req = new BaseReq();
            var (success, response, info) = await RequestAsync<BaseReq, AllActivityTimeResp>("/activity/get/info/time/all", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 排行榜-战力刷新r(要求最低音速立即刷新)
        /// </summary>
        /// <returns></returns>
        public async ETTask<(bool success, RefreshFighterResp result, WebErrorInfo info)> RequestPlayerBattleRefresh(RankIdEnum rankId)
        {
            // The enum is cast to int because the message field is an integer.
            var req = new RefreshFighterReq() { RankId = (int)rankId };
            var (success, response, info) = await RequestAsync<RefreshFighterReq, RefreshFighterResp>("/rank/refresh/userInfo", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 上传我的成绩
        /// </summary>
        /// <param name="rankId"></param>
        /// <param name="score"></param>
        /// <param name="seasionId"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public async ETTask<(bool success, Res result, WebErrorInfo info)> RequestCommitRankInfo(RankIdEnum rankId, double score, int seasionId, int groupId)
        {
            // Only one RankReq is added, although the message's RankIds field is a repeated list.
            var req = new CommitRankInfoReq();
            var rankReq = new RankReq
            {
                RankId = (int)rankId,
                Score = score,
                SeasonId = seasionId,
                GroupId = groupId,
            };
            req.RankIds.Add(rankReq);
            var (success, response, info) = await RequestAsync<CommitRankInfoReq, Res>("/rank/commit", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 获取邮件
        /// </summary>
        /// <param name="version"></param>
        /// <param name="language"></param>
        /// <param name="showLoading"></param>
        /// <returns></returns>
        public async ETTask<(bool success, GetMailDataRes result, WebErrorInfo info)> RequestEmail(string version, Language language, bool showLoading = false)
        {
            // The Language value is sent as its integer value in MultilingualKey.
            var req = new GetMailDataReq()
            {
                Version = version,
                MultilingualKey = (int)language,
            };
            var (success, response, info) = await RequestAsync<GetMailDataReq, GetMailDataRes>("/user/mail/get", req, showLoading);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        //# 沙盒端-作弊行为 /behavior [POST]
        public async ETTask<bool>
            RequestViolation(UInt64 uid, ViolationType violationType, long violationValue)
        {
            // One behavior item is sent per call, built from the violation type cast to int and
            // its value.
            var req = new MonitorBehaviorV2Req();
            req.Items.Add(
                new MonitorBehaviorInfoItem()
                {
                    BehaviorType = (int)violationType,
                    BehaviorValue = violationValue,
                }
                );
            var (success, response, info) = await RequestAsync<MonitorBehaviorV2Req, Res>("/monitor/v2/behavior", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return success;
        }
        //# 沙盒端-作弊行为 /prop [POST]
        public async ETTask<bool>
            RequestViolation2(List<MonitorPropInfoItem> items)
        {
            // The items are added one by one into the message's repeated field; an empty list
            // sends a request with no items.
            MonitorPropV2Req req = new MonitorPropV2Req();
            foreach (var item in items)
            {
                req.Items.Add(item);
            }
            var (success, response, info) = await RequestAsync<MonitorPropV2Req, Res>("/monitor/v2/prop", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return success;
        }
        /// <summary>
        /// 提交战果
        /// </summary>
        /// <param name="rankId">排行榜id</param>
        /// <param name="winnerUid">赢家id</param>
        /// <param name="loserUid">输家id</param>
        /// <param name="winnerRobotId">赢家机器人id</param>
        /// <param name="loserRobotId">输家机器人id</param>
        /// <param name="selfIsWin">我方是否胜利</param>
        /// <returns></returns>
        public async ETTask<(bool success, CommitBattleRecordRes result, WebErrorInfo info)> RequestCommitBattleRecord(RankIdEnum rankId, UInt64 winnerUid, UInt64 loserUid, int winnerRobotId, int loserRobotId, bool selfIsWin)
        {
            // Winner and loser are each sent as a user code paired with a robot id; IsInitiatorWin
            // records whether the local player won.
            var req = new CommitBattleRecordReq();
            req.RankId = (int)rankId;
            req.Winner = new CommitCode() { Code = winnerUid, RobotId = winnerRobotId };
            req.Loser = new CommitCode() { Code = loserUid, RobotId = loserRobotId };
            req.IsInitiatorWin = selfIsWin;
            var (success, response, info) = await RequestAsync<CommitBattleRecordReq, CommitBattleRecordRes>("/rank/commit/battle", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 获取竞技场战报列表
        /// </summary>
        /// <param name="rankId"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public async ETTask<(bool success, GetBattleRecordRes result, WebErrorInfo info)> RequestGetBattleRecord(RankIdEnum rankId, int page, int pageSize)
        {
            // Page and pageSize are forwarded unchanged; paging rules are left to the server.
            var req = new GetBattleRecordReq();
            req.RankId = (int)rankId;
            req.Page = page;
            req.PageSize = pageSize;
            var (success, response, info) = await RequestAsync<GetBattleRecordReq, GetBattleRecordRes>("/rank/get/record", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 获取竞技场玩家数据
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public async ETTask<(bool success, GetArenaPlayerInfoRes result, WebErrorInfo info)> RequestGetArenaPlayerInfo(UInt64 uid)
        {
            // The user id goes in the message's Code field.
            var req = new GetArenaPlayerInfoReq();
            req.Code = uid;
            var (success, response, info) = await RequestAsync<GetArenaPlayerInfoReq, GetArenaPlayerInfoRes>("/rank/get/detail", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 谷歌绑定
        /// </summary>
        /// <param name="deviceId">设备Id</param>
        /// <param name="idToken">idtoken</param>
        /// <param name="bindPlatform">要绑定的平台</param>
        /// <returns></returns>
        public async ETTask<(bool success, GoogleBindRes result, WebErrorInfo info)> RequestGoogleBind(string deviceId, string idToken, int bindPlatform)
        {
            // Sends the device id together with the Google id token and the platform to bind.
            var req = new GoogleBindReq();
            req.Id = deviceId;
            req.IdToken = idToken;
            req.Platform = bindPlatform;
            var (success, response, info) = await RequestAsync<GoogleBindReq, GoogleBindRes>("/user/bind/google", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 谷歌解绑
        /// </summary>
        /// <returns></returns>
        public async ETTask<(bool success, Res result, WebErrorInfo info)> RequestGoogleUnbind()
        {
            // An empty body is sent; the user is identified only through the headers.
            var req = new BaseReq();
            var (success, response, info) = await RequestAsync<BaseReq, Res>("/user/unbind", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        //选择使用号的登录操作
        public async ETTask<(bool success, Res result, WebErrorInfo info)> RequestChooseUser(bool chooseOld, UInt64 uid)
        {
            // IsOld chooses between the existing account and the newly bound one; InviteCode
            // carries the uid.
            var req = new ChooseUserReq();
            req.InviteCode = uid;
            req.IsOld = chooseOld;
            req.Platform = 2;//谷歌是2
            var (success, response, info) = await RequestAsync<ChooseUserReq, Res>("/user/bind/choose", req);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 谷歌购买验证
        /// </summary>
        /// <param name="productId">商品id</param>
        /// <param name="purchaseToken">谷歌购买返回的购买token</param>
        /// <param name="isSubscription">是否属于订阅商品</param>
        /// <returns></returns>
        public async ETTask<(bool success, Res result, WebErrorInfo info)> RequestMPPayVerify(string productId, string purchaseToken, int isSubscription)
        {
            // The product id and purchase token are sent to the server for verification, together
            // with pricing read from local store config.
            var req = new MPPayVerify();
            req.ProductId = productId;
            req.PurchaseToken = purchaseToken;
            req.IsSubscription = isSubscription;
            // The product enum is looked up from the pay tag and then used for both the price type
            // and the purchase price, so productId must match a configured product.
            var storeCfgEnum = StoreCfgHelper.GetProductEnumByPaytag(productId);
            req.PayType = (int)StoreCfgHelper.GetProductBaseCfg(storeCfgEnum).PriceType;
            req.PriceDollar = StoreCfgHelper.GetBuyPrice(storeCfgEnum);
            var (success, response, info) = await RequestAsync<MPPayVerify, Res>("/pay/mp/verify", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 改名
        /// </summary>
        /// <param name="newName"></param>
        /// <returns></returns>
        public async ETTask<(bool success, Res result, WebErrorInfo info)> RequestChangeName(string newName)
        {
            // This call uses RequestAsync's default showLoading of true, so the tip appears while
            // the rename request is pending.
            var req = new ChangeNameReq();
            req.Name = newName;
            var (success, response, info) = await RequestAsync<ChangeNameReq, Res>("/user/name/change", req);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }

        /// <summary>
        /// Submit Adjust ID to Server for attribution tracking
        /// </summary>
        /// <param name="adid">The Adjust Advertising ID</param>
        /// <returns>Tuple containing success status, response, and error info</returns>
        public async ETTask<(bool success, Res result, WebErrorInfo info)> RequestSubmitAdjustAdid(string adid)
        {
            // Sends the advertising id as AdjustId; the result is checked the same way as every
            // other endpoint.
            var req = new SubmitAdjustAdidReq();
            req.AdjustId = adid;
            var (success, response, info) = await RequestAsync<SubmitAdjustAdidReq, Res>("/user/adjust/adid/submit", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
       
        public async ETTask<(bool success, OfficialShopUserGoodsRsp result, WebErrorInfo info)> RequestOfficialBuy()
        {
            var req = new BaseReq();
            // Absolute-looking routes like this one are still relative, since they do not start
            // with "http", and are appended to defaultUrl; the loading tip is shown by default.
            var (success, response, info) = await RequestAsync<BaseReq, OfficialShopUserGoodsRsp>("/api/v1/official/ingame/user/goods/list", req);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 使用兑换码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public async ETTask<(bool success, UseRedeemCodeRes result, WebErrorInfo info)> RequestUseRedeemCode(string code)
        {
            // The loading tip is shown by default while the code is redeemed.
            var req = new UseRedeemCodeReq();
            req.RedeemCode = code;
            var (success, response, info) = await RequestAsync<UseRedeemCodeReq, UseRedeemCodeRes>("/redeem_code/use", req);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        /// <summary>
        /// 兑换码是否开启
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public async ETTask<(bool success, ReviewSwitchRsp result, WebErrorInfo info)> RequestRedeemCodeSwitch(string code = "redeem_code")
        {
            // The same switch endpoint as RequestIsChannelPayOpen; only the entry key sent in
            // Entrys differs.
            var req = new ReviewSwitchReq();
            req.Entrys.Add(code);
            var (success, response, info) = await RequestAsync<ReviewSwitchReq, ReviewSwitchRsp>("/heartbeat/review/switch", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        public async ETTask<(bool success, Res result, WebErrorInfo info)> RequestSubmitEmail(string email)
        {
            // The email string is sent as given, without any format check here.
            var req = new SubmitEmailReq
            {
                Email = email
            };
            var (success, response, info) = await RequestAsync<SubmitEmailReq, Res>("/user/email/submit", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        // 请求活动的优惠时间
        public async ETTask<(bool success, SubsequentActivityTimeInfoResp result, WebErrorInfo info)> RequestSubsequentActivityTimeInfo(int activityId, int limit)
        {
            // Limit is forwarded to the server unchanged.
            var req = new SubsequentActivityTimeInfoReq
            {
                ActivityId = activityId,
                Limit = limit
            };
            var (success, response, info) = await RequestAsync<SubsequentActivityTimeInfoReq, SubsequentActivityTimeInfoResp>("/activity/get/info/time/subsequent", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        // 请求兑换码
        public async ETTask<(bool success, GetShareRedeemCodeRes result, WebErrorInfo info)> RequestGetShareRedeemCode(ShareType shareType)
        {
            // The ShareType enum is assigned to the message field directly.
            var req = new GetShareRedeemCodeReq
            {
                ShareType = shareType
            };
            var (success, response, info) = await RequestAsync<GetShareRedeemCodeReq, GetShareRedeemCodeRes>("/redeem_code/share/get", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        // 获取兑换码的使用信息
        public async ETTask<(bool success, GetShareRedeemCodeUseCountPeriodRes result, WebErrorInfo info)> RequestGetShareRedeemCodeUseCountPeriod(ShareType shareType)
        {
            // Same request shape as RequestGetShareRedeemCode, sent to a different route.
            var req = new GetShareRedeemCodeUseCountPeriodReq
            {
                ShareType = shareType
            };
            var (success, response, info) = await RequestAsync<GetShareRedeemCodeUseCountPeriodReq, GetShareRedeemCodeUseCountPeriodRes>("/redeem_code/share/usecount/period", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        //请求随机展示给玩家的用户
        public async ETTask<(bool success, GetOtherUserDetailRes result, WebErrorInfo info)> RequestGetOtherUserDetail(int count, bool sameServer)
        {
            // Count and SameServer are forwarded unchanged; the server picks which users come
            // back.
            var req = new GetOtherUserDetailReq
            {
                Count = count,
                SameServer = sameServer
            };
            var (success, response, info) = await RequestAsync<GetOtherUserDetailReq, GetOtherUserDetailRes>("/community/random/other_user/detail", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }

        public async ETTask<(bool success, OfficialShopNotClaimOrderListRsp result, WebErrorInfo info)> RequestNotGetOrderList()
        {
            var req = new BaseReq();
            // Lists orders that have not been claimed; each order number from the list can then be
            // passed to RequestOrderReward.
            var (success, response, info) = await RequestAsync<BaseReq, OfficialShopNotClaimOrderListRsp>("/api/v1/official/ingame/user/order/not/claim/list", req);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        public async ETTask<(bool success, OfficialShopClaimOrderRsp result, WebErrorInfo info)> RequestOrderReward(string orderNo)
        {
            var req = new OfficialShopClaimOrderReq()
            {
                OrderNo = orderNo
            };
            // Shows the loading tip by default while the claim is pending.
            var (success, response, info) = await RequestAsync<OfficialShopClaimOrderReq, OfficialShopClaimOrderRsp>("/api/v1/official/ingame/user/order/claim", req);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
       //是否开启三方支付
        public async ETTask<(bool success, ReviewSwitchRsp result, WebErrorInfo info)> RequestIsChannelPayOpen(string code = "payment_redirect")
        {
            // The same switch route as RequestRedeemCodeSwitch, queried with a different default
            // entry key.
            var req = new ReviewSwitchReq();
            req.Entrys.Add(code);
            var (success, response, info) = await RequestAsync<ReviewSwitchReq, ReviewSwitchRsp>("/heartbeat/review/switch", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        // 请求道具数量变更
        public async ETTask<(bool success, Res result, WebErrorInfo info)> RequestPropCountChanged(int propId, long beforeCount, long changeCount, long timestamp)
        {
            // One item is reported per call, holding the count before the change, the change
            // amount and a client-supplied timestamp.
            var req = new ReportPlayerKeyItemDataPointReq();
            req.Items.Add(
                new PlayerKeyItemDataPointItem()
                {
                    ItemId = propId,
                    BeforeNum = beforeCount,
                    ChangeNum = changeCount,
                    ClientTs = timestamp
                }
            );
            var (success, response, info) = await RequestAsync<ReportPlayerKeyItemDataPointReq, Res>("/data_point/key_item/report", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        //同步累计微氪记录
        public async ETTask<(bool success, Res result, WebErrorInfo info)> RequestAppendCumulativePay(RankIdEnum rankId, double appendScore, int seasonId, int groupId)
        {
            // AppendScore is sent as an amount to add rather than an absolute score, unlike
            // RequestCommitRankInfo.
            var req = new AppendRankScoreReq() {
                RankId = (int)rankId,
                AppendScore = appendScore,
                SeasonId = seasonId,
                GroupId = groupId,
            };
            var (success, response, info) = await RequestAsync<AppendRankScoreReq, Res>("/rank/commit/append", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
        //获取累计微氪记录
        public async ETTask<(bool success, GetOwnRankScoreRes result, WebErrorInfo info)> RequestGetCumulativePay(RankIdEnum rankId, int seasonId, int groupId)
        {
            // Reads back the player's own score for the given rank, season and group.
            var req = new GetOwnRankScoreReq()
            {
                RankId = (int)rankId,
                SeasonId = seasonId,
                GroupId = groupId,
            };
            var (success, response, info) = await RequestAsync<GetOwnRankScoreReq, GetOwnRankScoreRes>("/rank/get/own/score", req, false);
            if (success)
            {
                HandleResponseCode(ref success, ref info, response.Code, response.Msg);
            }
            return (success, response, info);
        }
    }
}
