/*
 * Declares the 0530 config data status response container and its message wrapper. It uses the
 * same cfgdatarsp element name as ConfigDataResponse and has the same mandatory acquirer ID and
 * SCID. Its optional acquirer init server, admin and terminal config parts use the status
 * container types instead.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI
{
    [Ep2XmlItem( Name = "cfgdatarsp" )]
    public class ConfigDataStatusResponse : Ep2Container
    {
        [Range( 0, 9999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any )]
        [Ep2XmlItem( Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "" )]
        public short MessageNumber { get; set; }


        [Range( 0, 99999999999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any )]
        [Ep2XmlItem( Name = "AcqID" )]
        public long AcquirerId { get; set; }


        [ValidateEp2Container]
        [Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any )]
        public AcquirerInitServerDataStatus AcquirerInitServerDataStatus { get; set; }


        /// <summary>
        /// The property name matches the one in ConfigDataResponse, but the value here is an
        /// AdminDataStatus rather than an AdminData.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any )]
        public AdminDataStatus AdminData { get; set; }


        /// <summary>
        /// Same AID list shape as in ConfigDataResponse: one byte array per AID element inside
        /// ListAID.
        /// </summary>
        [Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any )]
        [Ep2XmlByteArrayListItem( Name = "ListAID", ListItemXmlName = "AID" )]
        public System.Collections.Generic.List<byte[]> ListOfAids { get; set; }


        /// <summary>
        /// The eleven-digit upper bound is why this is a long.
        /// </summary>
        [Range( 0, 99999999999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any )]
        [Ep2XmlItem( Name = "SCID" )]
        public long SCId { get; set; }


        [ValidateEp2Container]
        [Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any )]
        public TerminalConfigDataStatus TerminalConfigDataStatus { get; set; }
    }

    [Ep2ResponseMessage]
    public class ConfigDataStatusResponseMessage : Message
    {
        /// <summary>
        /// The status response container is mandatory in the message and is marked for nested
        /// validation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any )]
        public ConfigDataStatusResponse ConfigDataStatusResponse { get; set; }
    }
}
