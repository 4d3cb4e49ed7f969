/*
 * Runs an ASP.NET application inside its own application domain on behalf of a listener. The
 * listener passes a serializable RequestData to AppHost.Process, which wraps it in a
 * WorkerRequest, hands it to HttpRuntime and blocks until EndOfRequest signals Done. It then
 * returns the response that WorkerRequest buffered in memory. WorkerRequest answers HttpRuntime's
 * questions from the RequestData fields, and the User field reaches the application through server
 * variables. Compile builds a single markup file under a temporary HttpContext and reports
 * failures as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace SpemHost
{
    /// <summary>A request as the listener received it, handed to the ASP.NET application domain.</summary>
    [Serializable]
    public class RequestData
    {
        /// <summary>
        /// Being serializable, both data classes cross the domain boundary as copies. Each Headers
        /// entry is a name/value pair, with the name at index 0 and the value at index 1.
        /// </summary>
        public string Method, RawUrl, Path, Query, RemoteAddress, User;
        public string[][] Headers;
        public byte[] Body;
        public int RemotePort, LocalPort;
    }

    /// <summary>The response ASP.NET wrote, handed back to the listener.</summary>
    [Serializable]
    public class ResponseData
    {
        /// <summary>
        /// Stays 200 when HttpRuntime never calls SendStatus.
        /// </summary>
        public int Status = 200;
        public string StatusDescription;
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body;
    }

    /// <summary>
    /// Lives in the application's domain (created by ApplicationHost) and runs each request through
    /// HttpRuntime. The authenticated account reaches the application as IIS gives it: in the
    /// LOGON_USER server variable, from which <see cref="WindowsUserModule"/> sets the request's user.
    /// </summary>
    public class AppHost : MarshalByRefObject
    {
        public AppHost()
        {
            // Registered in the constructor so that HttpApplication instances created afterwards
            // in this domain run the module.
            HttpApplication.RegisterModule(typeof(WindowsUserModule));
        }

        public override object InitializeLifetimeService()
        {
            // A null lease keeps the remoting object alive for as long as the domain lives, so the
            // listener's proxy does not expire between requests.
            return null;
        }

        /// <summary>Compiles one markup file (page, control, master page, web service); null or the error.</summary>
        public string Compile(string virtualPath)
        {
            try
            {
                // Compiled as a request for the file would be, so paths resolve as they do there.
                string path = VirtualPathUtility.ToAbsolute(virtualPath);
                // A synthetic local GET with no headers or body is enough to give BuildManager a
                // current context and application instance.
                HttpContext.Current = new HttpContext(new WorkerRequest(new RequestData { Method = "GET", RawUrl = path, Path = path, Query = "", Headers = new string[0][], Body = new byte[0], RemoteAddress = "127.0.0.1" }))
                {
                    ApplicationInstance = new HttpApplication()
                };
                System.Web.Compilation.BuildManager.GetCompiledType(virtualPath);
                return null;
            }
            catch (Exception ex)
            {
                string error = "";
                // Collects the whole InnerException chain, each entry as "Type: message " with a
                // trailing space, so the innermost cause is kept as well.
                for (Exception e = ex; e != null; e = e.InnerException) error += e.GetType().Name + ": " + e.Message + " ";
                return error;
            }
            finally
            {
                // Cleared in every case so the temporary context does not remain current for later
                // work on this thread.
                HttpContext.Current = null;
            }
        }

        public ResponseData Process(RequestData request)
        {
            var worker = new WorkerRequest(request);
            HttpRuntime.ProcessRequest(worker);
            // HttpRuntime may finish the request later on another thread. Waiting for EndOfRequest
            // to set Done keeps Process from returning a half-filled response.
            worker.Done.WaitOne();
            return worker.Response;
        }
    }

    /// <summary>Sets the request's user from the LOGON_USER server variable (Windows authentication).</summary>
    public class WindowsUserModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.AuthenticateRequest += (sender, e) =>
            {
                // The value comes from WorkerRequest.GetServerVariable. An empty name leaves the
                // request's user unchanged.
                string name = application.Request.ServerVariables["LOGON_USER"];
                if (!string.IsNullOrEmpty(name))
                {
                    application.Context.User = new GenericPrincipal(new GenericIdentity(name, "Negotiate"), new string[0]);
                }
            };
        }

        public void Dispose()
        {
        }
    }

    /// <summary>One request for HttpRuntime: read from <see cref="RequestData"/>, response collected in memory.</summary>
    public class WorkerRequest : HttpWorkerRequest
    {
        private readonly RequestData request;
        private readonly string filePath, pathInfo;
        private readonly MemoryStream body = new MemoryStream();

        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        public readonly ResponseData Response = new ResponseData();

        public WorkerRequest(RequestData request)
        {
            this.request = request;
            // The file part of the path is the longest prefix naming an existing file; the rest is
            // path info (WebServices/FarmManager.asmx/GetFarmGuid).
            filePath = request.Path;
            pathInfo = "";
            string[] segments = request.Path.Split('/');
            // The last segment is never tried, so a path ending in the file name keeps the whole
            // path as FilePath with empty PathInfo. For
            // "/WebServices/FarmManager.asmx/GetFarmGuid", segment 1 has no dot and segment 2 is
            // tried as "/WebServices/FarmManager.asmx". If that file exists, PathInfo becomes
            // "/GetFarmGuid".
            for (int i = 1; i < segments.Length - 1; i++)
            {
                string candidate = string.Join("/", segments, 0, i + 1);
                if (segments[i].Contains('.') && File.Exists(MapPath(candidate)))
                {
                    filePath = candidate;
                    pathInfo = request.Path.Substring(candidate.Length);
                    break;
                }
            }
        }

        public override string GetUriPath() { return request.Path; }
        public override string GetQueryString() { return request.Query; }
        public override byte[] GetQueryStringRawBytes() { return Encoding.UTF8.GetBytes(request.Query); }
        public override string GetRawUrl() { return request.RawUrl; }
        public override string GetHttpVerbName() { return request.Method; }
        public override string GetHttpVersion() { return "HTTP/1.1"; }
        public override string GetProtocol() { return "http"; }
        public override string GetRemoteAddress() { return request.RemoteAddress; }
        public override int GetRemotePort() { return request.RemotePort; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return request.LocalPort; }
        public override string GetServerName() { return "127.0.0.1"; }
        public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
        public override string GetFilePath() { return filePath; }
        public override string GetFilePathTranslated() { return MapPath(filePath); }
        public override string GetPathInfo() { return pathInfo; }

        public override string MapPath(string virtualPath)
        {
            // Strips the application's virtual root before joining with its physical directory.
            // With root "/spem", "/spem/hr/a.aspx" maps to "hr\a.aspx" under AppDomainAppPath. A
            // root of "/" trims to the empty string, so the whole path is kept.
            string app = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/');
            string rest = virtualPath.StartsWith(app, StringComparison.OrdinalIgnoreCase) ? virtualPath.Substring(app.Length) : virtualPath;
            return Path.Combine(HttpRuntime.AppDomainAppPath, rest.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        public override string GetServerVariable(string name)
        {
            switch (name)
            {
                case "LOGON_USER":
                case "AUTH_USER":
                case "REMOTE_USER":
                    // All three user variables give the same account name, and an empty string
                    // when RequestData.User is null.
                    return request.User ?? "";
                case "AUTH_TYPE":
                    return string.IsNullOrEmpty(request.User) ? "" : "Negotiate";
                case "HTTPS":
                    return "off";
                case "SERVER_PROTOCOL":
                    return "HTTP/1.1";
                default:
                    return "";
            }
        }

        private string Header(string name)
        {
            // Returns the first header whose name matches, ignoring case, or null when none does.
            string[] header = request.Headers.FirstOrDefault(h => h[0].Equals(name, StringComparison.OrdinalIgnoreCase));
            return header == null ? null : header[1];
        }

        public override string GetKnownRequestHeader(int index) { return Header(GetKnownRequestHeaderName(index)); }
        public override string GetUnknownRequestHeader(string name) { return Header(name); }

        public override string[][] GetUnknownRequestHeaders()
        {
            // A header counts as unknown when GetKnownRequestHeaderIndex returns a negative index
            // for its name.
            return request.Headers.Where(h => GetKnownRequestHeaderIndex(h[0]) < 0).ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return request.Body; }
        public override int GetPreloadedEntityBodyLength() { return request.Body.Length; }
        public override int GetTotalEntityBodyLength() { return request.Body.Length; }
        /// <summary>
        /// The whole body arrives preloaded in RequestData, so ReadEntityBody never has more to
        /// supply.
        /// </summary>
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }
        public override IntPtr GetUserToken() { return IntPtr.Zero; }
        public override bool IsClientConnected() { return true; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Response.Status = statusCode;
            Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            Response.Headers.Add(new[] { GetKnownResponseHeaderName(index), value });
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            Response.Headers.Add(new[] { name, value });
        }

        /// <summary>
        /// Response bytes are appended to the buffer and only copied out in EndOfRequest.
        /// </summary>
        public override void SendResponseFromMemory(byte[] data, int length) { body.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
            {
                file.Position = offset;
                // A negative length means the rest of the file from offset. Only the bytes Read
                // actually returned are appended.
                byte[] buffer = new byte[length < 0 ? file.Length - offset : length];
                int read = file.Read(buffer, 0, buffer.Length);
                body.Write(buffer, 0, read);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            // Passing false means disposing the stream leaves the caller's handle open.
            using (var file = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, false), FileAccess.Read))
            {
                file.Position = offset;
                byte[] buffer = new byte[length];
                int read = file.Read(buffer, 0, buffer.Length);
                body.Write(buffer, 0, read);
            }
        }

        /// <summary>
        /// Nothing is sent until EndOfRequest, so flushing has no work to do.
        /// </summary>
        public override void FlushResponse(bool finalFlush) { }

        public override void EndOfRequest()
        {
            // The body is copied into Response before Done is set, so Process never returns a
            // response without its body.
            Response.Body = body.ToArray();
            Done.Set();
        }
    }
}
