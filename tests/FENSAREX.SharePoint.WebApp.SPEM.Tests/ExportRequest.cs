using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Reflection;

namespace FENSAREX.SharePoint.WebApp.SPEM.Tests
{
    /// <summary>
    /// Runs an export inside an HTTP request of its own, as a page would: the export writes the file to the
    /// response, which is kept here (headers and body) and saved to a file.
    /// </summary>
    internal sealed class ExportRequest : HttpWorkerRequest
    {
        private readonly MemoryStream body = new MemoryStream();

        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body { get { return body.ToArray(); } }
        public string Text { get { return Encoding.UTF8.GetString(Body); } }
        public string FileName
        {
            get
            {
                string disposition;
                Headers.TryGetValue("Content-Disposition", out disposition);
                int at = disposition == null ? -1 : disposition.IndexOf("filename=", StringComparison.Ordinal);
                return at < 0 ? null : disposition.Substring(at + 9);
            }
        }

        /// <summary>
        /// Runs the export with this request current and a page as its handler, as an export runs from a
        /// page's event handler; returns the file the export sent.
        /// </summary>
        public static ExportRequest Run(Action<Page> export, bool current = true)
        {
            // The application's root, as a web host sets it for the application's domain.
            if (AppDomain.CurrentDomain.GetData(".appPath") == null)
            {
                AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
                AppDomain.CurrentDomain.SetData(".appVPath", "/");
            }
            ExportRequest request = new ExportRequest();
            HttpContext previous = HttpContext.Current;
            HttpContext context = new HttpContext(request);
            Page page = new Page();
            // Outside a web host the page is not run through ProcessRequest, which is what gives it its
            // request context; the context is given to it the same way here.
            foreach (FieldInfo field in typeof(Page).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(HttpContext)) field.SetValue(page, context);
                if (field.FieldType == typeof(HttpRequest)) field.SetValue(page, context.Request);
                if (field.FieldType == typeof(HttpResponse)) field.SetValue(page, context.Response);
            }
            context.Handler = page;
            if (current) HttpContext.Current = context;
            try
            {
                export(page);
                context.Response.Flush();
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
            finally
            {
                HttpContext.Current = previous;
            }
            return request;
        }

        public string SaveAs(string directory)
        {
            Directory.CreateDirectory(directory);
            string path = Path.Combine(directory, FileName);
            File.WriteAllBytes(path, Body);
            return path;
        }

        public override string GetUriPath() { return "/_layouts/spem/Export.aspx"; }
        public override string GetFilePath() { return GetUriPath(); }
        public override string GetAppPath() { return "/"; }
        public override string GetAppPathTranslated() { return AppDomain.CurrentDomain.BaseDirectory; }
        public override string GetFilePathTranslated() { return Path.Combine(GetAppPathTranslated(), "Export.aspx"); }
        public override string GetQueryString() { return ""; }
        public override string GetRawUrl() { return GetUriPath(); }
        public override string GetHttpVerbName() { return "GET"; }
        public override string GetHttpVersion() { return "HTTP/1.0"; }
        public override string GetRemoteAddress() { return "127.0.0.1"; }
        public override int GetRemotePort() { return 0; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return 80; }
        public override void SendStatus(int statusCode, string statusDescription) { }
        public override void SendKnownResponseHeader(int index, string value) { Headers[GetKnownResponseHeaderName(index)] = value; }
        public override void SendUnknownResponseHeader(string name, string value) { Headers[name] = value; }
        public override void SendResponseFromMemory(byte[] data, int length) { body.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length) { }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { }
    }
}
