/*
 * Starts the SPEM host executable as a separate process and talks to it over HTTP. The constructor
 * walks up to the folder holding Enterprise.sln and picks the host's build folder for the same
 * configuration as the tests. It runs the host once in compile mode and keeps that output, then
 * starts it as a server and blocks until the host prints its ready line. Send issues single
 * requests to the server. Log copies everything the server printed. Dispose closes the server's
 * standard input and waits for it to exit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FENSAREX.SharePoint.WebApp.SPEM.Host.Tests
{
    /// <summary>
    /// Runs the SPEM host (examples/spem-host, from its own output folder): first once with --compile
    /// (every markup file compiled; its output kept in <see cref="CompileOutput"/>), then as the
    /// server on a free 127.0.0.1 port, as CONTOSO\administrator. Its request log is kept in
    /// <see cref="Log"/>.
    /// </summary>
    public class SpemHostFixture : IDisposable
    {
        public const string User = "CONTOSO\\administrator";

        /// <summary>
        /// The server process lives as long as the fixture and is disposed in Dispose.
        /// </summary>
        private readonly Process server;
        private readonly List<string> log = new List<string>();

        public string HostFolder { get; }
        public string Root { get; }
        public int CompileExitCode { get; }
        public string[] CompileOutput { get; }

        public SpemHostFixture()
        {
            string testFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            // The configuration is the name of the folder above the test output folder: an output
            // of bin/Debug/net48 gives "Debug", so the host is taken from the same build.
            string configuration = new DirectoryInfo(testFolder).Parent.Name;
            string repo = testFolder;
            while (!File.Exists(Path.Combine(repo, "Enterprise.sln"))) repo = Path.GetDirectoryName(repo);
            HostFolder = Path.Combine(repo, "examples", "spem-host", "bin", configuration, "net48");

            // The port is picked before the compile run so that Root is already set.
            int port = FreePort();
            Root = "http://127.0.0.1:" + port;

            using (Process compile = Start("--compile"))
            {
                var output = new List<string>();
                // Lines arrive on a pool thread, and a null Data marks the end of the stream.
                compile.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
                compile.BeginOutputReadLine();
                compile.WaitForExit();
                compile.WaitForExit(1000);
                // The exit code is kept for EveryMarkupFileCompiles.
                CompileExitCode = compile.ExitCode;
                lock (output) CompileOutput = output.ToArray();
            }

            server = Start("--port " + port + " --user " + User);
            var ready = new ManualResetEventSlim();
            // The handler is attached before BeginOutputReadLine so no early line is missed. Lines
            // are logged for the whole life of the server, not only until it is ready.
            server.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null) return;
                lock (log) log.Add(e.Data);
                if (e.Data.StartsWith("SPEM host:")) ready.Set();
            };
            server.BeginOutputReadLine();
            // Gives the host 60 seconds to print its ready line, then fails with everything it
            // printed so far.
            if (!ready.Wait(TimeSpan.FromSeconds(60))) throw new Exception("The SPEM host did not start: " + string.Join(Environment.NewLine, Log));
        }

        public string[] Log
        {
            // Returns a copy under the lock, because the output handler keeps adding lines.
            get { lock (log) return log.ToArray(); }
        }

        private Process Start(string arguments)
        {
            string exe = Path.Combine(HostFolder, "spem-host.exe");
            // Type.GetType("Mono.Runtime") is non-null only on Mono; there the exe is launched
            // through the mono command with its quoted path as the first argument. Standard input
            // is redirected so that Dispose can close it.
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + arguments)
            {
                WorkingDirectory = HostFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
            };
            return Process.Start(info);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>One request, redirects not followed: status, Location and body.</summary>
        public Response Send(string method, string pathAndQuery)
        {
            var request = (HttpWebRequest)WebRequest.Create(Root + pathAndQuery);
            request.Method = method;
            request.AllowAutoRedirect = false;
            request.Timeout = 180000;
            if (method == "POST")
            {
                request.ContentType = "application/x-www-form-urlencoded";
                // Form-encoded POST with an explicit empty body, which is how the asmx methods are
                // called here.
                request.ContentLength = 0;
            }
            HttpWebResponse response;
            // Error statuses make GetResponse throw a WebException. Its Response is used instead,
            // so 4xx and 5xx bodies come back to the caller. Failures with no response, such as a
            // timeout, still throw.
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { response = (HttpWebResponse)ex.Response; }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                // Location is null when the reply has no such header.
                return new Response((int)response.StatusCode, response.Headers["Location"], reader.ReadToEnd());
            }
        }

        public void Dispose()
        {
            try
            {
                // Closing standard input is the stop request. After 10 seconds the host is killed.
                // InvalidOperationException is ignored when the process has already exited.
                server.StandardInput.Close();
                if (!server.WaitForExit(10000)) server.Kill();
            }
            catch (InvalidOperationException)
            {
            }
            server.Dispose();
        }
    }

    /// <summary>
    /// Status, Location header and body of one reply from the host.
    /// </summary>
    public class Response
    {
        public Response(int status, string location, string body)
        {
            Status = status;
            Location = location;
            Body = body;
        }

        public int Status { get; }
        public string Location { get; }
        public string Body { get; }
    }
}
