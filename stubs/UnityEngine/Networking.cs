// Stand-in for Unity (UnityEngine.Networking): UnityWebRequest and its handlers, doing real requests over HttpClient; completion lands on the frame loop.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        byte[] m_Data;
        public bool isDone { get; internal set; }
        public byte[] data => m_Data;
        public string text => m_Data == null ? null : Encoding.UTF8.GetString(m_Data);
        public string error { get; internal set; }
        internal virtual void Receive(byte[] bytes) { m_Data = bytes; isDone = true; }
        /// <summary>
        /// Dispose does nothing in this stub, whereas Unity frees the handler's native buffer.
        /// </summary>
        public void Dispose() { }
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) => www.downloadHandler?.text;
    }
    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string m_Path;
        public DownloadHandlerFile(string path) { m_Path = path; }
        /// <summary>
        /// Stored but never read: Abort here leaves any written file in place, whereas Unity
        /// deletes the partial file when this is set.
        /// </summary>
        public bool removeFileOnAbort { get; set; }
        internal override void Receive(byte[] bytes) { base.Receive(bytes); System.IO.File.WriteAllBytes(m_Path, bytes); }
    }

    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        /// <summary>
        /// Always 1 in this stub; Unity reports the share of the body sent so far.
        /// </summary>
        public float progress => 1f;
        public void Dispose() { }
    }
    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        internal void Finish() => Complete();
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }
        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbDELETE = "DELETE", kHttpVerbHEAD = "HEAD";
        static readonly HttpClient s_Client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, string> m_ResponseHeaders;
        CancellationTokenSource m_Cancel;
        UnityWebRequestAsyncOperation m_Op;

        public string url { get; set; }
        public Uri uri { get => new Uri(url); set => url = value.ToString(); }
        public string method { get; set; } = kHttpVerbGET;
        public int timeout { get; set; }
        /// <summary>
        /// Stored but ignored: HttpClient follows redirects by its own rules here, whereas Unity
        /// stops after this many.
        /// </summary>
        public int redirectLimit { get; set; } = 32;
        public bool useHttpContinue { get; set; }
        public bool chunkedTransfer { get; set; }
        /// <summary>
        /// The certificate handler, useHttpContinue and chunkedTransfer are stored but never used
        /// when the request is built or sent.
        /// </summary>
        public CertificateHandler certificateHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public bool disposeCertificateHandlerOnDispose { get; set; } = true;
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public Result result { get; private set; }
        public bool isDone { get; private set; }
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;
        /// <summary>
        /// Jumps from 0 straight to 1 here; Unity reports partial progress while the body arrives.
        /// </summary>
        public float downloadProgress => isDone ? 1f : 0f;
        public float uploadProgress => isDone ? 1f : 0f;
        public ulong downloadedBytes => (ulong)(downloadHandler?.data?.Length ?? 0);
        public ulong uploadedBytes => (ulong)(uploadHandler?.data?.Length ?? 0);

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(Uri uri) { url = uri.ToString(); }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method) { this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Delete(string uri) => new UnityWebRequest(uri, kHttpVerbDELETE);
        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, kHttpVerbHEAD);
        public static UnityWebRequest Put(string uri, byte[] bodyData) => new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));
        public static UnityWebRequest Put(string uri, string bodyData) => Put(uri, Encoding.UTF8.GetBytes(bodyData));
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data) { contentType = "application/x-www-form-urlencoded" });
            return r;
        }
        public static UnityWebRequest Post(string uri, string form) =>
            new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(WWWForm.Escape(form))) { contentType = "application/x-www-form-urlencoded" });
        public static UnityWebRequest Post(string uri, string postData, string contentType) =>
            new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData)) { contentType = contentType });
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var f = new WWWForm();
            foreach (var kv in formFields) f.AddField(kv.Key, kv.Value);
            return Post(uri, f);
        }
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);

        public void SetRequestHeader(string name, string value) => m_Headers[name] = value;
        public string GetRequestHeader(string name) => m_Headers.TryGetValue(name, out var v) ? v : null;
        public string GetResponseHeader(string name) => m_ResponseHeaders != null && m_ResponseHeaders.TryGetValue(name, out var v) ? v : null;
        public Dictionary<string, string> GetResponseHeaders() => m_ResponseHeaders;

        /// <summary>Starts the request on a worker; its outcome is applied and `completed` raised on the frame loop (EngineLoop).</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call returns the same operation in this stub, whereas Unity throws because
            // the request was already sent.
            if (m_Op != null) return m_Op;
            m_Op = new UnityWebRequestAsyncOperation { webRequest = this };
            m_Cancel = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            var msg = BuildMessage();
            int sentFrame = Time.frameCount;
            Task.Run(async () =>
            {
                long code = 0; byte[] body = null; string err = null; var res = Result.Success; Dictionary<string, string> headers = null;
                try
                {
                    using var resp = await s_Client.SendAsync(msg, m_Cancel.Token);
                    code = (long)resp.StatusCode;
                    body = await resp.Content.ReadAsByteArrayAsync();
                    headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (var h in resp.Headers) headers[h.Key] = string.Join(", ", h.Value);
                    foreach (var h in resp.Content.Headers) headers[h.Key] = string.Join(", ", h.Value);
                    if (code >= 400) { res = Result.ProtocolError; err = "HTTP/1.1 " + code + " " + resp.ReasonPhrase; }
                }
                catch (OperationCanceledException) { res = Result.ConnectionError; err = m_Cancel.IsCancellationRequested && timeout > 0 ? "Request timeout" : "Request aborted"; }
                catch (Exception e) { res = Result.ConnectionError; err = "Cannot connect to destination host: " + e.Message; }
                // As over a device's network, an answer takes a few frames, even from this machine.
                void Deliver()
                {
                    if (Time.frameCount < sentFrame + 3) { EngineLoop.Post(Deliver); return; }
                    responseCode = code; m_ResponseHeaders = headers; result = res; error = err;
                    // The body reaches the handler in one piece after the whole response is read;
                    // Unity feeds it as it arrives.
                    if (body != null) downloadHandler?.Receive(body);
                    isDone = true;
                    m_Op.Finish();
                }
                EngineLoop.Post(Deliver);
            });
            return m_Op;
        }
        public UnityWebRequestAsyncOperation Send() => SendWebRequest();

        HttpRequestMessage BuildMessage()
        {
            var msg = new HttpRequestMessage(new HttpMethod(method), url);
            string contentType = null;
            foreach (var kv in m_Headers)
                if (kv.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = kv.Value;
                else msg.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
            if (uploadHandler?.data != null)
            {
                msg.Content = new ByteArrayContent(uploadHandler.data);
                msg.Content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? uploadHandler.contentType ?? "application/octet-stream");
            }
            return msg;
        }

        public void Abort() => m_Cancel?.Cancel();
        /// <summary>
        /// Does nothing here, so the dispose flags have no effect; Unity disposes the handlers that
        /// the flags select.
        /// </summary>
        public void Dispose() { }
    }

    public abstract class CertificateHandler : IDisposable
    {
        protected virtual bool ValidateCertificate(byte[] certificateData) => true;
        public void Dispose() { }
    }
}

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture));
        public Dictionary<string, string> headers => new Dictionary<string, string> { ["Content-Type"] = "application/x-www-form-urlencoded" };
        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var kv in m_Fields) { if (sb.Length > 0) sb.Append('&'); sb.Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value)); }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
        internal static string Escape(string s) => Uri.EscapeDataString(s ?? "");
    }
}
