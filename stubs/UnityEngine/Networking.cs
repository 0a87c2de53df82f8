// Stand-in for UnityEngine.Networking and WWW: real HTTP GET (System.Net.Http) and file:// reads, finished on the engine loop.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// WWW and UnityWebRequest go through WebFetch.Get, which can rewrite the URL by APP_URL_MAP
    /// prefixes, then reads file URIs from disk or sends an HTTP GET. It posts the data, error text
    /// and network-failure flag back to the engine loop, where the caller stores them and marks
    /// itself done.
    /// </summary>
    internal static class WebFetch
    {
        static readonly HttpClient s_Client = new HttpClient();

        // APP_URL_MAP: space-separated "prefix=replacement" pairs, e.g. "http://www.hko.gov.hk=http://127.0.0.1:8080".
        static string Map(string url)
        {
            foreach (string pair in (Environment.GetEnvironmentVariable("APP_URL_MAP") ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                int i = pair.IndexOf('=');
                if (i > 0 && url.StartsWith(pair.Substring(0, i)))
                {
                    return pair.Substring(i + 1) + url.Substring(i);
                }
            }
            return url;
        }

        // done(data, error, isNetworkError) runs on the engine loop.
        internal static async void Get(string url, Action<byte[], string, bool> done)
        {
            byte[] data = null;
            string error = null;
            bool network = false;
            try
            {
                var uri = new Uri(Map(url));
                if (uri.IsFile)
                {
                    data = File.ReadAllBytes(uri.LocalPath);
                }
                else
                {
                    using var res = await s_Client.GetAsync(uri).ConfigureAwait(false);
                    data = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    error = res.IsSuccessStatusCode ? null : (int)res.StatusCode + " " + res.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
                network = true;
            }
            EngineLoop.Post(() => done(data, error, network));
        }

        // Width and height from a PNG or JPEG header; 8 x 8 when unknown.
        internal static Texture2D Texture(byte[] d)
        {
            int w = 8, h = 8;
            if (d.Length >= 24 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                w = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
                h = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
            }
            for (int i = 2; d.Length > 3 && d[0] == 0xFF && d[1] == 0xD8 && i + 8 < d.Length && d[i] == 0xFF; i += 2 + (d[i + 2] << 8 | d[i + 3]))
            {
                if (d[i + 1] >= 0xC0 && d[i + 1] <= 0xC3)
                {
                    h = d[i + 5] << 8 | d[i + 6];
                    w = d[i + 7] << 8 | d[i + 8];
                    break;
                }
            }
            return new Texture2D(w, h);
        }
    }

    public sealed class WWW : CustomYieldInstruction
    {
        bool m_Done;
        byte[] m_Data;

        public WWW(string url)
        {
            WebFetch.Get(url, (data, error, network) =>
            {
                m_Data = data;
                this.error = error;
                m_Done = true;
            });
        }

        public string text => m_Data == null ? "" : Encoding.UTF8.GetString(m_Data);
        public string error { get; private set; }
        public override bool keepWaiting => !m_Done;
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] m_Data;
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D m_Texture;

        public DownloadHandlerTexture(bool readable)
        {
        }

        /// <summary>
        /// Unlike Unity, no pixels are decoded: the texture only takes its size from a PNG or JPEG
        /// header, or is 8 x 8.
        /// </summary>
        public Texture2D texture
        {
            get
            {
                if (m_Texture == null && m_Data != null)
                {
                    m_Texture = WebFetch.Texture(m_Data);
                }
                return m_Texture;
            }
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        readonly string m_Url;

        public UnityWebRequest(string url)
        {
            m_Url = url;
        }

        public DownloadHandler downloadHandler { get; set; }
        public bool isNetworkError { get; private set; }
        public string error { get; private set; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            WebFetch.Get(m_Url, (data, error, network) =>
            {
                if (downloadHandler != null)
                {
                    downloadHandler.m_Data = data;
                }
                this.error = error;
                isNetworkError = network;
                op.SetDone();
            });
            return op;
        }

        // No native request or handler memory to release here.
        public void Dispose()
        {
        }
    }
}
