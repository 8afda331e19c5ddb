// Stand-in for UnityEngine.WWW and UnityEngine.Networking.UnityWebRequest / DownloadHandler (not Unity itself):
// they read file:// URLs and plain paths for real, and http(s) only from this machine; any other host fails
// with an error, as when the network is not reachable.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// UrlReader does the reading for both classes. WWW calls it in its constructor, and uses a
    /// worker task only for http URLs, so other reads are finished before the constructor returns.
    /// UnityWebRequest.Send always runs it on a task, which PlayerLoop.After polls each frame.
    /// </summary>
    internal static class UrlReader
    {
        // Reads what the URL names; a failure is returned as the error text.
        internal static byte[] Read(string url, out string error)
        {
            error = null;
            try
            {
                if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    var uri = new Uri(url);
                    if (!uri.IsLoopback && !string.Equals(uri.Host, Dns.GetHostName(), StringComparison.OrdinalIgnoreCase))
                    {
                        error = "Cannot resolve destination host";
                        return null;
                    }
                    using (var client = new WebClient()) return client.DownloadData(uri);
                }
                string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring(7)) : url;
                if (Directory.Exists(path)) return new byte[0];  // a bundle (a folder, see AssetBundle.cs): read by assetBundle
                if (!File.Exists(path)) { error = "Couldn't open file " + path; return null; }
                return File.ReadAllBytes(path);
            }
            catch (WebException e) { error = e.Response is HttpWebResponse r ? (int)r.StatusCode + " " + r.StatusDescription : e.Message; }
            catch (Exception e) { error = e.Message; }
            return null;
        }

        internal static bool IsHttp(string url) { return url.StartsWith("http", StringComparison.OrdinalIgnoreCase) && url.Contains("://"); }
    }

    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        readonly Task<byte[]> m_Task;
        byte[] m_Bytes;
        string m_Error;
        AssetBundle m_Bundle;

        public WWW(string url)
        {
            this.url = url;
            if (UrlReader.IsHttp(url)) m_Task = Task.Run(() => { string e; var b = UrlReader.Read(url, out e); m_Error = e; return b; });
            else m_Bytes = UrlReader.Read(url, out m_Error);
        }

        public string url { get; private set; }
        public bool isDone { get { return m_Task == null || m_Task.IsCompleted; } }
        /// <summary>
        /// Progress jumps straight from 0 to 1 here, where Unity reports the fraction downloaded so
        /// far.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error { get { return isDone ? m_Error : null; } }
        public byte[] bytes { get { return isDone ? (m_Task != null ? m_Task.Result : m_Bytes) ?? new byte[0] : new byte[0]; } }
        public string text
        {
            get
            {
                var b = bytes;
                int bom = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, bom, b.Length - bom);
            }
        }
        // The bundle at a file URL (a folder, see AssetBundle.cs).
        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && isDone)
                {
                    string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring(7)) : url;
                    m_Bundle = AssetBundle.LoadFromFile(path);
                }
                return m_Bundle;
            }
        }
        // Images are art: not decoded here, the texture is a blank placeholder.
        public Texture2D texture { get { return new Texture2D(8, 8) { name = url }; } }
        /// <summary>
        /// This body is empty, so the given texture is left unchanged, where Unity loads the
        /// downloaded image into it.
        /// </summary>
        public void LoadImageIntoTexture(Texture2D texture) { }
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] m_Data;
        public bool isDone { get; internal set; }
        public byte[] data { get { return GetData(); } }
        public string text { get { return GetText(); } }
        protected virtual byte[] GetData() { return m_Data; }
        protected virtual string GetText() { return m_Data == null ? null : Encoding.UTF8.GetString(m_Data); }
        protected virtual bool ReceiveData(byte[] data, int dataLength) { return true; }
        protected virtual void ReceiveContentLength(int contentLength) { }
        protected virtual void CompleteContent() { }
        public virtual void Dispose() { }

        // Hands the downloaded bytes on, as Unity does: the length, then chunks of the handler's buffer, then the end.
        internal virtual void Deliver(byte[] bytes)
        {
            m_Data = bytes;
            ReceiveContentLength(bytes.Length);
            ReceiveData(bytes, bytes.Length);
            CompleteContent();
            isDone = true;
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public abstract class DownloadHandlerScript : DownloadHandler
    {
        readonly byte[] m_Buffer;
        public DownloadHandlerScript() { }
        public DownloadHandlerScript(byte[] preallocatedBuffer) { m_Buffer = preallocatedBuffer; }

        internal override void Deliver(byte[] bytes)
        {
            if (m_Buffer == null || m_Buffer.Length == 0) { base.Deliver(bytes); return; }
            ReceiveContentLength(bytes.Length);
            for (int at = 0; at < bytes.Length;)
            {
                int n = Math.Min(m_Buffer.Length, bytes.Length - at);
                Buffer.BlockCopy(bytes, at, m_Buffer, 0, n);
                at += n;
                if (!ReceiveData(m_Buffer, n)) break;
            }
            CompleteContent();
            isDone = true;
        }
    }

    public class UnityWebRequest : IDisposable
    {
        AsyncOperation m_Operation;

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerBuffer() }; }

        public string url { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        /// <summary>
        /// This defaults to false here, so Dispose leaves the handler alone unless it is set; in
        /// Unity it defaults to true.
        /// </summary>
        public bool disposeDownloadHandlerOnDispose { get; set; }
        public string error { get; private set; }
        public bool isDone { get { return m_Operation != null && m_Operation.isDone; } }
        public bool isError { get { return error != null; } }
        public long responseCode { get; private set; }

        // Reads the URL on a worker thread; the handler gets the bytes on the main thread, in a later frame.
        public AsyncOperation Send()
        {
            m_Operation = new AsyncOperation();
            string target = url;
            var task = Task.Run(() => { string e; var b = UrlReader.Read(target, out e); return Tuple.Create(b, e); });
            Action check = null;
            check = () =>
            {
                if (!task.IsCompleted) { PlayerLoop.After(0f, check); return; }
                error = task.Result.Item2;
                // This is always 200 on success and 404 on any error, where Unity reports the
                // status code the server sent.
                responseCode = error == null ? 200 : 404;
                if (error == null && downloadHandler != null) downloadHandler.Deliver(task.Result.Item1);
                m_Operation.Finish();
            };
            PlayerLoop.After(0f, check);
            return m_Operation;
        }
        public AsyncOperation SendWebRequest() { return Send(); }

        public void Dispose() { if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose(); }
    }
}
