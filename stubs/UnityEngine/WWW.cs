// Stand-in for the game engine's web request (UnityEngine.WWW): a real HTTP GET through HttpClient. The setting
// GAME_HOSTS (name=host:port,...) points host names that the code uses at this machine.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task m_Task;
        volatile bool m_Done;

        public string url { get; }
        public string text { get; private set; }
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone => m_Done;
        public override bool keepWaiting => !m_Done;

        public WWW(string url)
        {
            this.url = url;
            m_Task = Fetch(MapHost(url));
        }

        async Task Fetch(string address)
        {
            try
            {
                HttpResponseMessage r = await s_Client.GetAsync(address);
                bytes = await r.Content.ReadAsByteArrayAsync();
                text = System.Text.Encoding.UTF8.GetString(bytes);
                if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e) { error = e.Message; text = ""; bytes = new byte[0]; }
            m_Done = true;
        }

        internal static string MapHost(string address)
        {
            string hosts = Environment.GetEnvironmentVariable("GAME_HOSTS");
            if (string.IsNullOrEmpty(hosts)) return address;
            UriBuilder b = new UriBuilder(address);
            foreach (string entry in hosts.Split(','))
            {
                string[] kv = entry.Split('=');
                if (kv.Length != 2 || !string.Equals(kv[0].Trim(), b.Host, StringComparison.OrdinalIgnoreCase)) continue;
                string[] hp = kv[1].Trim().Split(':');
                b.Host = hp[0];
                if (hp.Length > 1) b.Port = int.Parse(hp[1]);
                return b.Uri.ToString();
            }
            return address;
        }

        /// <summary>
        /// Empty, so the request runs on after Dispose, whereas Unity's WWW aborts it.
        /// </summary>
        public void Dispose() { }
    }
}
