/*
 * Models the status of submitted payment files as a tree: a file holds groups, each group holds
 * payment details, and each detail holds messages, all of which round-trip through XML. A
 * singleton pool keeps these files in paymentfilesinfo.xml. Add converts ElleliaPaymentInfo
 * objects through GetPaymentFileInfo, replaces any entry with the same ReferenceId, re-sorts
 * newest first, saves and raises ListHasChanged. File-level counts and status are worked out from
 * the groups rather than stored, and Reload, reached through Instance, has to run before any save
 * because it sets the file path.
 */
using FIBUExport.Configuration;
using FIBUExport.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace FIBUExport.Connectivity.PaymentInfo
{
    #region detail classes
    /// <summary>
    /// One payment inside a group; both constructors create the Messages list, so it is never null
    /// after construction.
    /// </summary>
    public class PaymentDetail
    {
        public PaymentDetail()
        {
            this.Messages = new List<PaymentMessage>();
        }

        public PaymentDetail(string id)
            : this()
        {
            this.PaymentId = id;
        }

        [Browsable(false)]
        [XmlAttribute("PaymentId")]
        public string PaymentId { get; set; }

        [Resources.ResourceName("S1110")]
        [XmlAttribute("SequenceId")]
        public string SequenceId { get; set; }

        [ResourceName("S1111")]
        [XmlAttribute("RefNumber")]
        public string RefNumber { get; set; }

        [ResourceName("S1112")]
        [XmlAttribute("SenderId")]
        public string SenderId { get; set; }

        [ResourceName("S1113")]
        [XmlAttribute("ClientId")]
        public string ClientId { get; set; }

        [ResourceName("S1114")]
        [XmlAttribute("Beneficiary")]
        public string Beneficiary { get; set; }

        [ResourceName("S1115")]
        [XmlAttribute("LoadAccountNumber")]
        public string LoadAccountNumber { get; set; }

        [ResourceName("S1116")]
        [XmlAttribute("ExecutionDate")]
        public DateTime ExecutionDate { get; set; }

        [ResourceName("S0134")]
        [XmlAttribute("Currency")]
        public string Currency { get; set; }

        [ResourceName("S0607")]
        [XmlAttribute("Amount")]
        public decimal Amount { get; set; }

        [XmlElement("PaymentMessage", typeof(PaymentMessage))]
        public List<PaymentMessage> Messages { get; set; }
    }

    /// <summary>
    /// One submitted payment file, with its groups and its connector id; Browsable(false) keeps the
    /// internal ids out of property grids.
    /// </summary>
    public class PaymentFileInfo
    {
        public PaymentFileInfo()
        {
            this.PaymentGroups = new List<PaymentGroup>();
        }

        public PaymentFileInfo(Guid connectorId)
            : this()
        {
            this.ConnectorId = connectorId;
        }

        [Browsable(false)]
        [XmlAttribute("ReferenceId")]
        public string ReferenceId { get; set; }

        [ResourceName("S1100")]
        [XmlAttribute("FileName")]
        public string FileName { get; set; }

        [ResourceName("S1101")]
        [XmlAttribute("FileId")]
        public string FileId { get; set; }

        [ResourceName("S1102")]
        [XmlAttribute("FileStatus")]
        public string FileStatus { get; set; }

        [ResourceName("S1103")]
        [XmlAttribute("EntryDate")]
        public DateTime EntryDate { get; set; }

        [ResourceName("S1104")]
        [XmlAttribute("LastUpdateDate")]
        public DateTime LastUpdateDate { get; set; }

        [ResourceName("S1105")]
        [XmlAttribute("Amount")]
        public decimal Amount { get; set; }

        [ResourceName("S0766")]
        [XmlAttribute("Message")]
        public string Message { get; set; }

        [Browsable(false)]
        [XmlAttribute("ConnectorId")]
        public Guid ConnectorId { get; set; }

        /// <summary>
        /// Looked up on every read from ConnectorId; XmlIgnore means only the Guid is saved.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public FIBUExport.Configuration.ConnectivityFolder.Connector Connector
        {
            get
            {
                return FibuSyncConfiguration.Instance.ConnectorPool.GetConnectorByGuid(this.ConnectorId);
            }
        }

        [ResourceName("S0811")]
        [XmlAttribute("Institute")]
        public string Institute { get; set; }

        [ResourceName("S1106")]
        [XmlAttribute("TotalPaymentCount")]
        public Int64 TotalPaymentCount { get; set; }

        /// <summary>
        /// Reports the PaymentCount of the first group in Done state, or 0 if there is none; any
        /// later Done group is not counted. PendingCount and FailedCount below follow the same
        /// pattern.
        /// </summary>
        [ResourceName("S1107")]
        [XmlIgnore]
        public long ExecutedCount
        {
            get
            {
                PaymentGroup executedGroup = this.PaymentGroups.FirstOrDefault(x => x.StatusType == StatusType.Done);

                if (executedGroup == null)
                    return 0;
                else
                    return executedGroup.PaymentCount;
            }
        }

        [ResourceName("S1108")]
        [XmlIgnore]
        public long PendingCount
        {
            get
            {
                PaymentGroup pendingGroup = this.PaymentGroups.FirstOrDefault(x => x.StatusType == StatusType.Pending);

                if (pendingGroup == null)
                    return 0;
                else
                    return pendingGroup.PaymentCount;
            }
        }

        [ResourceName("S1109")]
        [XmlIgnore]
        public long FailedCount
        {
            get
            {
                PaymentGroup failedGroup = this.PaymentGroups.FirstOrDefault(x => x.StatusType == StatusType.Error);

                if (failedGroup == null)
                    return 0;
                else
                    return failedGroup.PaymentCount;
            }
        }

        /// <summary>
        /// Any Error group makes the whole file Error; otherwise any Pending group makes it
        /// Pending. With neither, including a file with no groups, it reports Done. Example: groups
        /// Done and Pending give Pending, while Done and Error give Error.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public StatusType StatusType
        {
            get
            {
                if (this.PaymentGroups.Find(x => x.StatusType == StatusType.Error) != null)
                    return StatusType.Error;

                if (this.PaymentGroups.Find(x => x.StatusType == StatusType.Pending) == null)
                    return StatusType.Done;

                return StatusType.Pending;
            }
        }

        [XmlElement("PaymentGroup", typeof(PaymentGroup))]
        public List<PaymentGroup> PaymentGroups { get; set; }
    }

    [XmlRoot("PaymentFileInfoPool")]
    public class PaymentFileInfoPool
    {
        /// <summary>
        /// Set only by Deserialize and read by Serialize.
        /// </summary>
        private static string filename = string.Empty;

        public PaymentFileInfoPool()
        {
            this.PaymentFileInfos = new List<PaymentFileInfo>();
        }

        /// <summary>
        /// Raised after every Add of a PaymentFileInfo, including unsaved ones, but not after
        /// Remove.
        /// </summary>
        [XmlIgnore]
        public Action ListHasChanged { get; set; }

        private static PaymentFileInfoPool instance = null;
        public static PaymentFileInfoPool Instance
        {
            get
            {
                if (instance == null)
                    Reload();

                return instance;
            }
        }
        /// <summary>
        /// Replaces the singleton with a freshly loaded pool, or with an empty one when the file is
        /// absent.
        /// </summary>
        public static void Reload()
        {
            instance = Deserialize();
            if (instance == null)
                instance = new PaymentFileInfoPool();
        }

        /// <summary>
        /// Handles only ElleliaPaymentInfo; any other object is ignored. The LastUpdateDate stamp
        /// of now puts the entry first in the sorted list, and each accepted entry is saved
        /// straight away.
        /// </summary>
        public void Add(Guid connectorId, object info)
        {
            if (info == null)
                return;

            PaymentFileInfo entry = null;

            if (info is ElleliaPaymentInfo)
            {
                entry = ((ElleliaPaymentInfo)(info)).GetPaymentFileInfo(connectorId);
                entry.LastUpdateDate = DateTime.Now;
            }

            if (entry == null)
                return;

            this.Add(entry, true);
        }

        /// <summary>
        /// Each item goes through the single-item Add, so the file is rewritten once per accepted
        /// item.
        /// </summary>
        public void Add(Guid connectorId, IEnumerable<object> infos)
        {
            foreach (object info in infos)
            {
                this.Add(connectorId, info);
            }
        }

        /// <summary>
        /// Returns false when a stored entry has the same bare file name, case-sensitive:
        /// "C:\out\pay1.xml" clashes with a stored "pay1.xml" whatever its folder.
        /// </summary>
        public bool Validate(string filename)
        {
            var existing = this.PaymentFileInfos.FirstOrDefault(x => x.FileName == Path.GetFileName(filename));
            if (existing != null)
                return false;

            return true;
        }

        /// <summary>
        /// An entry with the same ReferenceId is replaced, and two null ids also count as a match.
        /// The list is then rebuilt newest first by LastUpdateDate; OrderByDescending is stable, so
        /// ties keep their order.
        /// </summary>
        public void Add(PaymentFileInfo newPayment, bool save = true)
        {
            PaymentFileInfo existingFileInfo = this.PaymentFileInfos.FirstOrDefault(x => x.ReferenceId == newPayment.ReferenceId);

            if (existingFileInfo != null)
                this.PaymentFileInfos.Remove(existingFileInfo);

            this.PaymentFileInfos.Add(newPayment);
            this.PaymentFileInfos = this.PaymentFileInfos.OrderByDescending(x => x.LastUpdateDate).ToList();

            if (save)
                this.Serialize();

            this.ListHasChanged?.Invoke();
        }

        /// <summary>
        /// Removes by reference and saves only when something was removed.
        /// </summary>
        public void Remove(PaymentFileInfo exisitngPayment)
        {
            if (this.PaymentFileInfos.Remove(exisitngPayment))
                this.Serialize();
        }

        #region Serialisierung
        /// <summary>
        /// Rewrites the whole file from the current list at the path set by Deserialize.
        /// </summary>
        protected void Serialize()
        {
            StreamWriter writer = new StreamWriter(filename);

            XmlSerializer serializer = new XmlSerializer(typeof(PaymentFileInfoPool));
            serializer.Serialize(writer, this);

            writer.Close();
        }

        protected static PaymentFileInfoPool Deserialize()
        {
            // Stored even when the file does not exist yet, so the first save creates it there.
            filename = System.IO.Path.Combine(MasterConfiguration.Instance.FibuPath.CONFIG_PATH, "paymentfilesinfo.xml");

            if (File.Exists(filename))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(PaymentFileInfoPool));
                StreamReader reader = new StreamReader(filename);

                PaymentFileInfoPool pool = (PaymentFileInfoPool)serializer.Deserialize(reader);

                reader.Close();

                return pool;
            }
            else
            {
                return null;
            }
        }
        #endregion

        [XmlElement("PaymentFileInfo", typeof(PaymentFileInfo))]
        public List<PaymentFileInfo> PaymentFileInfos { get; set; }
    }

    /// <summary>
    /// A set of payments sharing one StatusType; the file-level counters and status read its
    /// StatusType and PaymentCount.
    /// </summary>
    public class PaymentGroup
    {
        public PaymentGroup()
        {
            this.PaymentDetails = new List<PaymentDetail>();
        }

        [Browsable(false)]
        [XmlAttribute("PaymentGroupId")]
        public string PaymentGroupId { get; set; }

        [Browsable(false)]
        [XmlAttribute("StatusType")]
        public StatusType StatusType { get; set; }

        [ResourceName("S1037")]
        [XmlAttribute("StatusText")]
        public string StatusText { get; set; }

        [ResourceName("S0134")]
        [XmlAttribute("Currency")]
        public string Currency { get; set; }

        [ResourceName("S1105")]
        [XmlAttribute("Amount")]
        public decimal Amount { get; set; }

        /// <summary>
        /// Saved under the attribute name TotalPaymentCount, not PaymentCount, so the XML name must
        /// stay as it is for existing files to load.
        /// </summary>
        [ResourceName("S1106")]
        [XmlAttribute("TotalPaymentCount")]
        public Int64 PaymentCount { get; set; }

        [ResourceName("S0766")]
        [XmlAttribute("Message")]
        public string Message { get; set; }

        [XmlElement("PaymentDetail", typeof(PaymentDetail))]
        public List<PaymentDetail> PaymentDetails { get; set; }
    }

    public class PaymentMessage
    {
        public PaymentMessage()
        {
        }

        public PaymentMessage(MessageType type)
        {
            this.Type = type;
        }

        [Browsable(false)]
        [XmlAttribute("Type")]
        public MessageType Type { get; set; }

        [Browsable(false)]
        [XmlAttribute("Code")]
        public Int64 Code { get; set; }

        /// <summary>
        /// Combines the enum member name and the number, for example "&lt;type name&gt; 42" for
        /// Code 42; it is recomputed on each read and never saved.
        /// </summary>
        [ResourceName("S0133")]
        [XmlIgnore]
        public string CodeType { get { return String.Format("{0} {1}", this.Type, this.Code); } }

        /// <summary>
        /// With no Xml attribute, XmlSerializer writes this as a child element named Text rather
        /// than as an attribute.
        /// </summary>
        [ResourceName("S0766")]
        public string Text { get; set; }
    }
    #endregion
}
