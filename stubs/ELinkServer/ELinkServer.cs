// Stand-in (replacement) for the bank's eLink 2.0 SOAP service, used by tests and examples instead of the bank.
// Listens on 127.0.0.1 only; answers logon (certificate challenge), MT940 download, payment upload/status,
// documents and logout from its data file (data/elink-data.xml) and from what the request asks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ELinkServer
{
    public class ELinkServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private class Statement { public string Id, Account, Text; public DateTime Date; }
        private class Session { public string LogonName; public byte[] Challenge; public bool LoggedOn; }
        private class Upload { public long Id; public string Name, Owner, Client, Error; public DateTime Received; public List<XElement> Payments = new List<XElement>(); }

        private readonly Dictionary<string, X509Certificate2> contracts = new Dictionary<string, X509Certificate2>();
        private readonly List<Statement> statements = new List<Statement>();
        private readonly Dictionary<string, XElement> documents = new Dictionary<string, XElement>();
        private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        private readonly Dictionary<string, Upload> orders = new Dictionary<string, Upload>();
        private readonly HashSet<string> delivered = new HashSet<string>();
        private readonly HttpListener listener = new HttpListener();
        private long counter;

        public ELinkServer(string dataFile)
        {
            XElement data = XElement.Load(dataFile);
            foreach (XElement c in data.Elements("contract"))
                this.contracts[(string)c.Attribute("logonName")] = new X509Certificate2(Convert.FromBase64String((string)c.Attribute("certificate")));
            foreach (string block in ((string)data.Element("statements")).Split(new[] { "\n-" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string text = block.Trim();
                if (text.Length == 0) continue;
                string closing = Field(text, ":62F:");
                this.statements.Add(new Statement
                {
                    Id = Field(text, ":20:"),
                    Account = Field(text, ":25:").Replace(" ", ""),
                    Date = DateTime.ParseExact(closing.Substring(1, 6), "yyMMdd", CultureInfo.InvariantCulture),
                    Text = text + "\r\n-\r\n"
                });
            }
            foreach (XElement d in data.Elements("document"))
                this.documents[(string)d.Attribute("id")] = d;
        }

        private static string Field(string statement, string tag)
        {
            string line = statement.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(tag));
            return line == null ? string.Empty : line.Substring(tag.Length);
        }

        public string Url { get; private set; }

        public void Start(int port)
        {
            this.Url = string.Format("http://127.0.0.1:{0}/elink/", port);
            this.listener.Prefixes.Add(this.Url);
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
                XDocument request = XDocument.Load(context.Request.InputStream);
                XElement call = request.Root.Element(Soap + "Body").Elements().First();
                lock (this.sessions)
                    body = this.Answer(call);
            }
            catch (Exception ex)
            {
                status = 500;
                body = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", ex.Message));
            }
            XDocument response = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body)));
            byte[] bytes = Encoding.UTF8.GetBytes(response.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        // Replies in the namespace the request's body element came in (http://elink.ellelia.ch/xsd; Mono's WCF client sends none).
        private XElement Answer(XElement call)
        {
            string op = call.Name.LocalName;
            XNamespace ns = call.Name.Namespace;
            if (op == "Logon1ZertifikatRequest")
            {
                string logonName = (string)call.Element("logonName");
                if (logonName == null || !this.contracts.ContainsKey(logonName))
                    throw new Exception("Logon abgelehnt: Vertrag " + logonName + " unbekannt");
                Session pending = new Session { LogonName = logonName, Challenge = Guid.NewGuid().ToByteArray() };
                string id = this.NewId();
                this.sessions[id] = pending;
                return Reply(ns + op, new XElement("sessionId", id), new XElement("challenge", Convert.ToBase64String(pending.Challenge)));
            }

            string sessionId = (string)call.Element("sessionId") ?? string.Empty;
            Session session;
            this.sessions.TryGetValue(sessionId, out session);
            if (op == "Logon2ZertifikatRequest")
            {
                if (session == null || session.LoggedOn)
                    throw new Exception("Logon abgelehnt: kein offener Logon zu dieser Session");
                this.sessions.Remove(sessionId);
                using (RSA key = this.contracts[session.LogonName].GetRSAPublicKey())
                    if (!key.VerifyData(session.Challenge, Convert.FromBase64String((string)call.Element("signatur")), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                        throw new Exception("Logon abgelehnt: Signatur passt nicht zum Zertifikat des Vertrags");
                session.LoggedOn = true;
                string id = this.NewId();
                this.sessions[id] = session;
                return Reply(ns + op, new XElement("sessionId", id));
            }

            if (session == null || !session.LoggedOn)
                throw new Exception("Session ungültig oder abgelaufen");

            switch (op)
            {
                case "LogoutRequest":
                    this.sessions.Remove(sessionId);
                    return null;

                case "GetAuftragIdRequest":
                    string orderId = "A" + this.NewId();
                    this.orders[orderId] = null;
                    return Reply(ns + op, new XElement("auftragId", orderId));

                case "UploadZahlungenRequest":
                    return Reply(ns + op, this.Info("zahlungsdateiInfo", this.Receive(call, session)));

                case "GetZahlungsdateiInfoRequest":
                    Upload upload;
                    if (!this.orders.TryGetValue((string)call.Element("auftragId") ?? string.Empty, out upload) || upload == null || upload.Owner != session.LogonName)
                        throw new Exception("Keine Zahlungsdatei zu Auftrag " + (string)call.Element("auftragId"));
                    return Reply(ns + op, this.Info("zahlungsdateiInfo", upload));

                case "DownloadMt940Request":
                    string account = ((string)call.Element("kontoNummer") ?? string.Empty).Replace(" ", "");
                    DateTime? from = (DateTime?)call.Element("zeitpunktVon"), until = (DateTime?)call.Element("zeitpunktBis");
                    List<XElement> files = new List<XElement>();
                    foreach (Statement s in this.statements)
                    {
                        string key = session.LogonName + "/" + s.Account + "/" + s.Id;
                        bool wanted = (account.Length == 0 || string.Equals(account, s.Account, StringComparison.OrdinalIgnoreCase))
                            && (from.HasValue || until.HasValue
                                ? (!from.HasValue || s.Date >= from.Value.Date) && (!until.HasValue || s.Date <= until.Value.Date)
                                : !this.delivered.Contains(key));
                        if (!wanted) continue;
                        this.delivered.Add(key);
                        files.Add(File("dateien", s.Id + ".sta", Encoding.GetEncoding("ISO-8859-1").GetBytes(s.Text), false));
                    }
                    return Reply(ns + op, files.ToArray());

                case "GetDokumentUebersichtRequest":
                    bool onlyNew = (bool?)call.Element("nurNeue") ?? false;
                    return Reply(ns + op, this.documents.Values
                        .Where(d => !onlyNew || !this.delivered.Contains(session.LogonName + "/" + (string)d.Attribute("id")))
                        .Select(d => new XElement("dokument", new XElement("dokumentId", (string)d.Attribute("id")), new XElement("dateiname", (string)d.Attribute("name")))));

                case "DownloadDokumentRequest":
                    XElement doc;
                    if (!this.documents.TryGetValue((string)call.Element("dokumentId") ?? string.Empty, out doc))
                        throw new Exception("Dokument " + (string)call.Element("dokumentId") + " nicht vorhanden");
                    this.delivered.Add(session.LogonName + "/" + (string)doc.Attribute("id"));
                    return Reply(ns + op, File("datei", (string)doc.Attribute("name"), Encoding.GetEncoding("ISO-8859-1").GetBytes(doc.Value), (string)call.Element("komprimierungArt") == "ZIP"));

                default:
                    throw new Exception("Operation " + op + " wird nicht angeboten");
            }
        }

        private string NewId()
        {
            return (++this.counter).ToString("D6") + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private static XElement Reply(XName request, params object[] content)
        {
            return new XElement(request.Namespace + request.LocalName.Replace("Request", "Response"), content);
        }

        private static XElement File(string element, string name, byte[] content, bool zip)
        {
            if (zip)
            {
                MemoryStream ms = new MemoryStream();
                using (ZipArchive archive = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (Stream entry = archive.CreateEntry(name).Open())
                    entry.Write(content, 0, content.Length);
                content = ms.ToArray();
            }
            return new XElement(element, new XElement("dateiname", name), new XElement("komprimierungArt", zip ? "ZIP" : "KEINE"),
                new XElement("inhalt", Convert.ToBase64String(content)));
        }

        /// <summary>Takes a pain.001 payment file under an order id that was handed out and not used yet.</summary>
        private Upload Receive(XElement call, Session session)
        {
            string orderId = (string)call.Element("auftragId") ?? string.Empty;
            if (!this.orders.ContainsKey(orderId))
                throw new Exception("Auftrag-ID " + orderId + " unbekannt");
            if (this.orders[orderId] != null)
                throw new Exception("Auftrag-ID " + orderId + " wurde bereits verwendet");

            Upload upload = new Upload { Id = ++this.counter, Name = (string)call.Element("dateiname"), Owner = session.LogonName, Received = DateTime.Now };
            this.orders[orderId] = upload;
            byte[] data = Convert.FromBase64String((string)call.Element("daten") ?? string.Empty);
            try
            {
                if ((string)call.Element("komprimierungArt") == "ZIP")
                    using (ZipArchive archive = new ZipArchive(new MemoryStream(data)))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        archive.Entries.First().Open().CopyTo(ms);
                        data = ms.ToArray();
                    }
                XElement doc = XElement.Load(new MemoryStream(data));
                upload.Client = doc.Descendants().Where(e => e.Name.LocalName == "InitgPty").Select(e => Child(e, "Nm")).FirstOrDefault() ?? string.Empty;
                upload.Payments = doc.Descendants().Where(e => e.Name.LocalName == "CdtTrfTxInf").ToList();
                if (upload.Payments.Count == 0)
                    upload.Error = "Datei enthält keine Zahlungen";
            }
            catch (Exception ex)
            {
                upload.Error = "Datei ist keine lesbare pain.001-Zahlungsdatei: " + ex.Message;
            }
            return upload;
        }

        private static string Child(XElement e, params string[] path)
        {
            foreach (string name in path)
            {
                e = e == null ? null : e.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            }
            return e == null ? null : e.Value.Trim();
        }

        /// <summary>State of an upload: a payment counts as executed once its execution date has come.</summary>
        private XElement Info(string element, Upload upload)
        {
            var payments = upload.Payments.Select((tx, i) =>
            {
                XElement pmtInf = tx.Parent;
                XElement amount = tx.Descendants().First(e => e.Name.LocalName == "InstdAmt");
                DateTime date = DateTime.Parse(Child(pmtInf, "ReqdExctnDt", "Dt") ?? Child(pmtInf, "ReqdExctnDt"), CultureInfo.InvariantCulture);
                return new
                {
                    Status = date.Date <= DateTime.Today ? "Ausgefuehrt" : "InArbeit",
                    Amount = decimal.Parse(amount.Value, CultureInfo.InvariantCulture),
                    Currency = (string)amount.Attribute("Ccy"),
                    Xml = new XElement("zahlungen",
                        new XElement("zahlungId", upload.Id + "-" + (i + 1)),
                        new XElement("zahlungStatus", date.Date <= DateTime.Today ? "Ausgefuehrt" : "InArbeit"),
                        new XElement("sequenzId", i + 1),
                        new XElement("referenznummer", Child(tx, "PmtId", "EndToEndId") ?? string.Empty),
                        new XElement("auftraggeberId", upload.Client),
                        new XElement("kundenId", upload.Owner),
                        new XElement("beguenstigter1", Child(tx, "Cdtr", "Nm") ?? string.Empty),
                        new XElement("belastungskontoNummer", Child(pmtInf, "DbtrAcct", "Id", "IBAN") ?? string.Empty),
                        new XElement("ausfuehrungsdatum", date.ToString("yyyy-MM-dd")),
                        new XElement("waehrungCode", (string)amount.Attribute("Ccy")),
                        new XElement("betrag", amount.Value.Trim()))
                };
            }).ToList();

            return new XElement(element,
                new XElement("dateiId", upload.Id),
                new XElement("dateiname", upload.Name),
                new XElement("dateiStatus", upload.Error != null ? "Fehlerhaft" : payments.Any(p => p.Status == "InArbeit") ? "InVerarbeitung" : "Verarbeitet"),
                new XElement("anzahlZahlungen", payments.Count),
                new XElement("einlieferdatum", upload.Received.ToString("yyyy-MM-ddTHH:mm:ss")),
                new XElement("totalbetrag", payments.Sum(p => p.Amount).ToString(CultureInfo.InvariantCulture)),
                upload.Error == null ? null : new XElement("fehlermeldung", new XElement("code", 100), new XElement("inhalt", upload.Error)),
                payments.GroupBy(p => new { p.Status, p.Currency }).Select(g => new XElement("zahlungsgruppen",
                    new XElement("zahlungStatus", g.Key.Status),
                    new XElement("anzahlZahlungen", g.Count()),
                    new XElement("totalbetrag", g.Sum(p => p.Amount).ToString(CultureInfo.InvariantCulture)),
                    new XElement("waehrungCode", g.Key.Currency))),
                payments.Select(p => p.Xml));
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8091;
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "elink-data.xml");
            ELinkServer server = new ELinkServer(dataFile);
            server.Start(port);
            Console.WriteLine("eLink stand-in listening on " + server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
