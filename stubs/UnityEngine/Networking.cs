// Stand-in for UnityEngine.Networking.UnityWebRequest: performs the real HTTP request on a background
// task; the coroutine that yields SendWebRequest() waits for it and then reads result, error and
// downloadHandler.text as Unity fills them. The host's frames take no real time, so each frame that
// asks whether the request is done gives it up to a second.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError }

        static readonly HttpClient client = new HttpClient();
        readonly string url;
        readonly WWWForm form;

        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        UnityWebRequest(string url, WWWForm form)
        {
            this.url = url;
            this.form = form;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, null);
        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, formData);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            Task task = Task.Run(Send);
            return new UnityWebRequestAsyncOperation { done = () => task.Wait(1000) };
        }

        async Task Send()
        {
            try
            {
                using HttpResponseMessage response = form == null
                    ? await client.GetAsync(url)
                    : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                downloadHandler.text = await response.Content.ReadAsStringAsync();
                int code = (int)response.StatusCode;
                result = code >= 400 ? Result.ProtocolError : Result.Success;
                if (code >= 400) error = "HTTP/1.1 " + code + " " + response.ReasonPhrase;
            }
            catch (Exception)
            {
                result = Result.ConnectionError;
                error = "Cannot connect to destination host";
            }
        }

        public void Dispose()
        {
        }
    }
}
