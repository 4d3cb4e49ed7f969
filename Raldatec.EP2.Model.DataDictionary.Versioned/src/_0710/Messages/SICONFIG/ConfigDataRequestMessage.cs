/*
 * Defines the configuration-data request, whose ConfigDataRequest container names the requested
 * configuration data object in ConfDataObj and carries the fields that identify it. Four nested
 * IWhen classes each read ConfigDataObject, upper-case it and compare it with names of the
 * Unversioned ConfigDataObject enum members. The Ep2ConditionCode attributes on AcquirerId, AID,
 * ContactlessKernelId and RID reference these classes, so each of those fields is marked mandatory
 * only when its class returns true. SCId, TerminalId and ConfigDataObject are mandatory
 * regardless.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Deviations = Raldatec.EP2.Model.Common.Deviations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class ConfigDataRequestMessage : Message
    {
        #region properties

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ConfigDataRequest ConfigDataRequest { get; set; }

        #endregion
    }

    [Ep2XmlItem( Name = "cfgdatareq" )]
    public class ConfigDataRequest : Ep2Container
    {
        #region properties

        [Range( 0, 9999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Optional )]
        [Ep2XmlItem( Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "" )]
        public short MessageNumber { get; set; }

        /// <summary>
        /// For example, ConfDataObj "aisd" upper-cases to AISD, so WhenAcqCnfData applies and the
        /// acquirer ID is required; for "CAD" it does not.
        /// </summary>
        [Ep2ConditionCode( typeof( WhenAcqCnfData ), Ep2ConditionCode.Mandatory )]
        [Range( 0, 99999999999 )]
        [Ep2XmlItem( Name = "AcqID" )]
        public long AcquirerId { get; set; }

        /// <summary>
        /// MaxLength on a byte array limits its element count, so the AID holds at most 16 bytes;
        /// it is required for TACD, TCACD and CPTD.
        /// </summary>
        [Ep2ConditionCode( typeof( WhenAidCnfData ), Ep2ConditionCode.Mandatory )]
        [MaxLength( 16 )]
        [Ep2XmlItem( Name = "AID" )]
        public byte[] AID { get; set; }

        /// <summary>
        /// StringLength caps the name at eight characters and the regex allows letters only, in
        /// either case, since the IWhen classes upper-case before comparing. An empty string also
        /// matches the regex and satisfies none of the conditions.
        /// </summary>
        [StringLength( 8 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory )]
        [RegularExpression( "^[A-Za-z]*$" )]
        [Ep2XmlItem( Name = "ConfDataObj" )]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// TCACD satisfies both WhenAidCnfData and WhenTcacd, so a request for it needs the AID and
        /// this kernel ID, which is at most three bytes.
        /// </summary>
        [Ep2ConditionCode( typeof( WhenTcacd ), Ep2ConditionCode.Mandatory )]
        [MaxLength( 3 )]
        [Ep2XmlItem( Name = "CtlessKnlID" )]
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// Unlike AID this is a string, so MaxLength counts characters; it is required only for
        /// CAD.
        /// </summary>
        [Ep2ConditionCode( typeof( WhenRidCnfData ), Ep2ConditionCode.Mandatory )]
        [MaxLength( 5 )]
        [Ep2XmlItem( Name = "RID" )]
        public string RID { get; set; }

        [Range( 0, 99999999999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory )]
        [Ep2XmlItem( Name = "SCID" )]
        public long SCId { get; set; }

        [RegularExpression( "^[A-Z0-9]{4}[0-9]{4}$" )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory )]
        [Ep2XmlItem( Name = "TrmID" )]
        public string TerminalId { get; set; }

        public class WhenAcqCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// A container of any other type returns false instead of failing on the cast, and the
            /// other three classes follow the same rule.
            /// </summary>
            public bool DoesApply( Ep2Container instance )
            {
                // ReSharper disable once UsePatternMatching
                var configDataRequest = instance as ConfigDataRequest;
                if( configDataRequest == null )
                {
                    return false;
                }

                // Upper-casing makes "acd" match ACD; a null ConfigDataObject reads as empty, so
                // the mandatory check on it reports it.
                var configDataObject = (configDataRequest.ConfigDataObject ?? string.Empty).ToUpper();
                // Enum ToString yields the member name, and string.Equals compares ordinally and
                // case-sensitively, which is why the value was upper-cased first.
                return configDataObject.Equals( Unversioned.DataElements.ConfigDataObject.ACD.ToString() ) ||
                    configDataObject.Equals( Unversioned.DataElements.ConfigDataObject.AISD.ToString() );
            }
        }

        public class WhenAidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply( Ep2Container instance )
            {
                // ReSharper disable once UsePatternMatching
                var configDataRequest = instance as ConfigDataRequest;
                if( configDataRequest == null )
                {
                    return false;
                }

                var configDataObject = (configDataRequest.ConfigDataObject ?? string.Empty).ToUpper();
                // Three object names share the AID requirement; TCACD also triggers WhenTcacd.
                return configDataObject.Equals( Unversioned.DataElements.ConfigDataObject.TACD.ToString() ) ||
                    configDataObject.Equals( Unversioned.DataElements.ConfigDataObject.TCACD.ToString() ) ||
                    configDataObject.Equals( Unversioned.DataElements.ConfigDataObject.CPTD.ToString() );
            }
        }

        public class WhenTcacd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply( Ep2Container instance )
            {
                // ReSharper disable once UsePatternMatching
                var configDataRequest = instance as ConfigDataRequest;
                if( configDataRequest == null )
                {
                    return false;
                }

                var configDataObject = (configDataRequest.ConfigDataObject ?? string.Empty).ToUpper();
                return configDataObject.Equals( Unversioned.DataElements.ConfigDataObject.TCACD.ToString() );
            }
        }

        public class WhenRidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply( Ep2Container instance )
            {
                // ReSharper disable once UsePatternMatching
                var configDataRequest = instance as ConfigDataRequest;
                if( configDataRequest == null )
                {
                    return false;
                }

                var configDataObject = (configDataRequest.ConfigDataObject ?? string.Empty).ToUpper();
                return configDataObject.Equals( Unversioned.DataElements.ConfigDataObject.CAD.ToString() );
            }
        }
        #endregion
    }
}
