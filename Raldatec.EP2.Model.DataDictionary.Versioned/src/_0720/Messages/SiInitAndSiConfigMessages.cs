/*
 * Declares the EP2 data classes for session start and end and for the configuration download
 * exchange, with no behaviour of their own beyond four condition checks. Each message class wraps
 * exactly one mandatory container. Each container's members carry attributes that give the XML
 * name, whether the member is mandatory or optional, and the allowed values as DataAnnotations
 * range, length and pattern rules. SessionEnd is the only container in this file with no message
 * class wrapping it. In ConfigDataRequest, four nested IWhen classes read ConfigDataObject. Their
 * DoesApply results decide when AcquirerId, AID, ContactlessKernelId and RID count as mandatory.
 */
using Xml = System.Xml;
using System;
using System.ComponentModel.DataAnnotations;

using Ep2Common = Raldatec.EP2.Model.DataDictionary;

//lint:file-types:decl=class
//lint:file-description:Beschreibung der verschiedenen EP2-Nachrichten-XML-Container mit allen ihren Elementen
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages
{
		namespace SIINIT
		{


			/// <summary>
			/// Session End
			/// </summary>
			[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "sessend")]
			public class SessionEnd : Ep2Common.Versioned.Common.Ep2Container
			{
				/// <summary>
				/// Message Number
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Optional, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0, 9999)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "msgnum", NodeType = Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
				public short MessageNumber
				{
					// MessageNumber is written as the "msgnum" XML attribute with an empty
					// namespace rather than as a child element. Range(0, 9999) allows at most four
					// digits, so 9999 passes while 10000 fails, even though a short can hold up to
					// 32767. An unset short stays 0, which lies inside the range.
					get;
					set;
				}

				/// <summary>
				/// Acquirer ID (Data Element) 15.23
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0d, 9.9999999999e+10)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "AcqID")]
				public long AcquirerId
				{
					// AcquirerId is a long because the upper bound 9.9999999999e+10 equals
					// 99,999,999,999, an eleven-digit value that overflows int (maximum
					// 2,147,483,647). The bound is given as a double, and longs of this size
					// convert to double exactly.
					get;
					set;
				}

				/// <summary>
				/// Terminal ID (Data Element) 15.26
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrmID")]
				public string TerminalId
				{
					// The pattern requires exactly eight characters: four uppercase letters or
					// digits followed by four digits. So "AB1C0042" passes, while "ab1c0042" and
					// "AB1C004" fail. RegularExpressionAttribute treats null or empty as valid, so
					// presence rests on the Mandatory condition code, not on the pattern.
					get;
					set;
				}

				/// <summary>
				/// Transaction Sequence Counter (Data Element) 15.29
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Optional, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0, 99999999)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrxSeqCnt")]
				public int TransactionSequenceCounter
				{
					// Range(0, 99999999) caps the counter at eight digits, which fits in an int.
					// It is optional, like MessageNumber, and an unset counter reads as 0, which
					// passes the range.
					get;
					set;
				}
			}


			/// <summary>
			/// Session Start (request to acquirer from concentrator)
			/// </summary>
			[Ep2Common.Versioned.Common.Attributes.Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2Common.Versioned.Common.Enums.Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
			public class SessionStartMessage : Message
			{

    		/// <summary>
				/// Session Start (Nachrichteninhalt)
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [Ep2Common.Versioned.Common.Attributes.ValidateEp2Container]
				public SessionStart SessionStart { get; set; }

			}


			/// <summary>
			/// Session Start (Container)
			/// </summary>
			[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "sessstart")]
			public class SessionStart : Ep2Common.Versioned.Common.Ep2Container
			{
				/// <summary>
				/// Message Number
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Optional, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0, 9999)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "msgnum", NodeType = Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
				public short MessageNumber
				{
					// Same msgnum rules as in SessionEnd. Here the attribute sits on the
					// "sessstart" element.
					get;
					set;
				}

				/// <summary>
				/// Acquirer ID (Data Element) 15.23
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0d, 9.9999999999e+10)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "AcqID")]
				public long AcquirerId
				{
					// Mandatory acquirer identifier from 0 to 99,999,999,999, held in a long for
					// the same overflow reason as in SessionEnd.
					get;
					set;
				}

				/// <summary>
				/// Configuration Download Mode (Data Element) 9.11
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0, 1)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "ConfDlMode")]
				public short ConfigDownloadMode
				{
					// Range(0, 1) makes the download mode a two-valued flag held in a short: 0 and
					// 1 pass, while 2 or -1 fail. Because an unset short is 0, a value that was
					// never assigned still passes the range check.
					get;
					set;
				}

				/// <summary>
				/// Terminal ID (Data Element) 15.26
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrmID")]
				public string TerminalId
				{
					// Worked case: "1234ABCD" fails because the last four characters must be
					// digits, while "12340042" passes because the first four may also be digits.
					get;
					set;
				}
			}
		}
}
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages
{

		namespace SICONFIG
		{


			/// <summary>
			/// Activate Configuration Data Ack (response to concentrator from acquirer)
			/// </summary>
			[Ep2Common.Versioned.Common.Attributes.Ep2RequestMessage(EncodingInformation = Ep2Common.Versioned.Common.Enums.Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
			public class ActivateConfigDataAckMessage : Message
			{

    		/// <summary>
				/// Activate Configuration Data Ack (Nachrichteninhalt)
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [Ep2Common.Versioned.Common.Attributes.ValidateEp2Container]
				public ActivateConfigDataAck ActivateConfigDataAck { get; set; }

			}


			/// <summary>
			/// Activate Configuration Data Ack (Container)
			/// </summary>
			[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "actcfgdataack")]
			public class ActivateConfigDataAck : Ep2Common.Versioned.Common.Ep2Container
			{
				/// <summary>
				/// Message Number
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Optional, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0, 9999)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "msgnum", NodeType = Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
				public short MessageNumber
				{
					// ActivateConfigDataAck, ActivateConfigDataNotification and ConfigDataAck
					// declare the same three members with the same rules. Only their XML element
					// names differ: "actcfgdataack", "actcfgdatantf" and "cfgdataack".
					get;
					set;
				}

				/// <summary>
				/// Service Code (Data Element) 15.6
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0d, 9.9999999999e+10)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "SCID")]
				public long SCId
				{
					// The service code uses the same eleven-digit bound as AcquirerId. For
					// example, 12345678901 passes and 100000000000 (twelve digits) fails.
					get;
					set;
				}

				/// <summary>
				/// Terminal ID (Data Element) 15.26
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrmID")]
				public string TerminalId
				{
					// Mandatory terminal identifier, checked by the same eight-character pattern
					// as in the SIINIT containers.
					get;
					set;
				}
			}


			/// <summary>
			/// Activate Configuration Data Notification (request to acquirer from concentrator)
			/// </summary>
			[Ep2Common.Versioned.Common.Attributes.Ep2ResponseMessage]
			public class ActivateConfigDataNotificationMessage : Message
			{

    		/// <summary>
				/// Activate Configuration Data Notification (Nachrichteninhalt)
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [Ep2Common.Versioned.Common.Attributes.ValidateEp2Container]
				public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }

			}


			/// <summary>
			/// Activate Configuration Data Notification (Container)
			/// </summary>
			[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "actcfgdatantf")]
			public class ActivateConfigDataNotification : Ep2Common.Versioned.Common.Ep2Container
			{
				/// <summary>
				/// Message Number
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Optional, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0, 9999)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "msgnum", NodeType = Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
				public short MessageNumber
				{
					// Optional msgnum attribute on the "actcfgdatantf" element, limited to 0 to
					// 9999.
					get;
					set;
				}

				/// <summary>
				/// Service Code (Data Element) 15.6
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0d, 9.9999999999e+10)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "SCID")]
				public long SCId
				{
					// SCId is mandatory, but a long defaults to 0, which is in range, so an
					// unassigned SCId still passes the range check.
					get;
					set;
				}

				/// <summary>
				/// Terminal ID (Data Element) 15.26
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrmID")]
				public string TerminalId
				{
					// Same terminal identifier pattern: four uppercase letters or digits, then
					// four digits.
					get;
					set;
				}
			}


			/// <summary>
			/// Configuration Data Ack (response to acquirer from concentrator)
			/// </summary>
			[Ep2Common.Versioned.Common.Attributes.Ep2RequestMessage(EncodingInformation = Ep2Common.Versioned.Common.Enums.Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
			public class ConfigDataAckMessage : Message
			{

    		/// <summary>
				/// Configuration Data Ack (Nachrichteninhalt)
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [Ep2Common.Versioned.Common.Attributes.ValidateEp2Container]
				public ConfigDataAck ConfigDataAck { get; set; }

			}


			/// <summary>
			/// Configuration Data Ack (Container)
			/// </summary>
			[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "cfgdataack")]
			public class ConfigDataAck : Ep2Common.Versioned.Common.Ep2Container
			{
				/// <summary>
				/// Message Number
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Optional, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0, 9999)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "msgnum", NodeType = Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
				public short MessageNumber
				{
					// Optional msgnum on "cfgdataack", with the same four-digit limit.
					get;
					set;
				}

				/// <summary>
				/// Service Code (Data Element) 15.6
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0d, 9.9999999999e+10)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "SCID")]
				public long SCId
				{
					// Mandatory service code, 0 to 99,999,999,999.
					get;
					set;
				}

				/// <summary>
				/// Terminal ID (Data Element) 15.26
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrmID")]
				public string TerminalId
				{
					// Mandatory terminal identifier with the shared eight-character pattern.
					get;
					set;
				}
			}


			/// <summary>
			/// Configuration Data Notification (request to acquirer from concentrator)
			/// </summary>
			[Ep2Common.Versioned.Common.Attributes.Ep2ResponseMessage]
			public class ConfigDataNotificationMessage : Message
			{

    		/// <summary>
				/// Configuration Data Notification (Nachrichteninhalt)
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [Ep2Common.Versioned.Common.Attributes.ValidateEp2Container]
				public ConfigDataNotification ConfigDataNotification { get; set; }

			}


			/// <summary>
			/// Configuration Data Notification (Container)
			/// </summary>
			[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "cfgdatantf")]
			public class ConfigDataNotification : Ep2Common.Versioned.Common.Ep2Container
			{
				/// <summary>
				/// Message Number
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Optional, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0, 9999)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "msgnum", NodeType = Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
				public short MessageNumber
				{
					// Unlike the ack containers, ConfigDataNotification also nests two optional
					// sub-containers around its service code.
					get;
					set;
				}

				/// <summary>
				/// Acquirer Init Server Data (Container)
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Optional, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [Ep2Common.Versioned.Common.Attributes.ValidateEp2Container]
				public Container.AcquirerInitServerData AcquirerInitServerData { get; set; }

				/// <summary>
				/// Service Code (Data Element) 15.6
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0d, 9.9999999999e+10)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "SCID")]
				public long SCId
				{
					// AcquirerInitServerData above and TerminalConfigData below are both optional
					// and marked ValidateEp2Container, while SCId itself is mandatory. A
					// notification may therefore carry neither payload, one of them, or both.
					get;
					set;
				}

				/// <summary>
				/// Terminal Configuration Data (Container)
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Optional, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [Ep2Common.Versioned.Common.Attributes.ValidateEp2Container]
				public Container.TerminalConfigData TerminalConfigData { get; set; }

				/// <summary>
				/// Terminal ID (Data Element) 15.26
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrmID")]
				public string TerminalId
				{
					// Mandatory terminal identifier, matched against the same pattern as every
					// other TerminalId here.
					get;
					set;
				}
			}


			/// <summary>
			/// Configuration Data Request (request to acquirer from concentrator)
			/// </summary>
			[Ep2Common.Versioned.Common.Attributes.Ep2ResponseMessage]
			public class ConfigDataRequestMessage : Message
			{

    		/// <summary>
				/// Configuration Data Request (Nachrichteninhalt)
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [Ep2Common.Versioned.Common.Attributes.ValidateEp2Container]
				public ConfigDataRequest ConfigDataRequest { get; set; }

			}


			/// <summary>
			/// Configuration Data Request (Container)
			/// </summary>
			[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "cfgdatareq")]
			public class ConfigDataRequest : Ep2Common.Versioned.Common.Ep2Container
			{
				/// <summary>
				/// Message Number
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Optional, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0, 9999)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "msgnum", NodeType = Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
				public short MessageNumber
				{
					// Optional msgnum on "cfgdatareq"; unconditional like the other msgnum
					// members.
					get;
					set;
				}

				/// <summary>
				/// Acquirer ID (Data Element) 15.23
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(typeof(WhenAcqCnfData), Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any)] [System.ComponentModel.DataAnnotations.Range(0d, 9.9999999999e+10)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "AcqID")]
				public long AcquirerId
				{
					// AcquirerId is tied to WhenAcqCnfData, whose DoesApply returns true only when
					// ConfigDataObject is ACD or AISD after upper-casing. Unlike the unconditional
					// members, this attribute takes no Deviations argument.
					get;
					set;
				}

				/// <summary>
				/// Application ID (Data Element) 15.5
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(typeof(WhenAidCnfData), Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any)] [System.ComponentModel.DataAnnotations.MaxLength(16)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "AID")]
				public byte[] AID
				{
					// AID is a byte array of at most 16 bytes (MaxLength(16)), tied to
					// WhenAidCnfData, which holds for TACD, TCACD and CPTD. A null array passes
					// MaxLength, so presence depends on the condition code alone.
					get;
					set;
				}

				/// <summary>
				/// Configuration Data Object (Data Element) 15.12
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.StringLength(8)] [System.ComponentModel.DataAnnotations.RegularExpression(@"^[A-Za-z]*$")]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "ConfDataObj")]
				public string ConfigDataObject
				{
					// ConfigDataObject is unconditionally mandatory and holds only letters, at
					// most eight of them. All four When rules below read it, so changing its
					// accepted values changes which of AcquirerId, AID, ContactlessKernelId and
					// RID are required. For example, "TCACD" makes both AID and
					// ContactlessKernelId mandatory. The pattern uses * and StringLength has no
					// minimum, so an empty string passes both checks.
					get;
					set;
				}

				/// <summary>
				/// Contactless Kernel ID (Data Element) 15.30
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(typeof(WhenTcacd), Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any)] [System.ComponentModel.DataAnnotations.MaxLength(3)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "CtlessKnlID")]
				public byte[] ContactlessKernelId
				{
					// ContactlessKernelId is at most three bytes and is tied to WhenTcacd, so it
					// is required only for TCACD requests.
					get;
					set;
				}

				/// <summary>
				/// Registered Application ID (Data Element) 15.25
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(typeof(WhenRidCnfData), Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any)] [System.ComponentModel.DataAnnotations.MaxLength(5)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "RID")]
				public string RID
				{
					// RID is a string of at most five characters, not a byte array like AID, and
					// has no character pattern. It is tied to WhenRidCnfData, which holds only for
					// CAD.
					get;
					set;
				}

				/// <summary>
				/// Service Code (Data Element) 15.6
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.Range(0d, 9.9999999999e+10)]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "SCID")]
				public long SCId
				{
					// Mandatory service code, independent of ConfigDataObject.
					get;
					set;
				}

				/// <summary>
				/// Terminal ID (Data Element) 15.26
				/// </summary>
				[Ep2Common.Versioned.Common.Attributes.Ep2ConditionCode(Ep2Common.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Ep2Common.Versioned.Common.Enums.Direction.Any, Model.Common.Deviations.None)] [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
				[Ep2Common.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrmID")]
				public string TerminalId
				{
					// Mandatory terminal identifier, independent of ConfigDataObject.
					get;
					set;
				}

				/// <summary>
				/// Wann Acquirer Configuration Data.
				/// </summary>
				public class WhenAcqCnfData : Ep2Common.Versioned.Common.Attributes.Ep2ConditionCodeAttribute.IWhen
				{
					/// <summary>
					/// Receives the container under check. Any container other than a
					/// ConfigDataRequest yields false, so the rule stays inactive if attached to
					/// another container type.
					/// </summary>
					public bool DoesApply(Ep2Common.Versioned.Common.Ep2Container instance)
					{
						// The type test guards the cast below; without it, a different container
						// type would throw InvalidCastException.
						if (instance is ConfigDataRequest)
						{
							// ConfigDataObject is upper-cased before comparing, so a request
							// carrying "acd" or "Aisd" still makes AcquirerId mandatory; the
							// StringLength and letters-only regex on ConfigDataObject allow mixed
							// case, which is why the upper-casing is needed. A null
							// ConfigDataObject reads as empty and returns false, leaving it to
							// its own Mandatory condition.
							string configDataObjectInput = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();
							// string.Equals is ordinal, so only exact text matches after ToUpper.
							// Trace: "aisd" becomes "AISD", matches the second comparison, and
							// returns true; "TACD" matches neither and returns false.
							return configDataObjectInput.Equals(Ep2Common.Unversioned.DataElements.ConfigDataObject.ACD.ToString()) || configDataObjectInput.Equals(Ep2Common.Unversioned.DataElements.ConfigDataObject.AISD.ToString());

						}

						// Reached only for containers that are not a ConfigDataRequest.
						return false;
					}

				}

		    /// <summary>
		    /// Wann Application Identifier Configuration Data.
		    /// </summary>
		    public class WhenAidCnfData : Ep2Common.Versioned.Common.Attributes.Ep2ConditionCodeAttribute.IWhen
		    {
		        /// <summary>
		        /// Makes AID mandatory for three configuration objects: TACD, TCACD and CPTD.
		        /// </summary>
		        public bool DoesApply(Ep2Common.Versioned.Common.Ep2Container instance)
		        {
		            // Guards the cast so that a container of another type returns false instead of
		            // throwing.
		            if (instance is ConfigDataRequest)
		            {
		                // Same case-folding as the acquirer rule: "tcacd" and "TCACD" both make
		                // AID mandatory. A null ConfigDataObject reads as empty and returns
		                // false.
		                string configDataObjectInput = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();
		                // Trace: "cptd" upper-cases to "CPTD" and matches the third test. "TCACD"
		                // matches the second, so for a TCACD request both this rule and WhenTcacd
		                // hold, and AID and ContactlessKernelId are both required. "ACD" matches
		                // none and returns false.
		                return configDataObjectInput.Equals(Ep2Common.Unversioned.DataElements.ConfigDataObject.TACD.ToString()) || configDataObjectInput.Equals(Ep2Common.Unversioned.DataElements.ConfigDataObject.TCACD.ToString()) || configDataObjectInput.Equals(Ep2Common.Unversioned.DataElements.ConfigDataObject.CPTD.ToString());
		            }

		            // Fallback for containers other than ConfigDataRequest.
		            return false;
		        }

		    }

		    /// <summary>
		    /// Narrows to the single object TCACD, one of the three cases of WhenAidCnfData, and
		    /// governs ContactlessKernelId only.
		    /// </summary>
		    public class WhenTcacd : Ep2Common.Versioned.Common.Attributes.Ep2ConditionCodeAttribute.IWhen
		    {
		        public bool DoesApply(Ep2Common.Versioned.Common.Ep2Container instance)
		        {
		            // A null ConfigDataObject reads as empty; a non-ConfigDataRequest container
		            // falls through and returns false.
		            if (instance is ConfigDataRequest)
		                return (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper().Equals(Ep2Common.Unversioned.DataElements.ConfigDataObject.TCACD.ToString());
		            return false;
		        }

		    }

		    /// <summary>
		    /// The only rule keyed on CAD; it decides when RID is mandatory.
		    /// </summary>
		    public class WhenRidCnfData : Ep2Common.Versioned.Common.Attributes.Ep2ConditionCodeAttribute.IWhen
		    {
		        public bool DoesApply(Ep2Common.Versioned.Common.Ep2Container instance)
		        {
		            // Upper-casing before the ordinal Equals lets "cad" and "Cad" match. The
		            // null-coalescing keeps a missing ConfigDataObject from throwing on ToUpper.
		            if (instance is ConfigDataRequest)
		                return (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper().Equals(Ep2Common.Unversioned.DataElements.ConfigDataObject.CAD.ToString());
		            return false;
		        }

		    }
			}
	}
}
