using System.Collections.Generic;
using ET;
using UnityEngine.Networking;

namespace Dortario.Game
{
    /// <summary>
    /// Sends WebRequestCtrl's requests: a POST of the body with the given headers, over UnityWebRequest.
    /// The caller reads the result and disposes the request.
    /// </summary>
    public class WebRequestHelper
    {
        private int timeOutSeconds;

        /// <summary>Seconds before a request gives up; 0 waits without limit.</summary>
        public void SetDefaultTimeOut(int seconds)
        {
            timeOutSeconds = seconds;
        }

        public async ETTask<UnityWebRequest> RequestAsync(string url, Dictionary<string, string> headers, byte[] postData)
        {
            var request = new UnityWebRequest(url, "POST");
            request.uploadHandler = new UploadHandlerRaw(postData);
            request.downloadHandler = new DownloadHandlerBuffer();
            request.timeout = timeOutSeconds;
            if (headers != null)
            {
                foreach (var kv in headers)
                {
                    request.SetRequestHeader(kv.Key, kv.Value);
                }
            }
            await request.SendWebRequest();
            return request;
        }
    }

    public static class UnityWebRequestExtension
    {
        /// <summary>True when the request failed to connect, got an HTTP error, or its data failed.</summary>
        public static bool GetIsError(this UnityWebRequest request)
        {
            return request.result == UnityWebRequest.Result.ConnectionError
                   || request.result == UnityWebRequest.Result.ProtocolError
                   || request.result == UnityWebRequest.Result.DataProcessingError;
        }
    }
}
