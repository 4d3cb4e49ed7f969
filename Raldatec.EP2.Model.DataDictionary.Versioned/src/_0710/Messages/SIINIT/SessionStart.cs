/*
 * Defines the session-start message. SessionStartMessage wraps one mandatory SessionStart
 * container that names the acquirer and terminal and selects a configuration download mode. Its
 * request attribute flags it as the first message of a session and selects security-extension MAC
 * encoding instead of the plain MAC used by the SICONFIG acknowledgements.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Deviations = Raldatec.EP2.Model.Common.Deviations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT
{
    [Ep2RequestMessage( ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, FirstMessageOfSession = true )]
    public class SessionStartMessage : Message
    {
        #region properties

        [ValidateEp2Container]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None )]
        public SessionStart SessionStart { get; set; }

        #endregion
    }

    [Ep2XmlItem( Name = "sessstart" )]
    public class SessionStart : Ep2Container
    {
        #region properties

        [Range( 0, 9999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Optional )]
        [Ep2XmlItem( Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "" )]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Uses the same eleven-digit double range as the SCID fields in the configuration
        /// messages.
        /// </summary>
        [Range( 0, 99999999999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory )]
        [Ep2XmlItem( Name = "AcqID" )]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Range(0, 1) narrows the short to two legal values, so 2 fails validation; the field is
        /// mandatory.
        /// </summary>
        [Range( 0, 1 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory )]
        [Ep2XmlItem( Name = "ConfDlMode" )]
        public short ConfigDownloadMode { get; set; }

        [RegularExpression( "^[A-Z0-9]{4}[0-9]{4}$" )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory )]
        [Ep2XmlItem( Name = "TrmID" )]
        public string TerminalId { get; set; }
        #endregion
    }
}
