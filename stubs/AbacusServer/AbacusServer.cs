// Stand-in (replacement) for the Abacus Customer, Document and Payment SOAP services, used by tests and examples.
// Listens on 127.0.0.1 only; answers login/logout/isAlive/interoperabilityTest, find (customers, documents) and
// insert (payments, which reduce the document's open amount) from its data file (data/abacus-data.xml) and the request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace AbacusServer
{
    public class AbacusServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Core = "http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes";
        private static readonly Dictionary<string, XNamespace> Types = new Dictionary<string, XNamespace>
        {
            { "Document", "http://www.erpvendor.example/connect/2007.00/debi/DocumentTypes" },
            { "Customer", "http://www.abacus.ch/cyvono/2007.00/debi/CustomerTypes" },
            { "Payment", "http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes" },
        };

        private class FaultError : Exception
        {
            public readonly long Code;
            public FaultError(long code, string message) : base(message) { this.Code = code; }
        }

        private readonly XElement user;
        private readonly List<XElement> customers, documents;
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly Dictionary<string, XElement> pending = new Dictionary<string, XElement>();
        private readonly HttpListener listener = new HttpListener();

        public AbacusServer(string dataFile)
        {
            XElement data = XElement.Load(dataFile);
            this.user = data.Element("user");
            this.customers = data.Elements().Where(e => e.Name.LocalName == "customers").Elements().ToList();
            this.documents = data.Elements().Where(e => e.Name.LocalName == "documents").Elements().ToList();
        }

        public int Port { get; private set; }

        public void Start(int port)
        {
            this.Port = port;
            this.listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            this.listener.Start();
            new Thread(() =>
            {
                while (this.listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = this.listener.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => this.Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            this.listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            XElement body;
            int status = 200;
            try
            {
                string service = context.Request.Url.AbsolutePath.TrimEnd('/').Split('/').Last();
                if (!Types.ContainsKey(service))
                    throw new FaultError(404, "Unknown service " + service);
                XElement call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                lock (this.tokens)
                    body = this.Answer(service, call);
            }
            catch (Exception ex)
            {
                status = 500;
                FaultError error = ex as FaultError;
                body = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message),
                    new XElement("detail", new XElement(Core + "CyvoNoFault",
                        new XElement(Core + "Code", error != null ? error.Code : 0), new XElement(Core + "Message", ex.Message), new XElement(Core + "Cause", ex.GetType().Name))));
            }
            byte[] bytes = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body)).ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string Value(XElement e, string name)
        {
            XElement child = e.Descendants().FirstOrDefault(x => x.Name.LocalName == name);
            return child == null ? null : child.Value;
        }

        private void CheckToken(string token)
        {
            if (token == null || !this.tokens.Contains(token))
                throw new FaultError(8001, "Session is invalid or has expired");
        }

        // The body element comes back in the namespace the request's came in (the service's; Mono's WCF client sends none).
        private XElement Answer(string service, XElement call)
        {
            XNamespace ns = call.Name.Namespace, types = Types[service];
            switch (call.Name.LocalName)
            {
                case "Login":
                    string token = Value(call, "LoginToken");
                    if (token != null)
                        this.CheckToken(token);
                    else if (Value(call, "UserName") != (string)this.user.Attribute("name") || Value(call, "Password") != (string)this.user.Attribute("password")
                        || Value(call, "Mandant") != (string)this.user.Attribute("mandant"))
                        throw new FaultError(8002, "Login failed: unknown user, wrong password or mandant");
                    else
                        this.tokens.Add(token = Guid.NewGuid().ToString("N"));
                    return new XElement(ns + "LoginResponse", new XElement(Core + "LoginToken", token));

                case "Logout":
                    string old = Value(call, "LoginToken");
                    this.CheckToken(old);
                    this.tokens.Remove(old);
                    return new XElement(ns + "LogoutResponse", new XElement(Core + "LoginToken", old));

                case "IsSessionAlive":
                    return new XElement(ns + "IsSessionAliveResponse", new XElement(Core + "IsAlive", this.tokens.Contains(Value(call, "LoginToken") ?? "") ? "true" : "false"));

                case "CheckInteroperability":
                    decimal sum = decimal.Parse(Value(call, "FirstOperand"), CultureInfo.InvariantCulture) + decimal.Parse(Value(call, "SecondOperand"), CultureInfo.InvariantCulture);
                    return new XElement(ns + "CheckInteroperabilityResponse", new XElement(Core + "UmlautString", "äëöüáéóúàèòùâêôû"),
                        new XElement(Core + "AdditionResult", sum.ToString(CultureInfo.InvariantCulture)));

                case "IsFinished":
                    string id = Value(call, "RequestID") ?? string.Empty;
                    if (!this.pending.ContainsKey(id))
                        throw new FaultError(8010, "Unknown request " + id);
                    XElement result = this.pending[id];
                    this.pending.Remove(id);
                    return Reply(ns + "IsFinishedResponse", types, true, id, result);

                case "Find":
                    this.CheckToken(Value(call, "LoginToken"));
                    List<XElement> records = service == "Document" ? this.documents : service == "Customer" ? this.customers : new List<XElement>();
                    string key = service == "Customer" ? "CustomerNumber" : "Number";
                    string wanted = Value(call.Elements().Last(), key);
                    return Reply(ns + "FindResponse", types, true, Guid.NewGuid().ToString("N"),
                        records.Where(r => Value(r, key) == wanted).Select(r => new XElement(types + service, r.Elements())).ToArray());

                case "Insert":
                    this.CheckToken(Value(call, "LoginToken"));
                    if (service != "Payment")
                        throw new FaultError(8020, "Insert is not offered by the " + service + " stand-in");
                    XElement booked = this.Book(call.Elements().Last());
                    string requestId = Guid.NewGuid().ToString("N");
                    this.pending[requestId] = booked;
                    return Reply(ns + "InsertResponse", types, false, requestId);

                default:
                    throw new FaultError(8020, call.Name.LocalName + " is not offered by the stand-in");
            }
        }

        private static XElement Reply(XName name, XNamespace types, bool finished, string requestId, params XElement[] records)
        {
            return new XElement(name, new XElement(types + "Response", new XElement(Core + "IsFinished", finished ? "true" : "false"), new XElement(Core + "RequestID", requestId)), records);
        }

        /// <summary>Books the payment against the document: it must be the customer's, in its currency; the open amount drops and at zero the document is done (7).</summary>
        private XElement Book(XElement payment)
        {
            string number = Value(payment, "DocumentNumber");
            XElement document = this.documents.FirstOrDefault(d => Value(d, "Number") == number);
            if (document == null)
                throw new FaultError(5001, "Document " + number + " does not exist");
            if (Value(document, "CustomerNumber") != Value(payment, "CustomerNumber"))
                throw new FaultError(5002, "Document " + number + " does not belong to customer " + Value(payment, "CustomerNumber"));
            if (Value(document, "Currency") != Value(payment, "Currency"))
                throw new FaultError(5003, "Document " + number + " is in " + Value(document, "Currency"));
            if (Value(document, "StatusIdentification") != "1")
                throw new FaultError(5004, "Document " + number + " is not open");

            XNamespace dns = document.Name.Namespace;
            decimal open = decimal.Parse(Value(document, "AmountOI"), CultureInfo.InvariantCulture) - decimal.Parse(Value(payment, "Amount"), CultureInfo.InvariantCulture);
            document.Element(dns + "AmountOI").Value = open.ToString("0.00", CultureInfo.InvariantCulture);
            if (open <= 0)
                document.Element(dns + "StatusIdentification").Value = "7";
            return new XElement(payment.Name.Namespace + "Payment", payment.Elements());
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 40000;
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "abacus-data.xml");
            AbacusServer server = new AbacusServer(dataFile);
            server.Start(port);
            Console.WriteLine("Abacus stand-in listening on http://127.0.0.1:{0}/ (Customer, Document, Payment)", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
