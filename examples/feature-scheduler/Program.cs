// Example for FENSAREX.SharePoint.Framework.SPEM.FeatureSchedulerJob (011): plays the SharePoint host on the stand-in farm.
// It activates the Feature Scheduler feature on the site (the receiver adds the timer job), runs the job once as the timer
// service would, and deactivates the feature (the receiver removes the job). The SPEM web service the job posts to is an
// HttpListener on 127.0.0.1 that records each call.
//   feature-scheduler
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using FENSAREX.SharePoint.Core.SPEM;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

internal static class Program
{
    private static readonly Guid FeatureId = new Guid("20de6c0a-df6d-4a87-8a76-5c7890f05e22");

    private static int Main()
    {
        int port = FreePort();
        List<string> calls = new List<string>();
        using (HttpListener listener = new HttpListener())
        {
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            listener.BeginGetContext(OnRequest, Tuple.Create(listener, calls));

            // The configurator stores the SPEM application URL in the farm property bag.
            SPFarm.Local.Properties[StaticStrings.SPEMApplicationUrl] = string.Format("http://127.0.0.1:{0}", port);

            using (SPSite site = new SPSite("http://intranet.contoso.local/"))
            {
                site.Features.Add(FeatureId);
                Console.WriteLine("Activated: jobs = {0}", Jobs(site));

                SPJobDefinition job = site.WebApplication.JobDefinitions.First(j => j.Name == "SPemFeatureScheduler");
                SPMinuteSchedule schedule = (SPMinuteSchedule)job.Schedule;
                Console.WriteLine("Job '{0}' runs every {1} minute(s); running it now", job.Title, schedule.Interval);
                job.Execute(Guid.NewGuid());
                lock (calls)
                {
                    calls.ForEach(c => Console.WriteLine("SPEM web service called: {0}", c));
                }

                site.Features.Remove(FeatureId);
                Console.WriteLine("Deactivated: jobs = {0}", Jobs(site));
            }
        }
        return calls.Count == 1 ? 0 : 1;
    }

    private static string Jobs(SPSite site)
    {
        return string.Join(", ", site.WebApplication.JobDefinitions.Select(j => j.Name).ToArray());
    }

    private static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private static void OnRequest(IAsyncResult result)
    {
        Tuple<HttpListener, List<string>> state = (Tuple<HttpListener, List<string>>)result.AsyncState;
        HttpListenerContext context;
        try
        {
            context = state.Item1.EndGetContext(result);
            state.Item1.BeginGetContext(OnRequest, state);
        }
        catch (ObjectDisposedException)
        {
            return;
        }
        catch (HttpListenerException)
        {
            return;
        }
        string call = string.Format("{0} {1} (body {2} bytes)", context.Request.HttpMethod, context.Request.Url.AbsolutePath, context.Request.ContentLength64);
        lock (state.Item2)
        {
            state.Item2.Add(call);
        }
        bool known = context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath.EndsWith("/FarmManager.asmx/ExecutePendingSchedules");
        context.Response.StatusCode = known ? 200 : 404;
        byte[] body = Encoding.UTF8.GetBytes(known ? "<?xml version=\"1.0\"?><int>0</int>" : "not found");
        context.Response.ContentType = "text/xml";
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }
}
