// Stand-in for UnityEngine.Networking's UnityWebRequest and UnityEngine's WWW, handing requests on to HttpClient (the engine can't be had here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    internal sealed class HttpResult
    {
        private static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        public long code;
        public byte[] data;
        public string error;
        public bool networkError;
        public Dictionary<string, string> headers = new Dictionary<string, string>();

        public static async Task<HttpResult> Fetch(HttpMethod method, string url, int timeoutSeconds)
        {
            var result = new HttpResult();
            using (var cts = timeoutSeconds > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds)) : new CancellationTokenSource())
            {
                try
                {
                    using (var response = await client.SendAsync(new HttpRequestMessage(method, url), cts.Token).ConfigureAwait(false))
                    {
                        result.code = (long)response.StatusCode;
                        result.data = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        foreach (var h in response.Headers.Concat(response.Content.Headers))
                        {
                            result.headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        }
                        if (result.code >= 400)
                        {
                            result.error = "HTTP/1.1 " + result.code + " " + response.ReasonPhrase;
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    result.networkError = true;
                    result.error = "Request timeout";
                }
                catch (Exception e)
                {
                    result.networkError = true;
                    result.error = e.InnerException != null ? e.InnerException.Message : e.Message;
                }
            }
            return result;
        }
    }

    public class DownloadHandler
    {
        internal byte[] m_Data;

        public byte[] data { get { return m_Data; } }

        public string text { get { return m_Data != null ? System.Text.Encoding.UTF8.GetString(m_Data) : null; } }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal void Done()
        {
            Thread.MemoryBarrier();
            SetDone();
        }
    }

    public class UnityWebRequest : IDisposable
    {
        private HttpResult result;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
            downloadHandler = new DownloadHandler();
        }

        public string url { get; set; }

        public string method { get; set; }

        public int timeout { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public bool isDone { get { return result != null; } }

        public long responseCode { get { return result != null ? result.code : -1; } }

        public string error { get { return result != null ? result.error : null; } }

        public bool isNetworkError { get { return result != null && result.networkError; } }

        public bool isHttpError { get { return result != null && !result.networkError && result.code >= 400; } }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET");
        }

        /// <summary>
        /// Nothing stops a second call here, whereas Unity throws when a request is sent twice; the
        /// result and downloaded bytes are also set on a thread-pool thread rather than on Unity's
        /// main thread.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            HttpResult.Fetch(new HttpMethod(method), url, timeout).ContinueWith(t =>
            {
                if (downloadHandler != null)
                {
                    downloadHandler.m_Data = t.Result.data;
                }
                result = t.Result;
                op.Done();
            });
            return op;
        }

        /// <summary>
        /// Does nothing, whereas Unity's Dispose releases the resources the request holds.
        /// </summary>
        public void Dispose() { }
    }
}

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private volatile Networking.HttpResult result;

        public WWW(string url)
        {
            this.url = url;
            Networking.HttpResult.Fetch(System.Net.Http.HttpMethod.Get, url, 0).ContinueWith(t => result = t.Result);
        }

        public string url { get; private set; }

        public bool isDone { get { return result != null; } }

        public override bool keepWaiting { get { return !isDone; } }

        public byte[] bytes { get { return result != null && result.data != null ? result.data : new byte[0]; } }

        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

        public string error { get { return result != null ? result.error : null; } }

        public Dictionary<string, string> responseHeaders
        {
            get { return result != null ? result.headers : new Dictionary<string, string>(); }
        }

        public Texture2D texture
        {
            get
            {
                var tex = new Texture2D(2, 2);
                tex.LoadImage(bytes);
                return tex;
            }
        }

        public void Dispose() { }
    }
}
