/*
 * Declares the 0530 config data response container and its message wrapper. Only the acquirer ID
 * and the SCID are mandatory. The acquirer init server data, admin data, AID list and terminal
 * config data are all optional, so a response may carry any mix of them.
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
    public class ConfigDataResponse : Ep2Container
    {
        /// <summary>
        /// Carried as an XML attribute with no namespace, unlike the other values, which are
        /// elements.
        /// </summary>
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
        public AcquirerInitServerData AcquirerInitServerData { get; set; }


        [ValidateEp2Container]
        [Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any )]
        public AdminData AdminData { get; set; }


        /// <summary>
        /// Each byte array is one AID, written as an AID element inside the ListAID element; no
        /// size check is declared on the list or on its items.
        /// </summary>
        [Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any )]
        [Ep2XmlByteArrayListItem( Name = "ListAID", ListItemXmlName = "AID" )]
        public System.Collections.Generic.List<byte[]> ListOfAids { get; set; }


        [Range( 0, 99999999999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any )]
        [Ep2XmlItem( Name = "SCID" )]
        public long SCId { get; set; }


        [ValidateEp2Container]
        [Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any )]
        public TerminalConfigData TerminalConfigData { get; set; }
    }

    [Ep2ResponseMessage]
    public class ConfigDataResponseMessage : Message
    {
        /// <summary>
        /// The response container is mandatory in the message and is marked for nested validation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any )]
        public ConfigDataResponse ConfigDataResponse { get; set; }
    }
}
