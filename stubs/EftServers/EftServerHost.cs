// Stand-in: replacement host for the EFT back-end servers the connectors of Raldatec.EFTConnect
// talk to. One HttpListener on 127.0.0.1 serves the SIX API under /six/, the FibuSync SOAP
// service (CCV, Innocard, Coop) under /fibusync/{backend} and the Aduno SOAP service under
// /aduno/. Answers are computed from the request and the XML files in the data folder.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace EftServers
{
    public class EftServerHost : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly SixApiServer six;
        private readonly FibuSyncServer fibuSync;
        private readonly AdunoServer aduno;

        /// <summary>Starts the servers at http://127.0.0.1:{port}/, reading their data from dataFolder.</summary>
        public EftServerHost(int port, string dataFolder)
        {
            six = new SixApiServer(dataFolder);
            fibuSync = new FibuSyncServer(dataFolder);
            aduno = new AdunoServer(dataFolder);
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string BaseUrl { get; }

        /// <summary>The data folder copied beside the program (or test assembly).</summary>
        public static string DefaultDataFolder =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EftServersData");

        /// <summary>A free TCP port on 127.0.0.1.</summary>
        public static int FreePort()
        {
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            Response response;
            try
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
                switch (path[0])
                {
                    case "six": response = six.Handle(context.Request, path, body); break;
                    case "fibusync": response = fibuSync.Handle(path.Length > 1 ? path[1] : "", body); break;
                    case "aduno": response = aduno.Handle(body); break;
                    default: response = new Response(404, "text/plain", "Not found"); break;
                }
            }
            catch (Exception ex)
            {
                response = new Response(500, "text/plain", ex.Message);
            }
            byte[] data = Encoding.UTF8.GetBytes(response.Body);
            context.Response.StatusCode = response.Status;
            context.Response.ContentType = response.ContentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
        }
    }

    /// <summary>An HTTP answer of the stand-in servers.</summary>
    public class Response
    {
        public Response(int status, string contentType, string body)
        {
            Status = status;
            ContentType = contentType;
            Body = body;
        }

        public int Status { get; }
        public string ContentType { get; }
        public string Body { get; }
    }
}
