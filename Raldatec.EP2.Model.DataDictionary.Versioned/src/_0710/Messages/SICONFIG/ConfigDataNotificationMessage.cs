/*
 * Models the configuration-data notification, which is marked as a response message and carries
 * the configuration payload itself. Besides the SCID, terminal ID and optional message number, its
 * ConfigDataNotification container may hold an AcquirerInitServerData container and a
 * TerminalConfigData container from the 0710 Container namespace.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Deviations = Raldatec.EP2.Model.Common.Deviations;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class ConfigDataNotificationMessage : Message
    {
        #region properties

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ConfigDataNotification ConfigDataNotification { get; set; }

        #endregion
    }

    [Ep2XmlItem( Name = "cfgdatantf" )]
    public class ConfigDataNotification : Ep2Container
    {
        #region properties

        [Range( 0, 9999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Optional )]
        [Ep2XmlItem( Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "" )]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Both nested containers are optional and neither gets its own Ep2XmlItem name here. Each
        /// carries ValidateEp2Container, the same marker the message puts on its root container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode( Ep2ConditionCode.Optional )]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        [Range( 0, 99999999999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory )]
        [Ep2XmlItem( Name = "SCID" )]
        public long SCId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode( Ep2ConditionCode.Optional )]
        public TerminalConfigData TerminalConfigData { get; set; }
        /// <summary>
        /// The terminal ID follows the same eight-character pattern as in the acknowledgement
        /// messages.
        /// </summary>
        [RegularExpression( "^[A-Z0-9]{4}[0-9]{4}$" )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory )]
        [Ep2XmlItem( Name = "TrmID" )]
        public string TerminalId { get; set; }
        #endregion
    }
}
