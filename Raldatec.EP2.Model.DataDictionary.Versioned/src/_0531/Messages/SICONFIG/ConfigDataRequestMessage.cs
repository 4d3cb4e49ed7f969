using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    /// <summary>
    /// Message definition for the message 'Config Data Request'. Part of the EP2 protocol.
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataRequestMessage : Message
    {
        /// <summary>
        /// Configuration Data Request, defined in EP2-XML-MSG chapter 13.2.2
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }

    /// <summary>
    /// EP2 XML-Config-Data-Req element.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        /// <summary>
        /// Message number as defined by the initiator. Must be non-zero.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Required for configuration data requests "ACD" and "AISD". Acquirer ID. 
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(typeof(WhenAcqCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// Required for configuration data requests "TACD", "TCACD" and "CPTD". Application Identifier of
        /// an EMV payment system application on the terminal.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenAidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] AID { get; set; }

        /// <summary>
        /// Configuration data object
        /// </summary>
        [StringLength(8)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// Required for configuration data requests "CAD". Registered Application Provider ID.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenRidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RID")]
        public byte[] RID { get; set; }

        /// <summary>
        /// Security Context ID. Defines the security context that contains the configuration version of
        /// the acquirer and the terminal configuration related to which the Config Data Request is
        /// sent.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Terminal ID assigned by the acquirer. Unique within the acquirer system. 
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        #region Conditions

        /// <summary>
        /// Defines the rules when the 'acquirerId' is 'Mandatory'.
        /// </summary>
        public class WhenAcqCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Checks if the rules for 'Mandatory' are satisfied.
            /// </summary>
            /// <param name="instance">Ep2 container instance which has to be checked</param>
            /// <returns>TRUE if rules are satisfied, otherwise FALSE</returns>
            public bool DoesApply(Ep2Container instance)
            {
                // The validator may hand any container to this rule; anything other than a
                // ConfigDataRequest never makes the acquirer ID mandatory.
                if (!(instance is ConfigDataRequest)) return false;

                // ConfigDataObject is upper-cased before comparison, so "acd" and "Acd" count as
                // ACD. A null ConfigDataObject reads as empty and returns false, leaving it to its
                // own Mandatory condition.
                var configDataObject = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();

                // The acquirer ID becomes mandatory only for the ACD and AISD objects, matched
                // against the enum member names. Renaming those enum members changes which
                // requests need AcqID.
                return (configDataObject.Equals(Unversioned.DataElements.ConfigDataObject.ACD.ToString()) || configDataObject.Equals(Unversioned.DataElements.ConfigDataObject.AISD.ToString()));
            }
        }

        /// <summary>
        /// Defines the rules when the 'AID' is 'Mandatory'.
        /// </summary>
        public class WhenAidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Checks if the rules for 'Mandatory' are satisfied.
            /// </summary>
            /// <param name="instance">Ep2 container instance which has to be checked</param>
            /// <returns>TRUE if rules are satisfied, otherwise FALSE</returns>
            public bool DoesApply(Ep2Container instance)
            {
                // Any container other than a ConfigDataRequest never makes the AID mandatory.
                if (!(instance is ConfigDataRequest)) return false;

                // Upper-casing makes the object name case-insensitive, for example "tacd" matches
                // TACD. A null ConfigDataObject reads as empty and yields false.
                var configDataObject = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();

                // The AID is required for TACD, TCACD and CPTD. The AID is a byte array, so an
                // empty array is a present value, and its length is capped at 16 bytes by
                // MaxLength.
                return (configDataObject.Equals(Unversioned.DataElements.ConfigDataObject.TACD.ToString())
                        || configDataObject.Equals(Unversioned.DataElements.ConfigDataObject.TCACD.ToString())
                        || configDataObject.Equals(Unversioned.DataElements.ConfigDataObject.CPTD.ToString()));
            }
        }

        /// <summary>
        /// Defines the rules when the 'RID' is 'Mandatory'.
        /// </summary>
        public class WhenRidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Checks if the rules for 'Mandatory' are satisfied.
            /// </summary>
            /// <param name="instance">Ep2 container instance which has to be checked</param>
            /// <returns>TRUE if rules are satisfied, otherwise FALSE</returns>
            public bool DoesApply(Ep2Container instance)
            {
                // Only a ConfigDataRequest can make the RID mandatory; any other container returns
                // false.
                if (!(instance is ConfigDataRequest)) return false;

                // The comparison is case-insensitive through ToUpper. A null ConfigDataObject
                // reads as empty, as in the other two rules.
                var configDataObject = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();

                // The RID is required only when the object is CAD, and it is capped at 5 bytes by
                // MaxLength. Every other object leaves it optional.
                return (configDataObject.Equals(Unversioned.DataElements.ConfigDataObject.CAD.ToString()));
            }
        }
        #endregion
    }
}
