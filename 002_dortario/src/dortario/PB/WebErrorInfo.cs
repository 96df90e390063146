namespace Dortario.Framework
{
    /// <summary>
    /// What went wrong with one server request: the kind of error, the HTTP or response code and a
    /// message. WebRequestCtrl creates one per request and fills it in with SetData on failure.
    /// </summary>
    public class WebErrorInfo
    {
        public string Url { get; private set; }
        public WebErrorType ErrorType { get; private set; }
        public long RespCode { get; private set; }
        public string Msg { get; private set; }

        public static WebErrorInfo Create(string url, WebErrorType errorType = WebErrorType.None, long respCode = 0, string msg = null)
        {
            var info = new WebErrorInfo { Url = url };
            info.SetData(errorType, respCode, msg);
            return info;
        }

        public void SetData(WebErrorType errorType, long respCode, string msg)
        {
            ErrorType = errorType;
            RespCode = respCode;
            Msg = msg;
        }

        public string ToStringShort() => $"{ErrorType}({RespCode}) {Msg}";

        public override string ToString() => $"WebErrorInfo {Url}: {ToStringShort()}";
    }

    /// <summary>The response codes of the game server; 200 is success.</summary>
    public static class WebResponseCode
    {
        public const int Success = 200;

        public static bool IsSuccessCode(int code) => code == Success;
    }
}
