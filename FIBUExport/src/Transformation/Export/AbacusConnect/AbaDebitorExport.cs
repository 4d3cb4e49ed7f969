/*
 * Sends payment-to-document assignments to the debitor service and reports failures as an HTML
 * page. CyvoNoor wraps a Connector so it can be passed around as an ILinkedDebitorConnector;
 * AbaDebitorExport takes it in SetCredentials and builds the document, customer and payment
 * proxies on it. Calls go in this order: SetCredentials; Login, which creates the AbaDataProvider;
 * ReceiveDocuments and CreateDocumentRow, which load and display documents per payment; run, which
 * posts them; and GetProcessMessage, which lists the ones that failed. The provider caches
 * documents and customers between these calls, and run removes each processed document from it.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

using CyvoNo.Common;
using CyvoNo.PaymentService;
using CyvoNo.DocumentService;
using CyvoNo.CustomerService;

using FIBUExport.Configuration;
using FIBUExport.Common;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Export.AbacusConnect
{
    public class CyvoNoor : ILinkedDebitorConnector
    {
        public Connector MappedConnector { get; private set; }

        public object GetConnector()
        {
            return MappedConnector;
        }

        /// <summary>
        /// The parameters reach Connector in a different order: client, user, password, host, port.
        /// </summary>
        public CyvoNoor(string host, int port, string client, string user, string pwd)
        {
            MappedConnector = new Connector(client, user, pwd, host, port);
        }
    }
    [ExportInfo(false, "Abacus Connect", "BABB5899-0DB2-4A2B-A179-D0566CFB6CCB", ".xml", ExportGroup.Abacus, VATExportType.Dual)]
    public class AbaDebitorExport : Export, IDebitorExport
    {
        /// <summary>
        /// One connection shared by all three proxies. It is set in SetCredentials and read by User
        /// and Address.
        /// </summary>
        private Connector cyvoNoor;
        private DocumentProxy documentProxy;
        private CustomerProxy customerProxy;
        private PaymentProxy paymentProxy;
        private bool authenticated;
        private AbaDataProvider abaProvider;
        /// <summary>
        /// Number of failures in the latest run. It is reset at the start of run and reported in
        /// the exception that run throws.
        /// </summary>
        private int faileDebitorExportCount;
        
        /// <summary>
        /// The payments whose documents run posts and GetProcessMessage reports on; the list starts
        /// empty.
        /// </summary>
        protected List<Payment> Payments { get; set; }

        public AbaDebitorExport()
        {
            Payments = new List<Payment>();
        }

        public DebitorExportType Type
        {
            get { return DebitorExportType.CyvoNo; }
        }
        /// <summary>
        /// Writes a standalone HTML report of every failed document to filename, overwriting the
        /// file, and returns a warning message that points to it. style.css is read from the
        /// preview folder and inlined, so the page references no other file; if style.css is
        /// missing, the StreamReader throws before anything is written.
        /// </summary>
        public ProcessMessage GetProcessMessage(string message, string filename)
        {
            StringBuilder sb = new StringBuilder();
            using (StreamReader sr = new StreamReader(Path.Combine(MasterConfiguration.Instance.FibuPath.PREVIEW_PATH, "style.css")))
            {
                string css = sr.ReadToEnd();
                sr.Close();
                sb.AppendLine(string.Format("<html><head><STYLE TYPE='text/css'><!-- {0} --></STYLE></head>", css));
            }
            sb.AppendLine("<body>");
            sb.AppendLine("<h2>");
            sb.AppendLine(string.Format(Resource.GetString("S758"), Resource.GetString("S036"), DateTime.Now));
            sb.AppendLine("</h2>");
            sb.AppendLine("<table><tr><th colspan=2><h3>" + Resource.GetString("S039") + "</h3></th></tr>");
            foreach (Payment payment in Payments)
            {
                // header makes the payment's booking block appear once, just before its first
                // failed document. Payments with no failed documents add nothing.
                bool header = true;
                foreach (PaymentDocument pDoc in payment.Documents)
                {
                    if (pDoc.Status == ExportStatus.Failed)
                    {
                        if (header)
                        {
                            sb.AppendLine(string.Format("<tr><td>&nbsp</td></tr>"));
                            sb.AppendLine("<tr><th colspan=2><h4>" + Resource.GetString("S660") + "</h4></th></tr>");
                            sb.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S134") + ":</td><td>{0}</td></tr>", payment.Booking.Currency));
                            // The booking amount is divided by 100 for display, so 12345 shows as
                            // 123.45; the document amount below is printed as it is.
                            sb.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S607") + ":</td><td>{0:0.00}</td></tr>", (payment.Booking.Amount / 100.0)));
                            sb.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S884") + ":</td><td>{0}</td></tr>", payment.Booking.BookingDate.ToString("dd.MM.yyyy")));
                            sb.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S146") + ":</td><td>{0}</td></tr>", payment.Booking.BookingText));
                            sb.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S389") + ":</td><td>{0}</td></tr>", payment.Booking.Rulename));

                            header = false;
                        }
                        var doc = (DocumentComType)pDoc.ReferenceData;
                        sb.AppendLine("<tr><th colspan=2><h5>" + Resource.GetString("S244") + "</h5></th></tr>");
                        sb.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S134") + ":</td><td>{0}</td></tr>", doc.Currency));
                        sb.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S607") + ":</td><td>{0:0.00}</td></tr>", pDoc.Amount));
                        sb.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S038") + ":</td><td>{0}</td></tr>", pDoc.DocumentId));
                        sb.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S035") + ":</td><td>{0}</td></tr>", pDoc.CustomNumber));
                        sb.AppendLine(string.Format("<tr><td class=left>{0}:</td><td>{1}</td></tr>", Resource.GetString("S263"), pDoc.LastError));

                    }

                }
            }
            sb.AppendLine("</table>");
            sb.AppendLine("</body>");
            sb.AppendLine("</html>");

            using (StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8))
            {
                sw.Write(sb.ToString());
                sw.Flush();
                sw.Close();
            }
            return new ProcessMessage(Classification.WARNING, Resource.GetString("S036"), message, filename);
        }
        /// <summary>
        /// Posts each non-ignored document of each payment through the payment proxy and rebuilds
        /// payment.InvoiceNumber as a summary. A failing document does not stop the others: it is
        /// counted and marked Failed with its message. Only after all payments are done is an
        /// exception carrying the count thrown, so GetProcessMessage can then list the failed
        /// documents. filename and saveFile are not used here.
        /// </summary>
        public override void run(string filename, bool saveFile, System.Collections.Generic.List<MessageObject> resultMessages)
        {
            faileDebitorExportCount = 0;
            foreach (Payment payment in Payments)
            {
                // InvoiceNumber is rebuilt from scratch on every run.
                payment.InvoiceNumber = string.Empty;
                foreach (PaymentDocument doc in payment.Documents)
                {
                    if (doc.Ignore)
                        continue;

                    DocumentComType referenceData = (DocumentComType)doc.ReferenceData;
                    try
                    {
                        paymentProxy.Insert(referenceData.Number,
                            doc.Amount,
                            referenceData.Currency,
                            payment.Booking.BookingDate,
                            payment.Booking.BookingText,
                            doc.CustomNumber);
                        doc.Status = ExportStatus.Done;
                        resultMessages.Add(new InfoMessage(Classification.INFORMATION, Resource.GetString("S041"), 
                                                string.Empty));

                        // For example, document 1001 for CHF 50 appends "1001 (CHF 50.00) "; the
                        // trailing space separates entries.
                        payment.InvoiceNumber += string.Format("{0} ({1} {2:0.00}) ", doc.DocumentId, referenceData.Currency, doc.Amount);
                    }
                    catch (Exception ex)
                    {
                        faileDebitorExportCount++;
                        doc.Status = ExportStatus.Failed;
                        doc.LastError = ex.Message;

                        payment.InvoiceNumber += string.Format("{0} > {1}!!!", doc.DocumentId, Resource.GetString("S263"));
                    }
                    finally
                    {
                        try
                        {
                            // Every attempted document leaves the provider cache, whether it
                            // succeeded or failed. Errors from the removal are ignored, so they
                            // cannot replace the outcome of the insert.
                            abaProvider.Remove(referenceData);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            // Logged as an error and then thrown, so the caller sees the run as failed even when
            // other documents were posted.
            if (faileDebitorExportCount > 0)
            {
                string msg = string.Format(Resource.GetString("S040"), faileDebitorExportCount);
                Util.LogMessage(new LogMessage(Classification.ERROR, Resource.GetString("S263"), msg));
                throw new DebitorExportException(msg);
            }
        }

        public string User { get { return cyvoNoor.User; } }

        public string Address { get { return cyvoNoor.Address; } }

        public bool Authenticated { get { return authenticated; } }

        /// <summary>
        /// If the connector is neither a Connector nor a CyvoNoor, the cast gives null and the next
        /// line throws NullReferenceException.
        /// </summary>
        public void SetCredentials(ILinkedDebitorConnector connector)
        {
            // Accepts either a plain Connector or a CyvoNoor wrapper, and unwraps the wrapper.
            cyvoNoor = connector as Connector;
            if (cyvoNoor == null && connector is CyvoNoor)
                cyvoNoor = ((CyvoNoor)connector).MappedConnector;
            // The connector's network traffic is passed to the XML traffic log.
            cyvoNoor.LoggingHandler += new Raldatec.Utils.Common.NetLogEventHandler(Util.LogXmlNetTraffic);

            documentProxy = new DocumentProxy(cyvoNoor);
            customerProxy = new CustomerProxy(cyvoNoor);
            paymentProxy = new PaymentProxy(cyvoNoor);
        }
        /// <summary>
        /// Only the document proxy logs in. Login must come before ReceiveDocuments and
        /// CreateDocumentRow, because the data provider they use is created here; calling Login
        /// again replaces the cache with an empty one.
        /// </summary>
        public void Login()
        {
            documentProxy.Login();
            authenticated = true;
            abaProvider = new AbaDataProvider();
        }
        public void Logout()
        {
            documentProxy.Logout();
            customerProxy.Logout();
            paymentProxy.Logout();
        }
        /// <summary>
        /// A non-numeric id gives false without calling the service; a numeric id gives true when
        /// the service returns a document.
        /// </summary>
        public bool ValidateDocument(string id)
        {
            DocumentComType document = null;
            long val;

            if (long.TryParse(id, out val))
            {
                document = documentProxy.GetDocumentInfo(long.Parse(id));
            }
            return document != null;
        }
        /// <summary>
        /// Fetches each document that has no ReferenceData yet, marks it ignored unless its status
        /// is Offen, caches it together with its customer, and returns how many documents were
        /// fetched. Documents that already have ReferenceData are set to Ignore instead of being
        /// fetched. DocumentId must parse as a long, or long.Parse throws.
        /// </summary>
        public int ReceiveDocuments(ref Payment payment)
        {
            int count = 0;
            foreach (PaymentDocument pDoc in payment.Documents)
            {
                if (pDoc.ReferenceData == null)
                {
                    DocumentComType document = documentProxy.GetDocumentInfo(long.Parse(pDoc.DocumentId));
                    if (document != null)
                    {
                        StatusId statusId;
                        // If parsing fails, statusId stays at the enum's default, and the document
                        // is ignored unless that default is Offen.
                        Enum.TryParse<CyvoNo.Common.StatusId>(document.StatusIdentification, out statusId);

                        if (statusId != StatusId.Offen)
                            pDoc.Ignore = true;

                        pDoc.ReferenceData = document;
                        count++;

                        // The document row is added only further down, so this lookup finds a name
                        // only if the same document number was cached earlier. Otherwise the
                        // customer is fetched, and Add skips it if that customer number is already
                        // cached.
                        if (abaProvider.GetCustomerName(document) == null)
                        {
                            var customer = customerProxy.GetCustomerInfo(document.CustomerNumber);
                            if (customer != null)
                                abaProvider.Add(customer);
                        }
                        // Added after its customer so the row can find its parent customer through
                        // FK_CustomerToDocument. A document number that is already cached is
                        // skipped.
                        abaProvider.Add(document);
                    }
                }
                else
                {
                    pDoc.Ignore = true;
                }
            }
            return count;
        }
        /// <summary>
        /// Builds one grid row for a loaded document, or returns null when the document was never
        /// fetched.
        /// </summary>
        public object[] CreateDocumentRow(Guid parentId, PaymentDocument pDoc)
        {
            DocumentComType document = (DocumentComType)pDoc.ReferenceData;
            if (document != null)
            {
                // Uses the open amount AmountOI when AmountOISpecified is set, otherwise Amount.
                // Dates are formatted dd.MM.yyyy, a missing deadline becomes an empty string, and
                // the PaymentDocument itself is the last element.
                return new object[]{ parentId, pDoc.Ignore, pDoc.HighPriority, document.Number, document.Currency,
                    0,
                    document.AmountOISpecified ? document.AmountOI : document.Amount ,
                    abaProvider.GetCustomerName(document),
                    document.StatusIdentification,
                    abaProvider.GetStatusName(document),
                    document.AccountReceivableDate.Value.ToString("dd.MM.yyyy"),
                    document.Text,
                    document.PaymentTerm != null && document.PaymentTerm.DeadlineAsDate.HasValue ? document.PaymentTerm.DeadlineAsDate.Value.ToString("dd.MM.yyyy") : string.Empty,
                    0,
                    pDoc
                };
            }
            return null;
        }

    }
}
