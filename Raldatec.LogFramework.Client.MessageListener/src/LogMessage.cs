using Raldatec.LogFramework.Common.Types;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;
using System.Xml.Linq;

namespace Raldatec.LogFramework.Client.MessageListener
{
    /// <summary>
    /// A log message as the application writes it with Trace.Write: its text, any XML documents
    /// added to it, and where and when it was made. The listeners format it, or turn it into the
    /// persistence service's contract message.
    /// </summary>
    public class LogMessage
    {
        private static readonly Lazy<IPAddress> localAddress = new Lazy<IPAddress>(GetLocalAddress);
        private static readonly Lazy<Process> currentProcess = new Lazy<Process>(Process.GetCurrentProcess);
        private readonly List<XElement> xmlData = new List<XElement>();

        public LogMessage(string eventId, string text) : this(eventId, text, LogSeverity.Information)
        {
        }

        public LogMessage(string eventId, string text, LogSeverity severity)
        {
            Id = Guid.NewGuid();
            EventId = eventId;
            Text = text;
            Severity = severity;
            SourceEventDate = DateTime.Now;
            SourceHostName = Environment.MachineName;
            SourceIp = localAddress.Value;
            SourceUsername = Environment.UserName;
            SourceProcessId = currentProcess.Value.Id;
            SourceProcessName = currentProcess.Value.ProcessName;
            // The correlations in force where the message is made, outermost first.
            CorrelationList = AlfCorrelationManager.CurrentStack.Reverse().ToList();
        }

        public Guid Id { get; }
        public string EventId { get; }
        public string Text { get; }
        public LogSeverity Severity { get; }
        public DateTime SourceEventDate { get; }
        public string SourceHostName { get; }
        public IPAddress SourceIp { get; }
        public string SourceUsername { get; }
        public int SourceProcessId { get; }
        public string SourceProcessName { get; }
        public IList<CorrelationObject> CorrelationList { get; }

        /// <summary>
        /// Attaches a copy of the document, so later changes to it do not reach the message.
        /// </summary>
        public void AddXml(XmlDocument xmlDocument)
        {
            xmlData.Add(XElement.Parse(xmlDocument.DocumentElement.OuterXml));
        }

        /// <summary>
        /// The Data field sent to the persistence service: the text and each attached document.
        /// </summary>
        public string CreateDataXML()
        {
            var data = new XElement("Data", new XElement("Text", Text));
            foreach (XElement xml in xmlData)
            {
                data.Add(new XElement("Xml", xml));
            }
            return data.ToString(SaveOptions.DisableFormatting);
        }

        public string GetDataAsText()
        {
            var stringBuilder = new StringBuilder(Text);
            foreach (XElement xml in xmlData)
            {
                stringBuilder.AppendLine();
                stringBuilder.Append(xml.ToString());
            }
            return stringBuilder.ToString();
        }

        public string GetAsSingleLine()
        {
            string correlations = string.Join(" ", CorrelationList.Select(c => $"[{c.CorrelationType}={c.CorrelationKey}]"));
            string data = GetDataAsText().Replace("\r", string.Empty).Replace("\n", " ");
            return $"{SourceEventDate:yyyy-MM-dd HH:mm:ss.fff} {Severity} {EventId} {correlations} {data}";
        }

        public string GetAsJSON()
        {
            var values = new Dictionary<string, object>
            {
                ["Id"] = Id,
                ["EventId"] = EventId,
                ["Severity"] = Severity.ToString(),
                ["SourceEventDate"] = SourceEventDate.ToString("o"),
                ["SourceHostName"] = SourceHostName,
                ["SourceIp"] = SourceIp?.ToString(),
                ["SourceUsername"] = SourceUsername,
                ["SourceProcessName"] = SourceProcessName,
                ["SourceProcessId"] = SourceProcessId,
                ["Correlations"] = CorrelationList.Select(c => new Dictionary<string, string> { ["Type"] = c.CorrelationType, ["Key"] = c.CorrelationKey }).ToList(),
                ["Data"] = GetDataAsText()
            };
            return new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Serialize(values);
        }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("****************************** {0, -12} ******************************", Severity).AppendLine();
            stringBuilder.AppendFormat("{0, -20} : {1}", "EventId", EventId).AppendLine();
            stringBuilder.AppendFormat("{0, -20} : {1}", "SourceEventDate", SourceEventDate).AppendLine();
            stringBuilder.AppendFormat("{0, -20} : {1} {2}", "Machine", SourceHostName, SourceIp).AppendLine();
            stringBuilder.AppendFormat("{0, -20} : {1} {2}", "Process", SourceProcessName, SourceProcessId).AppendLine();
            foreach (CorrelationObject correlation in CorrelationList)
            {
                stringBuilder.AppendFormat("{0, -20} : {1}", correlation.CorrelationType, correlation.CorrelationKey).AppendLine();
            }
            stringBuilder.AppendFormat("{0, -20} : {1}", "Data", GetDataAsText()).AppendLine();
            stringBuilder.Append('*', 74).AppendLine();
            return stringBuilder.ToString();
        }

        private static IPAddress GetLocalAddress()
        {
            try
            {
                return Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            }
            catch (SocketException)
            {
                return null;
            }
        }
    }
}
