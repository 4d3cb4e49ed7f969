/*
 * Declares the 0530 config data request container and the message that wraps it. The config data
 * object names what is asked for and may hold only letters, at most eight of them. Through two
 * nested conditions it decides which ID is mandatory: AD in any letter case requires the merchant
 * ID, and TCD requires the terminal ID. The wrapper message is marked as the first message of a
 * session with MAC security extension encoding. Neither its request nor its response is processed
 * as a stream.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI
{
    [Ep2XmlItem( Name = "cfgdatareq" )]
    public class ConfigDataRequest : Ep2Container
    {
        [Range( 0, 9999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any )]
        [Ep2XmlItem( Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "" )]
        public short MessageNumber { get; set; }


        [Range( 0, 99999999999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any )]
        [Ep2XmlItem( Name = "AcqID" )]
        public long AcquirerId { get; set; }


        [Range( 0, 99 )]
        [Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any )]
        [Ep2XmlItem( Name = "CommType" )]
        public short? CommunicationType { get; set; }


        /// <summary>
        /// The pattern also accepts an empty string; only StringLength limits the length.
        /// </summary>
        [StringLength( 8 )]
        [RegularExpression( @"^[A-Za-z]*$" )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any )]
        [Ep2XmlItem( Name = "ConfDataObj" )]
        public string ConfigDataObject { get; set; }


        /// <summary>
        /// Nullable, so an absent value can be told apart from zero.
        /// </summary>
        [Range( 0, 99 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any )]
        [Ep2XmlItem( Name = "DataReqType" )]
        public short? DataRequestType { get; set; }


        /// <summary>
        /// Accepts an empty string, or one to eight upper-case letters or digits followed by seven
        /// digits, which gives 8 to 15 characters; for example AB1234567 matches and ab1234567 does
        /// not.
        /// </summary>
        [RegularExpression( @"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)" )]
        [Ep2ConditionCode( typeof( WhenAdminDataRequest ), Ep2ConditionCode.Mandatory, Direction.Any )]
        [Ep2XmlItem( Name = "MctID" )]
        public string MerchantId { get; set; }

        public class WhenAdminDataRequest : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply( Ep2Container instance )
            {
                // ToUpper is called on ConfigDataObject only after a null check, so evaluating this
                // condition on a request lacking that value returns false.
                return instance is ConfigDataRequest configdatarequest &&
                       configdatarequest.ConfigDataObject != null &&
                       configdatarequest.ConfigDataObject.ToUpper()
                                         .Equals( Unversioned.DataElements.ConfigDataObject.AD.ToString() );
            }
        }


        [Range( 0, 99999999999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any )]
        [Ep2XmlItem( Name = "SCID" )]
        public long SCId { get; set; }


        /// <summary>
        /// Accepts an empty string or exactly eight characters: four upper-case letters or digits,
        /// then four digits, as in T0011234.
        /// </summary>
        [RegularExpression( @"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)" )]
        [Ep2ConditionCode( typeof( WhenTrmCnfData ), Ep2ConditionCode.Mandatory, Direction.Any )]
        [Ep2XmlItem( Name = "TrmID" )]
        public string TerminalId { get; set; }

        public class WhenTrmCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply( Ep2Container instance )
            {
                // Same upper-cased comparison as WhenAdminDataRequest, so a null ConfigDataObject
                // returns false here too.
                return instance is ConfigDataRequest configdatarequest &&
                       configdatarequest.ConfigDataObject != null &&
                       configdatarequest.ConfigDataObject.ToUpper()
                                         .Equals( Unversioned.DataElements.ConfigDataObject.TCD.ToString() );
            }
        }
    }

    [Ep2RequestMessage( FirstMessageOfSession = true,
                        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
                        ProcessRequestAsStream = false,
                        ProcessResponseAsStream = false )]
    public class ConfigDataRequestMessage : Message
    {
        /// <summary>
        /// The request container is mandatory in the message and is marked for nested validation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any )]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }
}
