// Stand-in for the Tencent Maps IP location web service (ws/location/v1/ip): a local HTTP server answering from a table file.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace IpLocation
{
    // The table maps an IP address, or "*" for any caller, to an ad_info record. A request is looked up by its `ip`
    // query parameter if given, else by the caller's address and then "*"; no row answers status 375.
    public class IpLocationServer : IDisposable
    {
        readonly HttpListener m_Listener = new HttpListener();
        readonly JObject m_Table;

        public IpLocationServer(string tableFile, int port = 0)
        {
            m_Table = JObject.Parse(File.ReadAllText(tableFile));
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_Listener.Start();
            Url = "http://127.0.0.1:" + port + "/ws/location/v1/ip";
            Task.Run(Serve);
        }

        public string Url { get; }

        async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await m_Listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request).ToString());
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        JObject Answer(HttpListenerRequest request)
        {
            string ip = request.QueryString["ip"];
            JToken row = ip != null ? m_Table[ip] : m_Table[ip = request.RemoteEndPoint.Address.ToString()] ?? m_Table["*"];
            if (row == null)
            {
                return new JObject { ["status"] = 375, ["message"] = "IP not found" };
            }
            return new JObject
            {
                ["status"] = 0,
                ["message"] = "query ok",
                ["result"] = new JObject { ["ip"] = ip, ["ad_info"] = row }
            };
        }

        public void Dispose()
        {
            m_Listener.Close();
        }
    }
}
