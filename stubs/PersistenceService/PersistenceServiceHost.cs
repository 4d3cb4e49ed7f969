// Replacement for the ALF persistence service (not in this tree): an HTTP server on 127.0.0.1 that
// takes IPersistenceService.WriteMessage (SOAP 1.1) and IPersistenceServiceProxy.WriteMessage
// (plain XML), checks each message with LogMessage.Validate and stores it as <Id>.xml in its folder.
using Raldatec.LogFramework.Common.PersistenceService.Contract;
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml;

namespace PersistenceService
{
    public class PersistenceServiceHost : IDisposable
    {
        private const string ContractNamespace = "http://schemas.raldatec.com/ALF/V1";
        private readonly HttpListener listener = new HttpListener();
        private readonly DataContractSerializer serializer = new DataContractSerializer(typeof(LogMessage));

        /// <param name="prefix">For example http://127.0.0.1:8733/ALF/ (must end with '/').</param>
        public PersistenceServiceHost(string prefix, string storeDirectory)
        {
            StoreDirectory = Directory.CreateDirectory(storeDirectory).FullName;
            listener.Prefixes.Add(prefix);
        }

        public string StoreDirectory { get; }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                var document = new XmlDocument();
                document.Load(context.Request.InputStream);
                bool soap = document.DocumentElement.LocalName == "Envelope";
                LogMessage logMessage = Read(document, soap);
                logMessage.Validate();
                // Written under another name first, so a reader of the folder never sees half a file.
                string file = Path.Combine(StoreDirectory, logMessage.Id + ".xml");
                using (var writer = XmlWriter.Create(file + ".tmp", new XmlWriterSettings { Indent = true }))
                {
                    serializer.WriteObject(writer, logMessage);
                }
                File.Move(file + ".tmp", file);
                Console.WriteLine($"stored {logMessage.Id} {logMessage.Severity} {logMessage.EventId}");
                // One-way SOAP operations are answered with 202 and no body.
                response.StatusCode = soap ? 202 : 200;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"refused: {ex.Message}");
                response.StatusCode = 400;
                using (var writer = new StreamWriter(response.OutputStream))
                {
                    writer.Write(ex.Message);
                }
            }
            response.Close();
        }

        private LogMessage Read(XmlDocument document, bool soap)
        {
            XmlNode node = document.DocumentElement;
            if (soap)
            {
                // Envelope/Body/WriteMessage/logMessage
                var namespaces = new XmlNamespaceManager(document.NameTable);
                namespaces.AddNamespace("s", node.NamespaceURI);
                namespaces.AddNamespace("alf", ContractNamespace);
                node = node.SelectSingleNode("s:Body/alf:WriteMessage/alf:logMessage", namespaces)
                    ?? throw new InvalidDataException("The SOAP body holds no WriteMessage/logMessage.");
            }
            var reader = new XmlNodeReader(node);
            return (LogMessage)new DataContractSerializer(typeof(LogMessage), node.LocalName, node.NamespaceURI).ReadObject(reader);
        }
    }
}
