// Stand-in for Unity's web request and ads modules (not Unity itself). The web request does a real
// HTTP GET; the ads service is not rebuilt: its placeholder ad is always ready and always runs to the end.
using System;
using System.Net;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string url;
        public DownloadHandler downloadHandler = new DownloadHandler();

        public UnityWebRequest(string url)
        {
            this.url = url;
        }

        public bool isNetworkError { get; private set; }

        public bool isHttpError { get; private set; }

        public string error { get; private set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri);
        }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        // The request is answered before the coroutine that sent it goes on, as a frame would see it.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try
            {
                using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
                {
                    downloadHandler.text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode)
                    {
                        isHttpError = true;
                        error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is System.Threading.Tasks.TaskCanceledException || e is InvalidOperationException)
            {
                isNetworkError = true;
                error = "Cannot connect to destination host";
            }
            return new UnityWebRequestAsyncOperation { isDone = true };
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        internal static void Reset()
        {
            initialized = false;
        }

        public static void Initialize(string gameId, bool testMode)
        {
            // gameId and testMode are ignored here, and IsReady ignores placementId, so one call
            // makes every placement ready at once.
            initialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
