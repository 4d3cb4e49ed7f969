/*
 * Holds the application's persisted configuration as one object graph that XmlSerializer reads and
 * writes under a Settings root, each public read/write member mapped to a named XML element. On
 * load the serializer first runs the parameterless constructor, so its defaults stay in force for
 * every element a stored file lacks. The general import, export and receipt paths are stored raw,
 * and their XmlIgnore wrappers resolve an empty raw value to a default captured at construction.
 * GetImportPath and GetExportPath layer per-transformation paths over those, and checkIntegrity
 * creates the three general directories, reporting each failure.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using FIBUExport.Configuration.ConnectivityFolder;
using FIBUExport.Configuration.Export.ESR;
using FIBUExport.Configuration.Export;
using System.Text;
using FIBULicence;
using FIBUExport.Resources;
using FIBUExport.Common;
using System.Windows.Forms;

namespace FIBUExport.Configuration
{
    /// <summary>
	///	Für Einstellungen, wird XmlSerializer verwendet.
	/// </summary>
	[XmlRoot(ElementName = "Settings")]
	public class Settings
	{
		/// <summary>
		/// These defaults are read from the master configuration once, when the field initializers
		/// run before the constructor body. An instance therefore keeps these values even if the
		/// master configuration changes later. The path properties below compare against these
		/// captured strings and fall back to them.
		/// </summary>
		private string importPathDefault = MasterConfiguration.Instance.FibuPath.FILES_PATH;
		private string exportPathDefault = MasterConfiguration.Instance.FibuPath.EXPORT_PATH;
		private string receiptPathDefault = MasterConfiguration.Instance.FibuPath.RECEIPT_PATH;

		/// <summary>
		/// Liste
		/// </summary>
		[XmlElementAttribute("ServerSettings")]
		public List<ServerSettings> ServerSettings;

		[XmlElement(ElementName = "ClientId")]
		public string ClientId { get; set; }

		[XmlElement(ElementName = "LeadCurrency")]
		public string LeadCurrency { get; set; }
		/// <summary>
		/// Use of connectivity
		/// </summary>
		[XmlElement(ElementName = "ConnectorSettings")]
		public ConnectorSettings ConnectorSettings { get; set; }
		/// <summary>
		/// Relative path to working directory of connector
		/// </summary>
		[XmlElement(ElementName = "ConnectorWorkPath")]
		public string ConnectorWorkPath { get; set; }

		[XmlElement(ElementName = "AccountingProgram")]
		public string AccountingProgram { get; set; }

		/// <summary>
		/// Stored as a plain string; the constructor sets a fixed identifier string, which applies
		/// whenever a stored file has no ExportFormat element.
		/// </summary>
		[XmlElement(ElementName = "ExportFormat")]
		public string ExportFormat { get; set; }

		[XmlElement(ElementName = "IntegritySettings")]
		public IntegritySettings IntegritySettings { get; set; }

		[XmlElement(ElementName = "ESRSettings")]
		public ESRSettings ESRSettings { get; set; }

		[XmlElement(ElementName = "MufelExportSettings")]
		public MufelExportSettings MufelExportSettings { get; set; }

		[XmlElement(ElementName = "BriefIgnoredSwiftMessages")]
		public bool BriefIgnoredSwiftMessages { get; set; }

		[XmlElement(ElementName = "showESRIgnoredSwiftMessages")]
		public bool ShowESRIgnoredSwiftMessages { get; set; }

		/// <summary>
		/// The XML element name, not the property name, decides what is read from stored files.
		/// Changing either attribute value would make values in existing files load as the
		/// constructor default of 90.
		/// </summary>
		[XmlElement(ElementName = "maxHeigthESRImageMM")]
		public int MaxHeightESRImageMM { get; set; }

		[XmlElement(ElementName = "showESRDetailedSwiftMessage")]
		public bool ShowESRDetailedSwiftMessage { get; set; }

		[XmlElement(ElementName = "SimplifyBookingTextEditMode")]
		public bool SimplifyBookingTextEditMode { get; set; }

		[XmlElement(ElementName = "EFTImportPath")]
		public string EFTImportPath { get; set; }

		[XmlElement(ElementName = "ESRImportPath")]
		public string ESRImportPath { get; set; }

        [XmlElement(ElementName = "SwiftImportPath")]
		public string SwiftImportPath { get; set; }

		[XmlElement(ElementName = "CSVImportPath")]
		public string CSVImportPath { get; set; }

        [XmlElement(ElementName = "EFTExportPath")]
		public string EFTExportPath { get; set; }

		[XmlElement(ElementName = "ESRExportPath")]
		public string ESRExportPath { get; set; }

		[XmlElement(ElementName = "SwiftExportPath")]
		public string SwiftExportPath { get; set; }

		[XmlElement(ElementName = "CSVExportPath")]
		public string CSVExportPath { get; set; }

		[XmlElement(ElementName = "UseProxy")]
		public bool UseProxy { get; set; }

		[XmlElement(ElementName = "Proxy")]
		public string Proxy { get; set; }

		[XmlElement(ElementName = "ArchivePath")]
		public string ArchivePath { get; set; }

		/// <summary>
		/// XmlSerializer writes the enum by member name. The constructor default is
		/// ArchivingMethod.None, which holds until a stored file or a caller sets another value.
		/// </summary>
		[XmlElement(ElementName = "ArchivingMethod")]
		public ArchivingMethod ArchivingMethod { get; set; }

		/// <summary>
		/// The EFT, ESR and Swift defaults start as the same placeholder pattern and the CSV
		/// default starts empty; this class stores the pattern verbatim and never expands it.
		/// </summary>
		[XmlElement(ElementName = "BookingTextDefaultEFT")]
		public string BookingTextDefaultEFT { get; set; }

		[XmlElement(ElementName = "BookingTextDefaultESR")]
		public string BookingTextDefaultESR { get; set; }

		[XmlElement(ElementName = "BookingTextDefaultSwift")]
		public string BookingTextDefaultSwift { get; set; }

		[XmlElement(ElementName = "BookingTextDefaultCSV")]
		public string BookingTextDefaultCSV { get; set; }

        [XmlElement(ElementName = "BookingTextLimit")]
        public int BookingTextLimit { get; set; }

		[XmlElement(ElementName = "EFTDefaultFileExt")]
		public string EFTDefaultFileExt { get; set; }
		
		[XmlElement(ElementName = "ESRDefaultFileExt")]
		public string ESRDefaultFileExt { get; set; }
		
		[XmlElement(ElementName = "SwiftDefaultFileExt")]
		public string SwiftDefaultFileExt { get; set; }
		
		[XmlElement(ElementName = "DTADefaultFileExt")]
		public string DTADefaultFileExt { get; set; }
		
		[XmlElement(ElementName = "CSVDefaultFileExt")]
		public string CSVDefaultFileExt { get; set; }

		[XmlElement(ElementName = "AbacusViHostname")]
		public string AbacusViHostname { get; set; }

		[XmlElement(ElementName = "AbacusViPortNo")]
		public long AbacusViPortNo { get; set; }

		[XmlElement(ElementName = "AbacusViUsername")]
		public string AbacusViUsername { get; set; }

		[XmlElement(ElementName = "AbacusViLastUsername")]
		public string AbacusViLastUsername { get; set; }

		/// <summary>
		/// Last-sequence, last-user and mandant values are plain persisted state; this class only
		/// stores them and never updates them itself.
		/// </summary>
		[XmlElement(ElementName = "TopasLastSequence")]
		public long TopasLastSequence { get; set; }

		[XmlElement(ElementName = "TopasLastUsername")]
		public string TopasLastUsername { get; set; }

		[XmlElement(ElementName = "TopasMandant")]
		public string TopasMandant { get; set; }

		[XmlElement(ElementName = "AdunoPMSLastUsername")]
		public string AdunoPMSLastUsername { get; set; }

		[XmlElement(ElementName = "AdunoPMSMandant")]
		public string AdunoPMSMandant { get; set; }

		[XmlElement(ElementName = "CcvPMSLastUsername")]
		public string CcvPMSLastUsername { get; set; }

		[XmlElement(ElementName = "CcvPMSMandant")]
		public string CcvPMSMandant { get; set; }

		[XmlElement(ElementName = "InnocardPMSLastUsername")]
		public string InnocardPMSLastUsername { get; set; }

		[XmlElement(ElementName = "InnocardPMSMandant")]
		public string InnocardPMSMandant { get; set; }

        [XmlElement(ElementName = "CoopPMSLastUsername")]
        public string CoopPMSLastUsername { get; set; }

        [XmlElement(ElementName = "CoopPMSMandant")]
        public string CoopPMSMandant { get; set; }

		/// <summary>
		/// XmlSerializer cannot write a type implementing IDictionary, so the four sequence maps
		/// use SerializableDictionary with string keys and long values. The constructor creates
		/// each map empty, so a fresh instance never holds null here. A loaded file that contains
		/// the element replaces the empty map.
		/// </summary>
		[XmlElement(ElementName = "AdunoPMSLastSequenceList")]
		public SerializableDictionary<string, long> AdunoPMSLastSequenceList { get; set; }

		[XmlElement(ElementName = "CcvPMSLastSequenceList")]
		public SerializableDictionary<string, long> CcvPMSLastSequenceList { get; set; }

		[XmlElement(ElementName = "InnocardPMSLastSequenceList")]
		public SerializableDictionary<string, long> InnocardPMSLastSequenceList { get; set; }

		[XmlElement(ElementName = "CoopPMSLastSequenceList")]
		public SerializableDictionary<string, long> CoopPMSLastSequenceList { get; set; }

		/// <summary>
		/// Treated as a bit field held in an int; see the constructor for its all-bits default.
		/// </summary>
		[XmlElement(ElementName = "ActivePMSFlags")]
		public int ActivePMSFlags { get; set; }

		[XmlElement(ElementName = "AdvancedLogging")]
		public bool AdvancedLogging { get; set; }

		[XmlElement(ElementName = "ActivationDate")]
		public DateTime ActivationDate { get; set; }

		[XmlElement(ElementName = "DeactivationDate")]
		public DateTime DeactivationDate { get; set; }
		
		/// <summary>
		/// IsAutosaveEnabled treats any value above zero as on. The default of 5 therefore enables
		/// autosave, and 0 or a negative number disables it.
		/// </summary>
		[XmlElement(ElementName = "AutosaveInterval")]
		public int AutosaveInterval { get; set; }

        [XmlElement(ElementName = "IsNKTU")]
        public bool IsNKTU { get; set; }

        [XmlElement(ElementName = "NKTUValutaOffset")]
        public int NKTUValutaOffset { get; set; }

        [XmlElement(ElementName = "NKTUAccountingPeriod")]
        public string NKTUAccountingPeriod { get; set; }

        [XmlElement(ElementName = "IsRAF")]
        public bool IsRAF { get; set; }

		[XmlElement(ElementName = "MigrationStatus")]
		public int MigrationStatus { get; set; }

        [XmlElement(ElementName = "CreatePDFvoucher")]
        public bool CreatePDFvoucher { get; set; }

        [XmlElement(ElementName = "OpenPDFvoucher")]
        public bool OpenPDFvoucher { get; set; }

		[XmlElement(ElementName = "SwiftCreateSinglePDFs")]
		public bool SwiftCreateSinglePDFs { get; set; }

		[XmlElement(ElementName = "SwiftBookingDatePropertyName")]
		public string SwiftBookingDatePropertyName { get; set; }

		[XmlElement(ElementName = "CSVAllowMultiVoucher")]
		public bool CSVAllowMultiVoucher { get; set; }

		[XmlElement(ElementName = "EFT2CSVEnabled")]
		public bool EFT2CSVEnabled { get; set; }

		/// <summary>
		/// Same bit-field default as ActivePMSFlags: the eight lowest bits are set.
		/// </summary>
		[XmlElement(ElementName = "EFT2CSVRecordFlags")]
		public int EFT2CSVRecordFlags { get; set; }

		[XmlElement(ElementName = "EFT2CSVStartCSVTransformation")]
		public bool EFT2CSVStartCSVTransformation { get; set; }

		[XmlElement(ElementName = "EFTMaxReimbursements")]
		public int EFTMaxReimbursements { get; set; }

        [XmlElement(ElementName = "BusinessDayTimeShift")]
        public int BusinessDayTimeShift { get; set; }

		[XmlElement(ElementName = "EFTSpecialFlags")]
		public int EFTSpecialFlags { get; set; }

		#region Import/Export Paths
		
		/// <summary>
		/// Raw value persisted under the ImportPath element. An empty or missing value means the
		/// captured default applies, so code that wants the effective path should read ImportPath.
		/// </summary>
		[XmlElement(ElementName = "ImportPath")]
		public string S_ImportPath { get; set; }
		/// <summary>
		/// Kept out of the XML so only the raw S_ImportPath is written. A stored file then follows
		/// the default rather than pinning its current value.
		/// </summary>
		[XmlIgnore]
		public string ImportPath
		{
			get
			{
				// Null and empty both mean no override, since a file without the element leaves
				// S_ImportPath null.
				if (!String.IsNullOrEmpty(S_ImportPath))
				{
					return S_ImportPath;
				}
				return importPathDefault;
			}
			set
			{
				// Assigning the default, even with surrounding spaces, clears the override. For
				// example, ' ' + default + ' ' stores String.Empty, and the getter returns the
				// captured default again. The comparison is ordinal and case-sensitive, so the
				// same folder in other letter case is kept as an override. A null value throws,
				// because Trim runs before any check.
				if (value.Trim() == importPathDefault)
				{
					S_ImportPath = String.Empty;
				}
				else
				{
					S_ImportPath = value.Trim();	
				}
			}
		}

		/// <summary>
		/// Same raw/default split as the import path: an empty or missing value falls back to the
		/// captured export default.
		/// </summary>
		[XmlElement(ElementName = "ExportPath")]
		public string S_ExportPath { get; set; }
		[XmlIgnore]
		public string ExportPath
		{
			get
			{
				if (!String.IsNullOrEmpty(S_ExportPath))
				{
					return S_ExportPath;
				}
				return exportPathDefault;
			}
			set
			{
				// Same trimming and default-clearing rule as the import setter, including the
				// exception on a null value.
				if (value.Trim() == exportPathDefault)
				{
					S_ExportPath = String.Empty;
				}
				else
				{
					S_ExportPath = value.Trim();
				}
			}
		}

		/// <summary>
		/// Same pattern for receipts. checkIntegrity reads ReceiptPath, so an empty raw value makes
		/// it check the default folder.
		/// </summary>
		[XmlElement(ElementName = "ReceiptPath")]
		public string S_ReceiptPath { get; set; }
		[XmlIgnore]
		public string ReceiptPath
		{
			get
			{
				if (!String.IsNullOrEmpty(S_ReceiptPath))
				{
					return S_ReceiptPath;
				}
				return receiptPathDefault;
			}
			set
			{
				if (value.Trim() == receiptPathDefault)
				{
					S_ReceiptPath = String.Empty;
				}
				else
				{
					S_ReceiptPath = value.Trim();
				}
			}
		}
		#endregion

        #region ABA ConnectivityConfig

		/// <summary>
		/// Plain strings persisted verbatim; no member of this class reads or validates them.
		/// </summary>
		[XmlElement(ElementName = "AAMt940")]
		public string AAMt940 { get; set; }

		[XmlElement(ElementName = "AACamt053")]
		public string AACamt053 { get; set; }

		[XmlElement(ElementName = "AACamt054")]
		public string AACamt054 { get; set; }

		[XmlElement(ElementName = "AADta")]
		public string AADta { get; set; }

		[XmlElement(ElementName = "AAPain001")]
		public string AAPain001 { get; set; }

		[XmlElement(ElementName = "AAPain002")]
		public string AAPain002 { get; set; }

		[XmlElement(ElementName = "AAV11")]
		public string AAV11 { get; set; }

		[XmlElement(ElementName = "AAUbsMt940")]
		public string AAUbsMt940 { get; set; }

		[XmlElement(ElementName = "AAUbsCamt053")]
		public string AAUbsCamt053 { get; set; }

		[XmlElement(ElementName = "AAUbsCamt054")]
		public string AAUbsCamt054 { get; set; }

		[XmlElement(ElementName = "AAUbsDta")]
		public string AAUbsDta { get; set; }

		[XmlElement(ElementName = "AAUbsPain001")]
		public string AAUbsPain001 { get; set; }

		[XmlElement(ElementName = "AAUbsPain002")]
		public string AAUbsPain002 { get; set; }

		[XmlElement(ElementName = "AAUbsV11")]
		public string AAUbsV11 { get; set; }
		#endregion

        #region CPI credential

		/// <summary>
		/// Six message groups follow, each with the same six string fields: service name, scope,
		/// option, message name, message version and container. Keep a new group in that shape, and
		/// keep the element names unchanged so stored files still load.
		/// </summary>
		[XmlElement(ElementName = "Mt940EbicsServiceName")]
		public string Mt940EbicsServiceName { get; set; }

		[XmlElement(ElementName = "Mt940EbicsServiceScope")]
		public string Mt940EbicsServiceScope { get; set; }

		[XmlElement(ElementName = "Mt940EbicsServiceOption")]
		public string Mt940EbicsServiceOption { get; set; }
		
		[XmlElement(ElementName = "Mt940EbicsMsgName")]
		public string Mt940EbicsMsgName { get; set; }
		
		[XmlElement(ElementName = "Mt940EbicsMsgVersion")]
		public string Mt940EbicsMsgVersion { get; set; }

		[XmlElement(ElementName = "Mt940EbicsContainer")]
		public string Mt940EbicsContainer { get; set; }

		[XmlElement(ElementName = "Camt53EbicsServiceName")]
		public string Camt53EbicsServiceName { get; set; }

		[XmlElement(ElementName = "Camt53EbicsServiceScope")]
		public string Camt53EbicsServiceScope { get; set; }

		[XmlElement(ElementName = "Camt53EbicsServiceOption")]
		public string Camt53EbicsServiceOption { get; set; }

		[XmlElement(ElementName = "Camt53EbicsMsgName")]
		public string Camt53EbicsMsgName { get; set; }

		[XmlElement(ElementName = "Camt53EbicsMsgVersion")]
		public string Camt53EbicsMsgVersion { get; set; }

		[XmlElement(ElementName = "Camt53EbicsContainer")]
		public string Camt53EbicsContainer { get; set; }

		
		[XmlElement(ElementName = "Camt54EbicsServiceName")]
		public string Camt54EbicsServiceName { get; set; }

		[XmlElement(ElementName = "Camt54EbicsServiceScope")]
		public string Camt54EbicsServiceScope { get; set; }

		[XmlElement(ElementName = "Camt54EbicsServiceOption")]
		public string Camt54EbicsServiceOption { get; set; }

		[XmlElement(ElementName = "Camt54EbicsMsgName")]
		public string Camt54EbicsMsgName { get; set; }

		[XmlElement(ElementName = "Camt54EbicsMsgVersion")]
		public string Camt54EbicsMsgVersion { get; set; }

		[XmlElement(ElementName = "Camt54EbicsContainer")]
		public string Camt54EbicsContainer { get; set; }

		
		[XmlElement(ElementName = "Pain001EbicsServiceName")]
		public string Pain001EbicsServiceName { get; set; }

		[XmlElement(ElementName = "Pain001EbicsServiceScope")]
		public string Pain001EbicsServiceScope { get; set; }

		[XmlElement(ElementName = "Pain001EbicsServiceOption")]
		public string Pain001EbicsServiceOption { get; set; }

		[XmlElement(ElementName = "Pain001EbicsMsgName")]
		public string Pain001EbicsMsgName { get; set; }

		[XmlElement(ElementName = "Pain001EbicsMsgVersion")]
		public string Pain001EbicsMsgVersion { get; set; }

		[XmlElement(ElementName = "Pain001EbicsContainer")]
		public string Pain001EbicsContainer { get; set; }

		
		[XmlElement(ElementName = "Pain002EbicsServiceName")]
		public string Pain002EbicsServiceName { get; set; }

		[XmlElement(ElementName = "Pain002EbicsServiceScope")]
		public string Pain002EbicsServiceScope { get; set; }

		[XmlElement(ElementName = "Pain002EbicsServiceOption")]
		public string Pain002EbicsServiceOption { get; set; }

		[XmlElement(ElementName = "Pain002EbicsMsgName")]
		public string Pain002EbicsMsgName { get; set; }

		[XmlElement(ElementName = "Pain002EbicsMsgVersion")]
		public string Pain002EbicsMsgVersion { get; set; }

		[XmlElement(ElementName = "Pain002EbicsContainer")]
		public string Pain002EbicsContainer { get; set; }

		[XmlElement(ElementName = "V11BesrEbicsServiceName")]
		public string V11BesrEbicsServiceName { get; set; }

		[XmlElement(ElementName = "V11BesrEbicsServiceScope")]
		public string V11BesrEbicsServiceScope { get; set; }

		[XmlElement(ElementName = "V11BesrEbicsServiceOption")]
		public string V11BesrEbicsServiceOption { get; set; }

		[XmlElement(ElementName = "V11BesrEbicsMsgName")]
		public string V11BesrEbicsMsgName { get; set; }

		[XmlElement(ElementName = "V11BesrEbicsMsgVersion")]
		public string V11BesrEbicsMsgVersion { get; set; }

		[XmlElement(ElementName = "V11BesrEbicsContainer")]
		public string V11BesrEbicsContainer { get; set; }
		#endregion

		[XmlElement(ElementName = "TwintPrivateKey")]
		public string TwintPrivateKey { get; set; }

		[XmlElement(ElementName = "IBANRechner")]
		public bool IBANRechner { get; set; }

		[XmlElement(ElementName = "IbanBlz")]
		public string IbanBlz { get; set; }

		/// <summary>
		/// None of these switches is assigned in the constructor, so each stays false unless a
		/// stored file or a caller sets it.
		/// </summary>
		[XmlElement(ElementName = "Camt053")]
        public bool Camt053 { get; set; }

		[XmlElement(ElementName = "Camt053Aggregation")]
		public bool Camt053Aggregation { get; set; }

		[XmlElement(ElementName = "Evr03")]
        public bool Evr03 { get; set; }

		[XmlElement(ElementName = "Evr04")]
        public bool Evr04 { get; set; }

		[XmlElement(ElementName = "Evr06")]
        public bool Evr06 { get; set; }

		[XmlElement(ElementName = "Evr07")]
        public bool Evr07 { get; set; }

		[XmlElement(ElementName = "Evr30")]
        public bool Evr30 { get; set; }

		[XmlElement(ElementName = "Evr31")]
        public bool Evr31 { get; set; }

		[XmlElement(ElementName = "Evr08")]
        public bool Evr08 { get; set; }

        [XmlElement(ElementName = "Evr99")]
        public bool Evr99 { get; set; }


        /// <summary>
        /// Has only a getter, so XmlSerializer neither writes nor reads it. Its value is derived
        /// from AutosaveInterval on each access.
        /// </summary>
        public bool IsAutosaveEnabled
        {
            get
            {
                return AutosaveInterval > 0;
            }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor and calls it before applying
        /// stored elements, so every value set here is the fallback for an element a file lacks.
        /// The nested settings objects are created first, so callers can reach them on a fresh
        /// instance without null checks. EFT2CSVEnabled is taken from the licence at the end; a
        /// stored EFT2CSVEnabled element is applied after the constructor and replaces it on load.
        /// </summary>
        public Settings()
		{
			ConnectorSettings = new ConnectorSettings();
            IntegritySettings = new IntegritySettings();
            ESRSettings = new ESRSettings();
            MufelExportSettings = new MufelExportSettings();

            ExportFormat = "81A4B8EA-2608-4021-8CC5-30938EDA01D7";
            LeadCurrency = "CHF";
            ArchivingMethod = ArchivingMethod.None;
            BriefIgnoredSwiftMessages = false;
            ShowESRIgnoredSwiftMessages = true;
            MaxHeightESRImageMM = 90;
            ShowESRDetailedSwiftMessage = true;
            SimplifyBookingTextEditMode = false;
            BookingTextDefaultEFT = "%u %p";
            BookingTextDefaultESR = "%u %p";
            BookingTextDefaultSwift = "%u %p";
            BookingTextDefaultCSV = "";
            EFTDefaultFileExt = "xml";
            ESRDefaultFileExt = "*";
            SwiftDefaultFileExt = "*";
            CSVDefaultFileExt = "csv";
            DTADefaultFileExt = "dta";
            AbacusViHostname = "localhost";
            AbacusViPortNo = 40000;
            AdvancedLogging = false;
            AutosaveInterval = 5;
            // 0b11111111 equals 255: the eight lowest bits are set and all higher bits are clear.
            ActivePMSFlags = 0b11111111;
            TopasMandant = "tkcpos";
            SwiftBookingDatePropertyName = "Valuta";
            CreatePDFvoucher = true;
            OpenPDFvoucher = true;
            EFT2CSVRecordFlags = 0b11111111;
            EFT2CSVStartCSVTransformation = false;
            AdunoPMSLastSequenceList = new SerializableDictionary<string, long>();
            CcvPMSLastSequenceList = new SerializableDictionary<string, long>();
            InnocardPMSLastSequenceList = new SerializableDictionary<string, long>();
            CoopPMSLastSequenceList = new SerializableDictionary<string, long>();
            BookingTextLimit = 0;
            EFTMaxReimbursements = 20;
            ActivationDate = new DateTime(2010, 1, 1);
            DeactivationDate = new DateTime(2100, 1, 1);

		    //lizenzierte Module = nicht editierbar
            EFT2CSVEnabled = Licence.Instance.EnableEFT2CSV;

		}

		/// <summary>
		/// Überprüft die Einstellungen auf Gültigkeit.
		/// </summary>
		/// <param name="messages">Fehlermeldungen (Ref. bzw. Ausgabeparameter)</param>
		public void checkIntegrity(ref List<MessageObject> messages)
		{
			// The effective paths are checked, so a path with no override is checked at its
			// captured default. Only these three general paths are checked; the per-type import
			// and export paths are not.
			string[] paths = new string[] { ImportPath, ExportPath, ReceiptPath };
            foreach (string path in paths)
            {
                // Existing directories produce no message. Directory.Exists also returns false for
                // an empty or invalid path, which then reaches CreateDirectory and is reported if
                // that call throws.
                if (!System.IO.Directory.Exists(path))
                {
                    try
                    {
                        // CreateDirectory also creates any missing parent folders, so a deep path
                        // needs no separate steps.
                        System.IO.Directory.CreateDirectory(path);
                    }
                    catch
                    {
                        // Every exception becomes one error entry for the failing path, with S1063
                        // as the title and S1062 formatted with the path; the loop then goes on to
                        // the next path. Add runs inside the catch, so a null messages list throws
                        // there and ends the check.
                        messages.Add(new InfoMessage(Classification.ERROR, Resource.GetString("S1063"), String.Format(Resource.GetString("S1062"), path)));
                    }
                }
            }
		}
	
		/// <summary>
		///	Holt den Export-Pfad nach Typ.
		/// </summary>
		/// <param name="type">Typ</param>
		/// <returns>Pfad</returns>
		public string GetExportPath(TransformationType type)
		{
			// Starts empty, so any type without a case below falls through to the general export
			// path.
			string s = String.Empty;
			switch (type)
			{
				case TransformationType.EFT:
					s = EFTExportPath;
					break;
				case TransformationType.ESR:
					s = ESRExportPath;
					break;
				case TransformationType.Swift:
					s = SwiftExportPath;
					break;
				case TransformationType.CSV:
					s = CSVExportPath;
					break;
				// DTA shares the CSV export folder; there is no DTA-specific export path.
				case TransformationType.DTA: //will always be joint with CSV
					s = CSVExportPath;
					break;
			}
			// Null or empty means no per-type override. For example, with CSVExportPath and
			// S_ExportPath both empty, a CSV request returns the captured default export path.
			if (!String.IsNullOrEmpty(s))
			{
				return s;
			}
			return ExportPath;
		}

		/// <summary>
		/// Holt den Import-Pfad nach Typ.
		/// </summary>
		/// <param name="type">Typ</param>
		/// <returns>Pfad</returns>
		public string GetImportPath(TransformationType type)
		{
			// Starts empty, so unmatched types use the general import path.
			string s = String.Empty;
			// Unlike GetExportPath, this switch has no DTA case, so a DTA request always returns
			// ImportPath.
			switch (type)
			{
				case TransformationType.EFT:
					s = EFTImportPath;
					break;
				case TransformationType.ESR:
					s = ESRImportPath;
					break;
				case TransformationType.Swift:
					s = SwiftImportPath;
					break;
				case TransformationType.CSV:
					s = CSVImportPath;
					break;
			}
			// A null or empty per-type value falls back to ImportPath, which in turn resolves to
			// the captured default when no override is stored.
			if (!String.IsNullOrEmpty(s))
			{
				return s;
			}
			return ImportPath;
		}
	}
}
