/*
 * Declares the _0501 configuration-data messages as attribute-annotated classes: a notification, a
 * request wrapped in a request message, and two responses (data and status), each wrapped in a
 * response message. Ep2XmlItem attributes give the XML element and attribute names, while Range,
 * StringLength and RegularExpression limit the values. Ep2ConditionCode marks each member as
 * Optional or Mandatory for any direction. Nested IWhen classes read other fields of the same
 * instance to decide whether a conditional Mandatory code applies, and ValidateEp2Container marks
 * the members that hold nested containers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.COI
{
    /// <summary>
    /// Notification element cfgdatantf, in which MessageNumber is written as an XML attribute with
    /// no namespace and the other simple fields as elements.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification: Ep2Container
    {
        /// <summary>
        /// Uniquely identifies the individual message within a session
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Int16 MessageNumber { get; set; }
		
        /// <summary>
        /// Identifies the merchant's Acquirer
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public Int64 AcquirerId { get; set; }
		
		/// <summary>
		/// Tied to Mandatory through WhenNotTcd, which holds when TerminalConfigData is null.
		/// </summary>
		[ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		public Container.AdminData AdminData { get; set; }
		
        /// <summary>
        /// Identifies the command to load the configuration data
        /// </summary>
        [Ep2XmlItem(Name = "DataProcCmd")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public Int16 DataProcessingCommand { get; set; }
        
        /// <summary>
        /// Identifies the secure channel on which the notification is sent
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public Int64 SCId { get; set; }
        
        /// <summary>
        /// Mirrors AdminData and is tied to Mandatory through WhenNotAd when AdminData is null.
        /// With both rules, a notification carrying neither container meets a Mandatory code on
        /// each, and one carrying both meets none.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotAd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Container.TerminalConfigData TerminalConfigData { get; set; }

        /// <summary>
        /// Returns false for any instance that is not a ConfigDataNotification instead of letting
        /// the cast throw. Otherwise it is true exactly when TerminalConfigData is null, so a
        /// notification with only AdminData set yields false.
        /// </summary>
        public class WhenNotTcd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataNotification)) return false;
                ConfigDataNotification cnt = (ConfigDataNotification)instance;
                return cnt.TerminalConfigData == null;
            }
        }

        /// <summary>
        /// Follows the same pattern as WhenNotTcd with the roles swapped: true only for a
        /// ConfigDataNotification whose AdminData is null.
        /// </summary>
        public class WhenNotAd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataNotification)) return false;
                ConfigDataNotification cnt = (ConfigDataNotification)instance;
                return cnt.AdminData == null;
            }
        }
    }
	
	/// <summary>
	/// Marked as the first request of a session, encoded with the security extension MAC, and
	/// processed without streaming in either direction. It wraps one mandatory ConfigDataRequest.
	/// </summary>
	[Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessResponseAsStream = false, ProcessRequestAsStream = false)]
    public class ConfigDataRequestMessage: Message
    {
		[ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataRequest ConfigDataRequest { get; set; }
	}
	
    /// <summary>
    /// Request element cfgdatareq. The value of ConfigDataObject decides which identifier is
    /// conditionally mandatory: MerchantId through WhenAdminDataRequest, and TerminalId through
    /// WhenTrmCnfData.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest: Ep2Container
    {
        /// <summary>
        /// Uniquely identifies the individual message within a session
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Int16 MessageNumber { get; set; }
        
        /// <summary>
        /// Identifies the merchant's Acquirer
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public Int64 AcquirerId { get; set; }
		
        /// <summary>
        /// Protocol number used for Communication between POI Component and Host System
        /// </summary>
        [Ep2XmlItem(Name = "CommType")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Int16? CommunicationType { get; set; }

		/// <summary>
		/// Holds at most 8 letters of any case, or none. The IWhen classes below upper-case it
		/// before comparing, so "ad" counts the same as "AD".
		/// </summary>
		[Ep2XmlItem(Name = "ConfDataObj")]
        [StringLength(8)]
        [RegularExpression(@"^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string ConfigDataObject { get; set; }
		
		[Ep2XmlItem(Name = "DataReqType")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public Int16? DataRequestType { get; set; }

        /// <summary>
        /// Identification of a merchant 
        /// </summary>
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenAdminDataRequest), Ep2ConditionCode.Mandatory, Direction.Any)]
        public string MerchantId { get; set; }

        /// <summary>
        /// Identifies the secure channel on which the notification is sent
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public Int64 SCId { get; set; }
        
        /// <summary>
        /// Identification of a merchant terminal
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(typeof(WhenTrmCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        public string TerminalId { get; set; }

        /// <summary>
        /// True only for a ConfigDataRequest whose ConfigDataObject, once upper-cased, equals the
        /// string form of ConfigDataObject.AD, and it ties MerchantId to Mandatory. MerchantId's
        /// pattern accepts an empty string, or 1 to 8 capital letters or digits followed by exactly
        /// 7 digits, so "AB1234567" matches and "ab1234567" does not.
        /// </summary>
        public class WhenAdminDataRequest : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest)) return false;
                var cnt = (ConfigDataRequest)instance;
                // The null check comes first so that a request without ConfigDataObject returns
                // false instead of throwing in ToUpper.
                return cnt.ConfigDataObject != null && cnt.ConfigDataObject.ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.AD.ToString());
            }
        }

        /// <summary>
        /// Works like WhenAdminDataRequest but matches ConfigDataObject.TCD and ties TerminalId to
        /// Mandatory. TerminalId's pattern accepts an empty string, or 4 capital letters or digits
        /// followed by 4 digits, so "AB121234" passes and the 7-character "AB12123" fails.
        /// </summary>
        public class WhenTrmCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest)) return false;
                var cnt = (ConfigDataRequest)instance;
                return cnt.ConfigDataObject != null && cnt.ConfigDataObject.ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.TCD.ToString());
            }
        }
    }
	
    /// <summary>
    /// Response wrapper carrying one mandatory ConfigDataResponse, with no request options set on
    /// its attribute.
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataResponseMessage: Message
    {
		[ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataResponse ConfigDataResponse { get; set; }
	}
    
    /// <summary>
    /// Full configuration response, element cfgdatarsp. Apart from the identifiers, all containers
    /// and the AID list are optional, so any combination of them may be present.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataResponse: Ep2Container
    {
        /// <summary>
        /// Uniquely identifies the individual message within a session
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Int16 MessageNumber { get; set; }
        
        /// <summary>
        /// Identifies the merchant's Acquirer
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public Int64 AcquirerId { get; set; }
        
		/// <summary>
		/// Optional like the other container properties here, and marked with ValidateEp2Container
		/// for nested container validation.
		/// </summary>
		[ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Container.AcquirerInitServerData AcquirerInitServerData { get; set; }
		
		[ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Container.AdminData AdminData { get; set; }
		
        /// <summary>
        /// Serialized as a ListAID element holding one AID child for each byte array in the list.
        /// </summary>
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<byte[]> ListOfAids { get; set; }
		
        /// <summary>
        /// Identifies the secure channel on which the notification is sent
        /// </summary>/
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public Int64 SCId { get; set; }
        
		[ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Container.TerminalConfigData TerminalConfigData { get; set; }
    }
	
    /// <summary>
    /// Response wrapper for the status variant, carrying one mandatory ConfigDataStatusResponse.
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataStatusResponseMessage: Message
    {
		[ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataStatusResponse ConfigDataStatusResponse { get; set; }
	}

    /// <summary>
    /// Shares the element name cfgdatarsp with ConfigDataResponse but holds status containers in
    /// place of data containers. The property AdminData keeps that name even though its type is
    /// AdminDataStatus.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataStatusResponse: Ep2Container
    {
        /// <summary>
        /// Uniquely identifies the individual message within a session
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Int16 MessageNumber { get; set; }
        
		/// <summary>
        /// Identifies the merchant's Acquirer
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public Int64 AcquirerId { get; set; }
        
		[ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Container.AcquirerInitServerDataStatus AcquirerInitServerDataStatus { get; set; }
		
		[ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Container.AdminDataStatus AdminData { get; set; }
		
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<byte[]> ListOfAids { get; set; }
		
        /// <summary>
        /// Identifies the secure channel on which the notification is sent
        /// </summary>/
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public Int64 SCId { get; set; }
        
		/// <summary>
		/// Status counterpart of TerminalConfigData in ConfigDataResponse, optional like the other
		/// containers in this class.
		/// </summary>
		[ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Container.TerminalConfigDataStatus TerminalConfigDataStatus { get; set; }
    }
}
