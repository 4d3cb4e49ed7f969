/*
 * Holds the fields of a cfgdatareq XML item, in which the ConfDataObj text picks which identifiers
 * are needed. AcqID, AID and RID each pair Mandatory with a nested rule class. Each rule
 * upper-cases the instance's ConfigDataObject and compares it with the text of certain
 * ConfigDataObject members, so that field must be set before the rules can give a useful answer.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG
{
	[Ep2XmlItem(Name = "cfgdatareq")]
	public class ConfigDataRequest : Ep2Container
	{
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
		public short MessageNumber { get; set; }

		/// <summary>
		/// The property is nullable so it can be left out. RangeAttribute treats null as valid, so
		/// only a supplied value is held to 0 to 99999999999.
		/// </summary>
		[Range(0, 99999999999.0)]
		[Ep2ConditionCode(typeof(WhenAcqCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AcqID")]
		public long? AcquirerId { get; set; }

		[MaxLength(16)]
		[Ep2ConditionCode(typeof(WhenAidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AID")]
		public byte[] AID { get; set; }

		/// <summary>
		/// The value may contain letters only and be at most eight long. The rule classes below
		/// upper-case it, so lower-case input is compared in upper case.
		/// </summary>
		[StringLength(8)]
		[RegularExpression(@"^[A-Za-z]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "ConfDataObj")]
		public string ConfigDataObject { get; set; }

		[MaxLength(5)]
		[Ep2ConditionCode(typeof(WhenRidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "RID")]
		public byte[] RID { get; set; }

		[Range(0, 99999999999.0)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "SCID")]
		public string SCId { get; set; }
		
		[RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }

		public class WhenAcqCnfData : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Treats a missing ConfigDataObject as empty, so the rule does not apply.
			/// </summary>
			public bool DoesApply(Ep2Container instance) {
				// A container of any other type never triggers this rule.
				if(!(instance is ConfigDataRequest)) return false;

				string configDataObject = (((ConfigDataRequest)instance).ConfigDataObject ?? "").ToUpper();
				// String.Equals is case-sensitive here, so upper-casing the input makes the match
				// case-insensitive only if the member text is upper-case too. For example, an
				// input of "aisd" matches when AISD.ToString() gives "AISD".
				return configDataObject.Equals(Unversioned.DataElements.ConfigDataObject.ACD.ToString()) || configDataObject.Equals(Unversioned.DataElements.ConfigDataObject.AISD.ToString());
			}
		}
		public class WhenAidCnfData : Ep2ConditionCodeAttribute.IWhen
		{
			public bool DoesApply(Ep2Container instance) {
				if(!(instance is ConfigDataRequest)) return false;

				string configDataObject = (((ConfigDataRequest)instance).ConfigDataObject ?? "").ToUpper();
				// The rule applies for TACD, TCACD or CPTD, with the same null and case handling
				// as WhenAcqCnfData.
				return configDataObject.Equals(Unversioned.DataElements.ConfigDataObject.TACD.ToString()) ||
				       configDataObject.Equals(Unversioned.DataElements.ConfigDataObject.TCACD.ToString()) ||
				       configDataObject.Equals(Unversioned.DataElements.ConfigDataObject.CPTD.ToString());
			}
		}
		public class WhenRidCnfData : Ep2ConditionCodeAttribute.IWhen
		{
			public bool DoesApply(Ep2Container instance) {
				if(!(instance is ConfigDataRequest)) return false;

				string configDataObject = (((ConfigDataRequest)instance).ConfigDataObject ?? "").ToUpper();
				// Only CAD makes this rule apply; any other value, including null, returns false.
				return configDataObject.Equals(Unversioned.DataElements.ConfigDataObject.CAD.ToString());
			}
		}
	}
}
