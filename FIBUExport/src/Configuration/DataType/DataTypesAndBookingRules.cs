/*
 * Provides the pluggable types that turn raw strings into typed values, and the booking-rule
 * configuration objects that are stored as XML for the accounting export. Each data type strategy
 * keeps its identity (GUID, resource-key name, CLR type, flags) in a DataTypeInfo attribute, which
 * the abstract base reads by reflection; subclasses only parse and format. A BookingRule extends
 * BookingRuleBasics (source account, posting elements, VAT settings, DetailRule destinations), and
 * in multi-single posting it holds further BookingRuleBasics sub-rules, each with their own detail
 * rules. Accounts, VAT codes, voucher numbers and item labels go to XML as ids and are resolved
 * through the FibuSyncConfiguration singleton in the property setters, so that configuration must
 * be reachable while rules are deserialized. Integrity checks pass from each booking rule into its
 * detail rules and add errors to one shared message list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace FIBUExport.Configuration.DataType
{
	/// <summary>
	/// Parses strings as decimal. An optional pattern around its '#' placeholders gives the literal
	/// text that is stripped before parsing.
	/// </summary>
	[DataTypeInfo("729A823F-66B3-4208-A125-4501D4FAEB07", "S608", false, typeof(decimal), false)]
	public class DataTypeNumeric : DataTypeStrategy
	{
		public override bool Enable => true;

		public override string GetDefaultPattern(System.Globalization.CultureInfo cultureInfo)
		{
			return "";
		}

		public override object Convert(string value, string pattern, System.Globalization.CultureInfo cultureInfo)
		{
			// Blank or whitespace-only input counts as zero rather than as a parse error.
			if (value.Trim().Length == 0)
			{
				return 0m;
			}
			// The text before the first '#' is the prefix and the text after the last '#' is the
			// suffix. For example, pattern "EUR ###%" gives prefix "EUR " and suffix "%", so "EUR
			// 12.5%" is reduced to "12.5". Each part is removed only if the value actually starts
			// or ends with it.
			if (pattern.Length > 0 && pattern.IndexOf('#') >= 0)
			{
				string prefix = pattern.Substring(0, pattern.IndexOf('#'));
				if (prefix.Length > 0 && value.StartsWith(prefix))
				{
					value = value.Substring(prefix.Length);
				}
				string suffix = pattern.Substring(pattern.LastIndexOf('#') + 1);
				if (suffix.Length > 0 && value.EndsWith(suffix))
				{
					value = value.Substring(0, value.Length - suffix.Length);
				}
			}
			// Parsing follows the given culture's number format, so "1,5" is 1.5 in a culture that
			// uses a decimal comma. Any failure is reported with the value after the prefix and
			// suffix were stripped.
			try
			{
				return System.Convert.ToDecimal(value, cultureInfo);
			}
			catch (Exception)
			{
				throw new Exception(string.Format("Failed to convert '{0}' into numeric data type.", value));
			}
		}

		public override string GetHelpHTML()
		{
			return "";
		}

		public override string FormatValue(object value)
		{
			return value.ToString();
		}
	}
	/// <summary>
	/// Metadata that DataTypeStrategy reads back by reflection. Every concrete strategy needs
	/// exactly this attribute directly on its own class.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class DataTypeInfo : Attribute
	{
		private Guid guid;

		private string name = string.Empty;

		private bool patternRequested;

		private Type type;

		private bool helpRequired;

		public Guid Guid => guid;

		/// <summary>
		/// Looked up through the resource table on every read, so the displayed name follows the
		/// current resources rather than the stored key.
		/// </summary>
		public string Name => Resources.Resource.GetString(name);

		public bool PatternRequested => patternRequested;

		public Type Type => type;

		public bool HelpRequired => helpRequired;

		/// <summary>
		/// The GUID text is parsed here. A malformed string throws FormatException when the
		/// attribute is instantiated, which happens when GetCustomAttributes is called.
		/// </summary>
		public DataTypeInfo(string guid, string name, bool patternRequested, Type type, bool helpRequired)
		{
			this.guid = new Guid(guid);
			this.name = name;
			this.patternRequested = patternRequested;
			this.type = type;
			this.helpRequired = helpRequired;
		}
	}
	/// <summary>
	/// Base for all data types. Identity properties come from the subclass's DataTypeInfo
	/// attribute, and conversion and formatting are left to the subclass.
	/// </summary>
	public abstract class DataTypeStrategy : IComparable
	{
		public abstract bool Enable { get; }

		public Guid Guid
		{
			get
			{
				// Every identity property repeats this reflection lookup. It uses inherit=false
				// and index 0, so a subclass without its own DataTypeInfo throws
				// IndexOutOfRangeException here, even if a base class has the attribute.
				return ((DataTypeInfo)GetType().GetCustomAttributes(typeof(DataTypeInfo), false)[0]).Guid;
			}
		}

		public string Name
		{
			get
			{
				return ((DataTypeInfo)GetType().GetCustomAttributes(typeof(DataTypeInfo), false)[0]).Name;
			}
		}

		public bool PatternRequested
		{
			get
			{
				return ((DataTypeInfo)GetType().GetCustomAttributes(typeof(DataTypeInfo), false)[0]).PatternRequested;
			}
		}

		public Type Type
		{
			get
			{
				return ((DataTypeInfo)GetType().GetCustomAttributes(typeof(DataTypeInfo), false)[0]).Type;
			}
		}

		public bool HelpRequired
		{
			get
			{
				return ((DataTypeInfo)GetType().GetCustomAttributes(typeof(DataTypeInfo), false)[0]).HelpRequired;
			}
		}

		public abstract string GetDefaultPattern(System.Globalization.CultureInfo cultureInfo);

		public abstract object Convert(string value, string pattern, System.Globalization.CultureInfo cultureInfo);

		public abstract string FormatValue(object value);

		public abstract string GetHelpHTML();

		/// <summary>
		/// Orders strategies by their localized Name, using a culture-sensitive string comparison.
		/// Passing an object that is not a DataTypeStrategy throws InvalidCastException.
		/// </summary>
		int IComparable.CompareTo(object obj)
		{
			return Name.CompareTo(((DataTypeStrategy)obj).Name);
		}
	}
	/// <summary>
	/// Pass-through text type. Enable returns false for it, unlike the numeric type.
	/// </summary>
	[DataTypeInfo("C8D75B93-42C3-4561-97BC-FE93C17320AC", "S609", false, typeof(string), false)]
	public class DataTypeText : DataTypeStrategy
	{
		public override bool Enable => false;

		public override string GetDefaultPattern(System.Globalization.CultureInfo cultureInfo)
		{
			return "";
		}

		/// <summary>
		/// Returns the input unchanged, ignoring pattern and culture.
		/// </summary>
		public override object Convert(string value, string pattern, System.Globalization.CultureInfo cultureInfo)
		{
			return value;
		}

		public override string GetHelpHTML()
		{
			return "";
		}

		public override string FormatValue(object value)
		{
			return value.ToString();
		}
	}
}
namespace FIBUExport.Configuration.Export
{
	/// <summary>
	/// One selectable accounting program from the XML pool. ToString returns Name so lists can show
	/// it directly.
	/// </summary>
	public class AccountingProgram
	{
		[System.Xml.Serialization.XmlAttribute("Id")]
		public string Id { get; set; }

		[System.Xml.Serialization.XmlAttribute("Name")]
		public string Name { get; set; }

		[System.Xml.Serialization.XmlAttribute("ExportGroup")]
		public ExportGroup ExportGroup { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
	/// <summary>
	/// List of accounting programs, deserialized from repeated AccountingProgram elements.
	/// </summary>
	public class AccountingPool
	{
		[System.Xml.Serialization.XmlElement("AccountingProgram", Type = typeof(AccountingProgram))]
		public List<AccountingProgram> AccountingPrograms { get; set; }

		/// <summary>
		/// A null or empty id falls back to the entry whose Id is "all". The recursion ends after
		/// one step because "all" is non-empty. Returns null when no entry matches.
		/// </summary>
		public AccountingProgram GetAccountingProgram(string id = null)
		{
			if (string.IsNullOrEmpty(id))
			{
				return GetAccountingProgram("all");
			}
			return AccountingPrograms.FirstOrDefault((AccountingProgram x) => x.Id == id);
		}

		/// <summary>
		/// Delegates to the ExportHelper singleton, keyed by the program's ExportGroup.
		/// </summary>
		public ArrayList GetExportsByAccountingProgram(AccountingProgram accounting)
		{
			return FIBUExport.Transformation.Export.ExportHelper.Instance.getExportList(accounting.ExportGroup);
		}
	}
	/// <summary>
	/// The posting elements shared by a full booking rule and by each multi-single sub-rule.
	/// Element1 to Element5 are unserialized aliases of the same five fields, and only the named
	/// properties reach the XML.
	/// </summary>
	public class BookingRuleBasics
	{
		protected Guid id;

		protected FIBUExport.Configuration.AccountFolder.Account sourceAccount;

		protected string costCenter = string.Empty;

		protected string businessArea = string.Empty;

		protected string department = string.Empty;

		protected string documentType = string.Empty;

		/// <summary>
		/// Holds DetailRule objects. The ArrayList is untyped, so the type is enforced only by the
		/// add method's parameter and by the casts in CurrencyList and BookingRule.
		/// </summary>
		protected ArrayList detailRules;

		protected FIBUExport.Configuration.VATCodeFolder.VATCode vatCode;

		protected bool vatExclusive;

		[System.Xml.Serialization.XmlAttribute("Id")]
		public string Id
		{
			get
			{
				return id.ToString();
			}
			set
			{
				id = new Guid(value);
			}
		}

		/// <summary>
		/// XML stores only the account id. The setter resolves it against the configured account
		/// structure. A null or empty value leaves the current account untouched instead of
		/// clearing it.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("SourceAccountId")]
		public string SourceAccountId
		{
			get
			{
				if (sourceAccount != null)
				{
					return sourceAccount.Id;
				}
				return string.Empty;
			}
			set
			{
				if (value != null && value != string.Empty)
				{
					sourceAccount = FibuSyncConfiguration.Instance.AccountStructure.getAccount(value);
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public FIBUExport.Configuration.AccountFolder.Account SourceAccount
		{
			get
			{
				return sourceAccount;
			}
			set
			{
				sourceAccount = value;
			}
		}

		/// <summary>
		/// Index-based alias for SourceAccount, used where the five posting elements are handled by
		/// position, as in setRuleElements.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public FIBUExport.Configuration.AccountFolder.Account Element1
		{
			get
			{
				return sourceAccount;
			}
			set
			{
				sourceAccount = value;
			}
		}

		/// <summary>
		/// This setter and the other string setters trim their input. Passing null throws
		/// NullReferenceException instead of storing null.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("costCenter")]
		public string CostCenter
		{
			get
			{
				return costCenter;
			}
			set
			{
				costCenter = value.Trim();
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public string Element2
		{
			get
			{
				return costCenter;
			}
			set
			{
				costCenter = value.Trim();
			}
		}

		[System.Xml.Serialization.XmlAttribute("BusinessArea")]
		public string BusinessArea
		{
			get
			{
				return businessArea;
			}
			set
			{
				businessArea = value.Trim();
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public string Element3
		{
			get
			{
				return businessArea;
			}
			set
			{
				businessArea = value.Trim();
			}
		}

		[System.Xml.Serialization.XmlAttribute("Department")]
		public string Department
		{
			get
			{
				return department;
			}
			set
			{
				department = value.Trim();
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public string Element4
		{
			get
			{
				return department;
			}
			set
			{
				department = value.Trim();
			}
		}

		[System.Xml.Serialization.XmlAttribute("DocumentType")]
		public string DocumentType
		{
			get
			{
				return documentType;
			}
			set
			{
				documentType = value.Trim();
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public string Element5
		{
			get
			{
				return documentType;
			}
			set
			{
				documentType = value.Trim();
			}
		}

		/// <summary>
		/// In this base class, only an assigned VAT code makes VAT required. BookingRule also
		/// counts a VAT field id.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public virtual bool VATRequired
		{
			get
			{
				if (vatCode == null)
				{
					return false;
				}
				return true;
			}
		}

		[System.Xml.Serialization.XmlAttribute("VATCodeGuid")]
		public Guid VATCodeGuid
		{
			get
			{
				if (vatCode == null)
				{
					return Guid.Empty;
				}
				return vatCode.Guid;
			}
			// Every assigned GUID is looked up again in the VAT code structure, so the stored
			// object always comes from the current configuration. Guid.Empty from the getter is
			// what an unset code writes.
			set
			{
				vatCode = FibuSyncConfiguration.Instance.VATCodeStructure.GetByGuid(value);
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public FIBUExport.Configuration.VATCodeFolder.VATCode VATCode
		{
			get
			{
				return vatCode;
			}
			set
			{
				vatCode = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("VATExclusive")]
		public bool VATExclusive
		{
			get
			{
				return vatExclusive;
			}
			set
			{
				vatExclusive = value;
			}
		}

		/// <summary>
		/// The serializer picks the element name from each item's runtime type. Items of a
		/// DetailRule subtype not listed here cannot be written to this list.
		/// </summary>
		[System.Xml.Serialization.XmlElement("EFTDetailRule", Type = typeof(FIBUExport.Configuration.Export.EFT.EFTDetailRule))]
		[System.Xml.Serialization.XmlElement("SwiftDetailRule", Type = typeof(FIBUExport.Configuration.Export.Swift.SwiftDetailRule))]
		[System.Xml.Serialization.XmlElement("ESRDetailRule", Type = typeof(FIBUExport.Configuration.Export.ESR.ESRDetailRule))]
		[System.Xml.Serialization.XmlElement("CSVDetailRule", Type = typeof(FIBUExport.Configuration.Export.CSV.CSVDetailRule))]
		public virtual ArrayList DetailRules
		{
			get
			{
				return detailRules;
			}
			set
			{
				detailRules = value;
			}
		}

		/// <summary>
		/// The distinct currencies of the detail rules, in order of first appearance. For example,
		/// details in CHF, EUR, CHF give [CHF, EUR]. An item that is not a DetailRule makes ToArray
		/// throw InvalidCastException.
		/// </summary>
		public List<string> CurrencyList
		{
			get
			{
				var currencyGroups = from x in ((DetailRule[])DetailRules.ToArray(typeof(DetailRule))).AsEnumerable()
					group x by x.Currency;
				return currencyGroups.Select(c => c.Key).ToList();
			}
		}

		public BookingRuleBasics()
		{
			detailRules = new ArrayList();
			id = Guid.NewGuid();
		}

		/// <summary>
		/// Deep-copies the detail rules through their Clone, but shares the account and VAT code
		/// references. The copy gets a new Id, so it never collides with the source.
		/// </summary>
		public BookingRuleBasics(BookingRuleBasics ruleToCopy)
		{
			detailRules = new ArrayList();
			id = Guid.NewGuid();
			foreach (DetailRule detailRule in ruleToCopy.DetailRules)
			{
				DetailRules.Add(detailRule.Clone());
			}
			sourceAccount = ruleToCopy.sourceAccount;
			vatCode = ruleToCopy.vatCode;
			vatExclusive = ruleToCopy.vatExclusive;
			costCenter = ruleToCopy.costCenter;
			department = ruleToCopy.department;
			businessArea = ruleToCopy.businessArea;
			documentType = ruleToCopy.documentType;
		}

		public BookingRuleBasics Clone()
		{
			return GetCopy(this);
		}

		/// <summary>
		/// Builds the same copy as the copy constructor, but always as a plain BookingRuleBasics
		/// with a fresh Id, whatever the runtime type of ruleToCopy. Clone calls it with this.
		/// </summary>
		public BookingRuleBasics GetCopy(BookingRuleBasics ruleToCopy)
		{
			BookingRuleBasics bookingRuleBasics = new BookingRuleBasics();
			foreach (DetailRule detailRule in ruleToCopy.DetailRules)
			{
				bookingRuleBasics.DetailRules.Add(detailRule.Clone());
			}
			bookingRuleBasics.sourceAccount = ruleToCopy.sourceAccount;
			bookingRuleBasics.vatCode = ruleToCopy.vatCode;
			bookingRuleBasics.vatExclusive = ruleToCopy.vatExclusive;
			bookingRuleBasics.costCenter = ruleToCopy.costCenter;
			bookingRuleBasics.department = ruleToCopy.department;
			bookingRuleBasics.businessArea = ruleToCopy.businessArea;
			bookingRuleBasics.documentType = ruleToCopy.documentType;
			return bookingRuleBasics;
		}

		public void clearDetailRules()
		{
			detailRules.Clear();
		}

		/// <summary>
		/// Ignores null and any rule already present, with duplicates judged by Equals, so a rule
		/// object is added only once.
		/// </summary>
		public void addDetailRule(DetailRule rule)
		{
			if (!detailRules.Contains(rule) && rule != null)
			{
				detailRules.Add(rule);
			}
		}

		public void removeDetailRule(DetailRule rule)
		{
			detailRules.Remove(rule);
		}

		public string GetElementName(int index)
		{
			return FIBUExport.Common.Util.GetElementName(index);
		}
	}
	/// <summary>
	/// A complete booking rule. Depending on Posting, it posts either its own element values and
	/// DetailRules or a set of multi-single sub-rules. Its header data are voucher number, item
	/// label, debit/credit flag and accounting type.
	/// </summary>
	public abstract class BookingRule : BookingRuleBasics
	{
		protected bool inverseAmount;

		protected PostingType postingType;

		protected DCFlagType dcFlag;

		protected AccountingType accounting;

		protected FIBUExport.Configuration.VoucherNumberFolder.VoucherNumber voucherNumber;

		protected FIBUExport.Configuration.FolderFolder.Folder folder;

		protected FIBUExport.Configuration.ItemLabelFolder.ItemLabel itemLabel;

		protected bool ignore;

		protected ArrayList multiSingleRules;

		protected string description = string.Empty;

		protected string accountFieldId = string.Empty;

		protected string vatCodeFieldId = string.Empty;

		protected string voucherFieldId = string.Empty;

		[System.Xml.Serialization.XmlAttribute("ConsolidationLevel")]
		public ConsolidationLevel ConsolidationLevel { get; set; }


		[System.Xml.Serialization.XmlAttribute("Description")]
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("InverseAmount")]
		public bool InverseAmount
		{
			get
			{
				return inverseAmount;
			}
			set
			{
				inverseAmount = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("PostingType")]
		public PostingType Posting
		{
			get
			{
				return postingType;
			}
			set
			{
				// Leaving multi-single mode discards all sub-rules before the new type is stored.
				// Switching back later does not restore them.
				if (value != PostingType.MultiSingle)
				{
					clearMultiSingleRules();
				}
				postingType = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("VoucherNumberId")]
		public string VoucherNumberId
		{
			get
			{
				if (voucherNumber != null)
				{
					return voucherNumber.Id;
				}
				return string.Empty;
			}
			// The same id-to-object resolution as SourceAccountId, against the voucher number
			// pool. An empty value keeps the current voucher number.
			set
			{
				if (value != null && value != string.Empty)
				{
					voucherNumber = FibuSyncConfiguration.Instance.VoucherNumberPool.GetByGuid(value);
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public FIBUExport.Configuration.VoucherNumberFolder.VoucherNumber VoucherNumber
		{
			get
			{
				return voucherNumber;
			}
			set
			{
				voucherNumber = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("DCFlag")]
		public DCFlagType DCFlag
		{
			get
			{
				return dcFlag;
			}
			set
			{
				dcFlag = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("AccountingType")]
		public AccountingType Accounting
		{
			get
			{
				return accounting;
			}
			set
			{
				accounting = value;
			}
		}

		/// <summary>
		/// Each element holds a BookingRuleBasics sub-rule with its own posting elements and detail
		/// rules.
		/// </summary>
		[System.Xml.Serialization.XmlElement("MultiSingleRules", Type = typeof(BookingRuleBasics))]
		public virtual ArrayList MultiSingleRules
		{
			get
			{
				return multiSingleRules;
			}
			set
			{
				multiSingleRules = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("ItemLabelGuid")]
		public Guid ItemLabelGuid
		{
			get
			{
				if (itemLabel == null)
				{
					return Guid.Empty;
				}
				return itemLabel.Guid;
			}
			set
			{
				itemLabel = FibuSyncConfiguration.Instance.ItemLabelPool.GetItemLabelByGuid(value);
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public FIBUExport.Configuration.ItemLabelFolder.ItemLabel ItemLabel
		{
			get
			{
				return itemLabel;
			}
			set
			{
				itemLabel = value;
			}
		}

		/// <summary>
		/// True when an item label is assigned.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool ItemLabelRequired => itemLabel != null;

		/// <summary>
		/// Also true when a VAT code field id is set, or when that id is null, since null is not
		/// equal to string.Empty. A VAT code then counts as required even without a fixed VAT code.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public override bool VATRequired
		{
			get
			{
				if (vatCode == null && vatCodeFieldId == string.Empty)
				{
					return false;
				}
				return true;
			}
		}

		[System.Xml.Serialization.XmlAttribute("Ignore")]
		public bool Ignore
		{
			get
			{
				return ignore;
			}
			set
			{
				ignore = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("Invisible")]
		public bool Invisible { get; set; }

		[System.Xml.Serialization.XmlAttribute("Element1FieldId")]
		public string Element1FieldId
		{
			get
			{
				return accountFieldId;
			}
			set
			{
				accountFieldId = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("VATCodeFieldId")]
		public string VATCodeFieldId
		{
			get
			{
				return vatCodeFieldId;
			}
			set
			{
				vatCodeFieldId = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("VoucherNumberFieldId")]
		public string VoucherNumberFieldId
		{
			get
			{
				return voucherFieldId;
			}
			set
			{
				voucherFieldId = value;
			}
		}

		/// <summary>
		/// With any sub-rules present, this returns a new list that joins their detail rules in
		/// sub-rule order, and the rule's own detailRules are ignored. For example, sub-rules with
		/// 2 and 3 details give 5 items. It depends on the count, not on Posting.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public ArrayList RuleDetails
		{
			get
			{
				if (multiSingleRules.Count > 0)
				{
					ArrayList arrayList = new ArrayList();
					foreach (BookingRuleBasics multiSingleRule in multiSingleRules)
					{
						arrayList.AddRange(multiSingleRule.DetailRules);
					}
					return arrayList;
				}
				return detailRules;
			}
		}

		public BookingRule()
		{
			detailRules = new ArrayList();
			multiSingleRules = new ArrayList();
			id = Guid.NewGuid();
		}

		/// <summary>
		/// Extends the base copy with the header settings and deep-copies each sub-rule through
		/// Clone. Each sub-rule copy therefore also gets a new Id and cloned detail rules.
		/// </summary>
		public BookingRule(BookingRule ruleToCopy)
			: base(ruleToCopy)
		{
			ignore = ruleToCopy.ignore;
			postingType = ruleToCopy.postingType;
			dcFlag = ruleToCopy.dcFlag;
			description = ruleToCopy.description;
			inverseAmount = ruleToCopy.inverseAmount;
			voucherNumber = ruleToCopy.voucherNumber;
			itemLabel = ruleToCopy.itemLabel;
			accounting = ruleToCopy.accounting;
			multiSingleRules = new ArrayList();
			foreach (BookingRuleBasics multiSingleRule in ruleToCopy.MultiSingleRules)
			{
				multiSingleRules.Add(multiSingleRule.Clone());
			}
			ConsolidationLevel = ruleToCopy.ConsolidationLevel;
		}

		public void clearMultiSingleRules()
		{
			multiSingleRules.Clear();
		}

		/// <summary>
		/// Indices are applied one after another to the shrinking list, so each refers to positions
		/// after the earlier removals. For example, [1, 2] on items A B C D E removes B and then D.
		/// Posting is read on every step to choose the list.
		/// </summary>
		public void removeRuleDetails(int[] indexList)
		{
			foreach (int index in indexList)
			{
				if (Posting == PostingType.MultiSingle)
				{
					multiSingleRules.RemoveAt(index);
				}
				else
				{
					detailRules.RemoveAt(index);
				}
			}
		}

		/// <summary>
		/// Like addDetailRule: null and already-contained sub-rules are skipped.
		/// </summary>
		public void addMultiSingleRule(BookingRuleBasics rule)
		{
			if (!multiSingleRules.Contains(rule) && rule != null)
			{
				multiSingleRules.Add(rule);
			}
		}

		public void removeMultiSingleRule(BookingRuleBasics rule)
		{
			multiSingleRules.Remove(rule);
		}

		/// <summary>
		/// Loads sub-rule number multiSingleRuleIndex into this rule's own element fields and
		/// returns true. An index at or past the end returns false and changes nothing, so callers
		/// can step 0, 1, 2, … until false. A negative index throws.
		/// </summary>
		public bool setRuleElements(int multiSingleRuleIndex)
		{
			if (multiSingleRules.Count > multiSingleRuleIndex)
			{
				BookingRuleBasics bookingRuleBasics = (BookingRuleBasics)multiSingleRules[multiSingleRuleIndex];
				base.Element1 = bookingRuleBasics.Element1;
				base.Element2 = bookingRuleBasics.Element2;
				base.Element3 = bookingRuleBasics.Element3;
				base.Element4 = bookingRuleBasics.Element4;
				base.Element5 = bookingRuleBasics.Element5;
				base.VATCode = bookingRuleBasics.VATCode;
				base.VATExclusive = bookingRuleBasics.VATExclusive;
				// Assigns the sub-rule's list object itself, not a copy, so later changes through
				// this rule's DetailRules also change that sub-rule. The rule's previous own list
				// is replaced.
				base.DetailRules = bookingRuleBasics.DetailRules;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The default rule has no hierarchy, so these return an empty list and zero counts.
		/// Subclasses can override them.
		/// </summary>
		public virtual List<BookingRule> GetChildren()
		{
			return new List<BookingRule>();
		}

		public virtual int GetChildrenCount()
		{
			return 0;
		}

		public virtual int GetParentsCount()
		{
			return 0;
		}

		/// <summary>
		/// Uses the source account's currency when an account is set. Otherwise it uses the first
		/// detail rule's, so with no account and no detail rules the indexing throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public virtual string Currency
		{
			get
			{
				if (base.Element1 != null)
				{
					return base.Element1.Currency;
				}
				return (DetailRules[0] as DetailRule).Currency;
			}
		}

		/// <summary>
		/// Starts with Currency and appends each other currency from the detail rules with "/". For
		/// example, Currency CHF and details in EUR, CHF, USD give "CHF/EUR/USD".
		/// </summary>
		public virtual string FormattedCurrencies
		{
			get
			{
				string currencies = Currency;
				foreach (string current in CurrencyList)
				{
					if (current != Currency)
					{
						currencies = currencies + "/" + current;
					}
				}
				return currencies;
			}
		}

		/// <summary>
		/// Taken from the first detail rule only, so an empty DetailRules list throws.
		/// </summary>
		public string BookingText => (DetailRules[0] as DetailRule).BookingText;

		/// <summary>
		/// A missing source account is an error only when no account field id is configured. An
		/// account that is set but no longer found in the current account structure is reported
		/// separately. The messages list is only appended to.
		/// </summary>
		public virtual void checkIntegrity(ref List<FIBUExport.Common.MessageObject> messages)
		{
			if (sourceAccount == null)
			{
				if (accountFieldId == string.Empty)
				{
					messages.Add(new FIBUExport.Common.InfoMessage(Classification.ERROR, Resources.Resource.GetString("S668"), string.Format(Resources.Resource.GetString("S669"), Description)));
				}
			}
			else if (FibuSyncConfiguration.Instance.AccountStructure.getAccount(sourceAccount.Id) == null)
			{
				messages.Add(new FIBUExport.Common.InfoMessage(Classification.ERROR, Resources.Resource.GetString("S668"), string.Format(Resources.Resource.GetString("S670"), Description)));
			}
			// Each detail rule validates itself and receives this rule so its messages can name
			// the rule's Description.
			foreach (DetailRule detailRule in detailRules)
			{
				detailRule.checkIntegrity(this, messages);
			}
		}

		/// <summary>
		/// Plain ordering by description. The class does not implement IComparable, so sorting must
		/// pass this method explicitly.
		/// </summary>
		public int CompareTo(BookingRule bookingRule)
		{
			return description.CompareTo(bookingRule.description);
		}

		public override string ToString()
		{
			return Description;
		}
	}
	/// <summary>
	/// One destination line of a booking rule: target account, elements 2 to 5, currency, booking
	/// text and VAT. Subclasses supply Clone and register under DetailRules' XmlElement names.
	/// </summary>
	public abstract class DetailRule : ICloneable
	{
		/// <summary>
		/// Fallback currency, used only while no destination account is set.
		/// </summary>
		protected string currency = "CHF";

		protected string costCenter = string.Empty;

		protected string element3 = string.Empty;

		protected string department = string.Empty;

		protected string element5 = string.Empty;

		[System.Xml.Serialization.XmlIgnore]
		protected string bookingText = string.Empty;

		protected FIBUExport.Configuration.AccountFolder.Account destinationAccount;

		protected FIBUExport.Configuration.VATCodeFolder.VATCode vatCode;

		protected bool vatExclusive;

		protected string accountFieldId = string.Empty;

		protected string vatCodeFieldId = string.Empty;

		/// <summary>
		/// Resolves the id against the account structure. An empty string keeps the current
		/// account.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("DestinationAccountId")]
		public string DestinationAccountId
		{
			get
			{
				if (destinationAccount != null)
				{
					return destinationAccount.Id;
				}
				return string.Empty;
			}
			set
			{
				if (value != string.Empty)
				{
					destinationAccount = FibuSyncConfiguration.Instance.AccountStructure.getAccount(value);
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public FIBUExport.Configuration.AccountFolder.Account DestinationAccount
		{
			get
			{
				return destinationAccount;
			}
			set
			{
				destinationAccount = value;
			}
		}

		/// <summary>
		/// Element1, Element2 and Element4 alias destinationAccount, costCenter and department.
		/// Element3 and Element5 have their own fields and XML names.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public FIBUExport.Configuration.AccountFolder.Account Element1
		{
			get
			{
				return destinationAccount;
			}
			set
			{
				destinationAccount = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("costCenter")]
		public string CostCenter
		{
			get
			{
				return costCenter;
			}
			set
			{
				costCenter = value.Trim();
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public string Element2
		{
			get
			{
				return costCenter;
			}
			set
			{
				costCenter = value.Trim();
			}
		}

		[System.Xml.Serialization.XmlAttribute("Element3")]
		public string Element3
		{
			get
			{
				return element3;
			}
			set
			{
				element3 = value.Trim();
			}
		}

		[System.Xml.Serialization.XmlAttribute("Department")]
		public string Department
		{
			get
			{
				return department;
			}
			set
			{
				department = value.Trim();
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public string Element4
		{
			get
			{
				return department;
			}
			set
			{
				department = value.Trim();
			}
		}

		[System.Xml.Serialization.XmlAttribute("Element5")]
		public string Element5
		{
			get
			{
				return element5;
			}
			set
			{
				element5 = value.Trim();
			}
		}

		/// <summary>
		/// The account's currency takes precedence. The setter only changes the fallback, so
		/// setting Currency has no visible effect while an account is assigned.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Currency")]
		public string Currency
		{
			get
			{
				if (destinationAccount != null)
				{
					return destinationAccount.Currency;
				}
				return currency;
			}
			set
			{
				currency = value;
			}
		}

		/// <summary>
		/// Every assigned value is passed through Util.GetSizedBookingText before it is stored.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("BookingText")]
		public string BookingText
		{
			get
			{
				return bookingText;
			}
			set
			{
				bookingText = FIBUExport.Common.Util.GetSizedBookingText(value);
			}
		}

		/// <summary>
		/// A VAT code counts as required when either a fixed code or a VAT field id is set, as in
		/// BookingRule.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool VATRequired
		{
			get
			{
				if (vatCode == null && vatCodeFieldId == string.Empty)
				{
					return false;
				}
				return true;
			}
		}

		[System.Xml.Serialization.XmlAttribute("VATCodeGuid")]
		public Guid VATCodeGuid
		{
			get
			{
				if (vatCode == null)
				{
					return Guid.Empty;
				}
				return vatCode.Guid;
			}
			set
			{
				vatCode = FibuSyncConfiguration.Instance.VATCodeStructure.GetByGuid(value);
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public FIBUExport.Configuration.VATCodeFolder.VATCode VATCode
		{
			get
			{
				return vatCode;
			}
			set
			{
				vatCode = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("VATExclusive")]
		public bool VATExclusive
		{
			get
			{
				return vatExclusive;
			}
			set
			{
				vatExclusive = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("Element1FieldId")]
		public string Element1FieldId
		{
			get
			{
				return accountFieldId;
			}
			set
			{
				accountFieldId = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute("VATCodeFieldId")]
		public string VATCodeFieldId
		{
			get
			{
				return vatCodeFieldId;
			}
			set
			{
				vatCodeFieldId = value;
			}
		}

		public abstract object Clone();

		public DetailRule()
		{
		}

		/// <summary>
		/// Goes through the BookingText setter, so the default text is processed the same way as
		/// any later assignment.
		/// </summary>
		public DetailRule(string defaultBookingText)
		{
			BookingText = defaultBookingText;
		}

		/// <summary>
		/// Mirrors BookingRule.checkIntegrity for the destination account. Without an account and
		/// without an account field id it reports one error. With an account missing from the
		/// current structure it reports another.
		/// </summary>
		public virtual void checkIntegrity(BookingRule bookingRule, List<FIBUExport.Common.MessageObject> infoMessages)
		{
			if (destinationAccount == null)
			{
				if (accountFieldId == string.Empty)
				{
					infoMessages.Add(new FIBUExport.Common.InfoMessage(Classification.ERROR, Resources.Resource.GetString("S674"), string.Format(Resources.Resource.GetString("S675"), bookingRule.Description)));
				}
			}
			else if (FibuSyncConfiguration.Instance.AccountStructure.getAccount(destinationAccount.Id) == null)
			{
				infoMessages.Add(new FIBUExport.Common.InfoMessage(Classification.ERROR, Resources.Resource.GetString("S674"), string.Format(Resources.Resource.GetString("S676"), bookingRule.Description)));
			}
		}
	}
	/// <summary>
	/// Settings for the Mufel Excel output: on/off switch, three file paths, header cell range and
	/// row count.
	/// </summary>
	public class MufelExportSettings
	{
		/// <summary>
		/// The header cell range as column letters plus row numbers. The default covers columns a
		/// to ar in row 12.
		/// </summary>
		public class MufelExcelCoordinates
		{
			private string startColumn = "a";

			private int startRow = 12;

			private string endColumn = "ar";

			private int endRow = 12;

			[System.Xml.Serialization.XmlElement("StartColumn")]
			public string StartColumn
			{
				get
				{
					return startColumn;
				}
				set
				{
					startColumn = value;
				}
			}

			[System.Xml.Serialization.XmlElement("StartRow")]
			public int StartRow
			{
				get
				{
					return startRow;
				}
				set
				{
					startRow = value;
				}
			}

			[System.Xml.Serialization.XmlElement("EndColumn")]
			public string EndColumn
			{
				get
				{
					return endColumn;
				}
				set
				{
					endColumn = value;
				}
			}

			[System.Xml.Serialization.XmlElement("EndRow")]
			public int EndRow
			{
				get
				{
					return endRow;
				}
				set
				{
					endRow = value;
				}
			}

			/// <summary>
			/// Sets all four bounds at once, without checking that start comes before end.
			/// </summary>
			public void setCoordinates(string startColumn, int startRow, string endColumn, int endRow)
			{
				this.startColumn = startColumn;
				this.startRow = startRow;
				this.endColumn = endColumn;
				this.endRow = endRow;
			}
		}

		private bool mufelActive;

		private string pathMufelFileTaxGenerated = "";

		private string pathMufelFileTaxManuel = "";

		private string pathMufelFileNoTax = "";

		private MufelExcelCoordinates coordinatesHeader;

		/// <summary>
		/// Defaults to 20000 when the XML gives no value.
		/// </summary>
		private int numberOfRows = 20000;

		[System.Xml.Serialization.XmlElement("MufelActive")]
		public bool MufelActive
		{
			get
			{
				return mufelActive;
			}
			set
			{
				mufelActive = value;
			}
		}

		/// <summary>
		/// The XML element name stays "PathMufelFile" although the property is named differently.
		/// Renaming it would stop existing configuration files from loading this path.
		/// </summary>
		[System.Xml.Serialization.XmlElement("PathMufelFile")]
		public string PathMufelFileTaxGenerated
		{
			get
			{
				return pathMufelFileTaxGenerated;
			}
			set
			{
				pathMufelFileTaxGenerated = value;
			}
		}

		[System.Xml.Serialization.XmlElement("PathMufelFileTaxManuel")]
		public string PathMufelFileTaxManuel
		{
			get
			{
				return pathMufelFileTaxManuel;
			}
			set
			{
				pathMufelFileTaxManuel = value;
			}
		}

		[System.Xml.Serialization.XmlElement("PathMufelFileNoTax")]
		public string PathMufelFileNoTax
		{
			get
			{
				return pathMufelFileNoTax;
			}
			set
			{
				pathMufelFileNoTax = value;
			}
		}

		[System.Xml.Serialization.XmlElement("CoordinatesHeader")]
		public MufelExcelCoordinates CoordinatesHeader
		{
			get
			{
				return coordinatesHeader;
			}
			set
			{
				coordinatesHeader = value;
			}
		}

		[System.Xml.Serialization.XmlElement("NumberOfRows")]
		public int NumberOfRows
		{
			get
			{
				return numberOfRows;
			}
			set
			{
				numberOfRows = value;
			}
		}

		/// <summary>
		/// Creates default coordinates so CoordinatesHeader is not null when the XML lacks that
		/// element.
		/// </summary>
		public MufelExportSettings()
		{
			coordinatesHeader = new MufelExcelCoordinates();
		}
	}
}
