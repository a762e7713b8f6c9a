// Stand-in for Unity's UnityWebRequest (UnityEngine.UnityWebRequestModule, UnityEngine.Networking):
// a real HTTP request through System.Net.Http.HttpClient. SendWebRequest returns an AsyncOperation
// that the game can yield on or poll; it is done at the first frame after the response (or the
// failure) has arrived, and the request then holds the result, error, response code and body.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError,
            DataProcessingError
        }

        static readonly HttpClient client = new HttpClient();
        static readonly List<UnityWebRequest> pending = new List<UnityWebRequest>();

        Task<Outcome> task;
        UnityWebRequestAsyncOperation operation;

        static UnityWebRequest()
        {
            Engine.FrameStarted += CompleteArrived;
            Engine.ResetDone += pending.Clear;
        }

        UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public string url { get; }
        public string method { get; }
        public DownloadHandler downloadHandler { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public long responseCode { get; private set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandler() };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its field cannot be altered");
            operation = new UnityWebRequestAsyncOperation(this);
            task = Fetch(new HttpRequestMessage(new HttpMethod(method), url));
            pending.Add(this);
            return operation;
        }

        /// <summary>
        /// Disposing here only drops the request from the list that CompleteArrived checks, so the
        /// HTTP call keeps running and the operation is never completed, while Unity's Dispose
        /// aborts a request still in progress and frees its resources.
        /// </summary>
        public void Dispose()
        {
            pending.Remove(this);
        }

        static async Task<Outcome> Fetch(HttpRequestMessage message)
        {
            try
            {
                using (HttpResponseMessage response = await client.SendAsync(message).ConfigureAwait(false))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    var outcome = new Outcome { code = (long)response.StatusCode, body = body, result = Result.Success };
                    if (outcome.code >= 400)
                    {
                        outcome.result = Result.ProtocolError;
                        outcome.error = $"HTTP/1.1 {outcome.code} {response.ReasonPhrase}";
                    }
                    return outcome;
                }
            }
            catch (HttpRequestException e)
            {
                bool noHost = e.InnerException is SocketException se && se.SocketErrorCode == SocketError.HostNotFound;
                return new Outcome { result = Result.ConnectionError, error = noHost ? "Cannot resolve destination host" : "Cannot connect to destination host" };
            }
            catch (TaskCanceledException)
            {
                // HttpClient's default timeout of 100 seconds ends a slow request here with
                // "Request timeout"; Unity's UnityWebRequest has no timeout unless one is set.
                return new Outcome { result = Result.ConnectionError, error = "Request timeout" };
            }
            catch (Exception e)
            {
                return new Outcome { result = Result.ConnectionError, error = e.Message };
            }
        }

        static void CompleteArrived()
        {
            foreach (UnityWebRequest request in pending.ToArray())
            {
                if (!request.task.IsCompleted) continue;
                pending.Remove(request);
                Outcome o = request.task.Result;
                request.responseCode = o.code;
                request.error = o.error;
                if (request.downloadHandler != null) request.downloadHandler.data = o.body ?? new byte[0];
                request.result = o.result;
                request.operation.Complete();
            }
        }

        class Outcome
        {
            public long code;
            public byte[] body;
            public string error;
            public Result result;
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
        }

        public UnityWebRequest webRequest { get; }
    }

    /// <summary>Holds the response body (Unity's buffer download handler).</summary>
    public class DownloadHandler
    {
        internal byte[] data;

        public string text => data == null ? null : System.Text.Encoding.UTF8.GetString(data);
    }
}
