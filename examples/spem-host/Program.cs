using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web.Hosting;
using System.Xml;

namespace SpemHost
{
    /// <summary>
    /// Plays the SharePoint web application's IIS site for the SPEM application (012): its folder
    /// (site/, copied from 012's web/) is served at /_layouts/spem by ASP.NET in-process
    /// (ApplicationHost.CreateApplicationHost, HttpRuntime.ProcessRequest) behind an HttpListener on
    /// 127.0.0.1. The farm comes from the SharePoint stand-in's farm file (farm.xml beside this program,
    /// written to site/App_Data/farm.xml with this host's address for the web application and the
    /// features of 012's SharePoint solution installed); every request runs as the Windows account
    /// given with --user, as integrated authentication would.
    /// Usage: spem-host.exe [--port 8080] [--user DOMAIN\name] [--farm farm.xml] [--compile]
    /// Each request is logged as "METHOD URL -> STATUS [Location]"; Enter or end of input stops it.
    /// With --compile it compiles every markup file of the folder instead, prints each one's outcome
    /// and exits with 1 if any failed.
    /// </summary>
    public static class Program
    {
        public const string VirtualPath = "/_layouts/spem";

        /// <summary>The address the farm file names for the web application, replaced by this host's.</summary>
        private const string FarmFileAddress = "http://127.0.0.1:8080";

        public static int Main(string[] args)
        {
            int port = 8080;
            bool compileOnly = args.Contains("--compile");
            args = args.Where(a => a != "--compile").ToArray();
            string user = Environment.UserDomainName + "\\" + Environment.UserName;
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string farmFile = Path.Combine(baseDir, "farm.xml");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--user") user = args[i + 1];
                else if (args[i] == "--farm") farmFile = Path.GetFullPath(args[i + 1]);
                else { Console.Error.WriteLine("usage: spem-host.exe [--port 8080] [--user DOMAIN\\name] [--farm farm.xml] [--compile]"); return 2; }
            }

            string root = "http://127.0.0.1:" + port;
            string site = Path.Combine(baseDir, "site");
            PrepareSite(site, baseDir, farmFile, root);

            var app = (AppHost)ApplicationHost.CreateApplicationHost(typeof(AppHost), VirtualPath, site);
            if (compileOnly) return CompileAll(app, site);
            var listener = new HttpListener();
            listener.Prefixes.Add(root + "/");
            listener.Start();
            Console.WriteLine("SPEM host: {0}{1}/ as {2}", root, VirtualPath, user);

            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(_ => Serve(app, context, port, user));
                }
            }) { IsBackground = true }.Start();

            Console.In.ReadLine();
            listener.Stop();
            return 0;
        }

        /// <summary>
        /// The application folder as ASP.NET needs it: the program's assemblies (012 and what it
        /// references, and this program for the AppHost type) in bin, and in App_Data the farm file
        /// with this host as the web application's address and the solution's features installed.
        /// </summary>
        private static void PrepareSite(string site, string baseDir, string farmFile, string root)
        {
            string bin = Path.Combine(site, "bin");
            Directory.CreateDirectory(bin);
            foreach (string file in Directory.GetFiles(baseDir).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe")))
            {
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)), true);
            }

            var farm = new XmlDocument();
            farm.LoadXml(File.ReadAllText(farmFile).Replace(FarmFileAddress, root));
            InstallSolution(farm, Path.Combine(baseDir, "solution", "manifest.xml"));
            Directory.CreateDirectory(Path.Combine(site, "App_Data"));
            farm.Save(Path.Combine(site, "App_Data", "farm.xml"));
        }

        /// <summary>Adds the feature definitions of a SharePoint solution (manifest.xml) to the farm.</summary>
        private static void InstallSolution(XmlDocument farm, string manifestFile)
        {
            var ns = new XmlNamespaceManager(farm.NameTable);
            ns.AddNamespace("sp", "http://schemas.microsoft.com/sharepoint/");
            var manifest = new XmlDocument();
            manifest.Load(manifestFile);
            foreach (XmlElement location in manifest.SelectNodes("/sp:Solution/sp:FeatureManifests/sp:FeatureManifest", ns))
            {
                string path = location.GetAttribute("Location").Replace('\\', Path.DirectorySeparatorChar);
                var feature = new XmlDocument();
                feature.Load(Path.Combine(Path.GetDirectoryName(manifestFile), path));
                XmlElement source = feature.DocumentElement;
                XmlElement definition = farm.CreateElement("FeatureDefinition");
                definition.SetAttribute("DisplayName", Path.GetFileName(Path.GetDirectoryName(path)));
                foreach (string name in new[] { "Id", "Title", "Description", "Scope", "Hidden", "ReceiverAssembly", "ReceiverClass" })
                {
                    if (source.HasAttribute(name)) definition.SetAttribute(name, source.GetAttribute(name));
                }
                farm.DocumentElement.AppendChild(definition);
            }
        }

        private static int CompileAll(AppHost app, string site)
        {
            string[] kinds = { ".aspx", ".ascx", ".master", ".asmx", ".asax" };
            int failed = 0;
            foreach (string file in Directory.GetFiles(site, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                if (!kinds.Contains(Path.GetExtension(file).ToLowerInvariant())) continue;
                string virtualPath = "~/" + file.Substring(site.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
                string error = app.Compile(virtualPath);
                if (error != null) failed++;
                Console.WriteLine(error == null ? "compiled " + virtualPath : "FAILED " + virtualPath + ": " + error);
            }
            Console.WriteLine("{0} failed", failed);
            return failed == 0 ? 0 : 1;
        }

        private static void Serve(AppHost app, HttpListenerContext context, int port, string user)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            string path = request.Url.AbsolutePath;
            try
            {
                if (!(path + "/").StartsWith(VirtualPath + "/", StringComparison.OrdinalIgnoreCase))
                {
                    response.StatusCode = 404;
                    Log(request, 404, null);
                    return;
                }

                var data = new RequestData
                {
                    Method = request.HttpMethod,
                    RawUrl = request.RawUrl,
                    Path = Uri.UnescapeDataString(path),
                    Query = request.Url.Query.TrimStart('?'),
                    Headers = request.Headers.AllKeys.Select(k => new[] { k, request.Headers[k] }).ToArray(),
                    RemoteAddress = request.RemoteEndPoint.Address.ToString(),
                    RemotePort = request.RemoteEndPoint.Port,
                    LocalPort = port,
                    User = user,
                };
                using (var body = new MemoryStream())
                {
                    request.InputStream.CopyTo(body);
                    data.Body = body.ToArray();
                }

                ResponseData result = app.Process(data);
                response.StatusCode = result.Status;
                response.StatusDescription = result.StatusDescription ?? "";
                foreach (string[] header in result.Headers)
                {
                    if (header[0].Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                    if (header[0].Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) response.ContentType = header[1];
                    else if (header[0].Equals("Location", StringComparison.OrdinalIgnoreCase)) response.RedirectLocation = header[1];
                    else response.AddHeader(header[0], header[1]);
                }
                response.ContentLength64 = result.Body.Length;
                response.OutputStream.Write(result.Body, 0, result.Body.Length);
                Log(request, result.Status, response.RedirectLocation);
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} {1} failed: {2}", request.HttpMethod, request.RawUrl, ex);
                try { response.StatusCode = 500; } catch { }
            }
            finally
            {
                try { response.Close(); } catch { }
            }
        }

        private static void Log(HttpListenerRequest request, int status, string location)
        {
            Console.WriteLine("{0} {1} -> {2}{3}", request.HttpMethod, request.RawUrl, status, location == null ? "" : " " + location);
        }
    }
}
