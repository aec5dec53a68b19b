// Stand-in for Unity's UnityEngine.Networking (UnityWebRequest, download/upload handlers), WWW and AssetBundle —
// engine not available here. Real HTTP through HttpClient, done synchronously when the request is sent (runs stay
// repeatable); file:// URLs and local paths are read from disk. Asset bundles hold no art: assets are blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine.Networking
{
    internal static class Web
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        internal static (long code, byte[] data, string error) Fetch(string url, string method, byte[] body, Dictionary<string, string> headers)
        {
            try
            {
                if (!Uri.TryCreate(url, UriKind.Absolute, out var u))
                    return File.Exists(url) ? (200, File.ReadAllBytes(url), null) : (0, null, "Malformed URL");
                if (u.IsFile)
                    return File.Exists(u.LocalPath) ? (200, File.ReadAllBytes(u.LocalPath), null) : (0, null, "Cannot connect to destination host");
                if (u.Scheme != "http" && u.Scheme != "https") return (0, null, "Unsupported Protocol");
                using var req = new HttpRequestMessage(new HttpMethod(method ?? "GET"), u);
                if (body != null) req.Content = new ByteArrayContent(body);
                if (headers != null)
                    foreach (var h in headers)
                        if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                        { req.Content.Headers.Remove(h.Key); req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value); }
                using var resp = http.Send(req);
                var ms = new MemoryStream();
                resp.Content.ReadAsStream().CopyTo(ms);
                int c = (int)resp.StatusCode;
                return (c, ms.ToArray(), resp.IsSuccessStatusCode ? null : $"HTTP/1.1 {c} {resp.ReasonPhrase}");
            }
            catch (HttpRequestException) { return (0, null, "Cannot connect to destination host"); }
            catch (OperationCanceledException) { return (0, null, "Request timeout"); }
            catch (Exception e) { return (0, null, e.Message); }
        }
    }

    public class DownloadHandler
    {
        internal byte[] bytes;
        public byte[] data => bytes;
        public string text => bytes == null ? "" : Encoding.UTF8.GetString(bytes);
    }
    public class DownloadHandlerBuffer : DownloadHandler { }
    public class UploadHandler { internal byte[] bytes; }
    public class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) { bytes = data; } }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        readonly string url, method;
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public float downloadProgress => isDone ? 1 : 0;
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
        public void SetRequestHeader(string name, string value) => headers[name] = value;
        /// <summary>
        /// Performs the whole request synchronously on the first call and returns an operation that
        /// is already done, where Unity runs the request in the background.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (!isDone)
            {
                var r = Web.Fetch(url, method, uploadHandler?.bytes, headers);
                responseCode = r.code; error = r.error; isDone = true;
                if (downloadHandler != null) downloadHandler.bytes = r.data;
            }
            return new UnityWebRequestAsyncOperation { isDone = true, progress = 1 };
        }
        public void Dispose() { }
    }

    public static class UnityWebRequestTexture
    {
        /// <summary>
        /// The request gets a plain byte buffer rather than Unity's texture download handler, so no
        /// texture is built from the response.
        /// </summary>
        public static UnityWebRequest GetTexture(string uri) => UnityWebRequest.Get(uri);
    }
}

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        readonly byte[] data;
        public WWW(string url) { var r = Networking.Web.Fetch(url, "GET", null, null); data = r.data; error = r.error; }
        public bool isDone => true;
        public string error { get; }
        public string text => data == null ? "" : System.Text.Encoding.UTF8.GetString(data);
        public int size => data?.Length ?? 0;
        public AssetBundle assetBundle => error == null ? new AssetBundle() : null;
    }

    public class AssetBundle : Object
    {
        internal AssetBundle() { }
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        /// <summary>
        /// Returns a new blank object of the requested type, whatever the name, or null for
        /// GameObject and for non-Object types; Unity returns the asset stored in the bundle, or
        /// null if it is not there.
        /// </summary>
        public Object LoadAsset(string name, Type type) =>
            type != typeof(GameObject) && typeof(Object).IsAssignableFrom(type) ? Host.Create(type) as Object : null;
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) => new AssetBundleCreateRequest { assetBundle = new AssetBundle(), isDone = true, progress = 1 };
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }
}
