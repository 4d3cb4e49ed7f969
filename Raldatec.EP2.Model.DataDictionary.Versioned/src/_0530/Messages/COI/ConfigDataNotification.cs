/*
 * Declares the 0530 config data notification container. Its acquirer ID, data processing command
 * and SCID are mandatory, and its optional message number is carried as an XML attribute. Admin
 * data and terminal config data have mandatory checks that depend on each other. Each of the two
 * nested conditions holds only while the other container is null, which ties the Mandatory code of
 * one container to the absence of the other.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI
{
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        [Range( 0, 9999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any )]
        [Ep2XmlItem( Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "" )]
        public short MessageNumber { get; set; }


        /// <summary>
        /// The upper bound has eleven digits, so the value needs a long rather than an int.
        /// </summary>
        [Range( 0, 99999999999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any )]
        [Ep2XmlItem( Name = "AcqID" )]
        public long AcquirerId { get; set; }


        /// <summary>
        /// Example: when TerminalConfigData is null, WhenNotTcd holds and AdminData is mandatory;
        /// when both are set, neither condition holds.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode( typeof( WhenNotTcd ), Ep2ConditionCode.Mandatory, Direction.Any )]
        public AdminData AdminData { get; set; }

        public class WhenNotTcd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply( Ep2Container instance )
            {
                // Returns false for any container that is not a ConfigDataNotification.
                return instance is ConfigDataNotification tcdnotification && tcdnotification.TerminalConfigData == null;
            }
        }


        [Range( 0, 99 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any )]
        [Ep2XmlItem( Name = "DataProcCmd" )]
        public short DataProcessingCommand { get; set; }


        [Range( 0, 99999999999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any )]
        [Ep2XmlItem( Name = "SCID" )]
        public long SCId { get; set; }


        [ValidateEp2Container]
        [Ep2ConditionCode( typeof( WhenNotAd ), Ep2ConditionCode.Mandatory, Direction.Any )]
        public TerminalConfigData TerminalConfigData { get; set; }

        public class WhenNotAd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply( Ep2Container instance )
            {
                return instance is ConfigDataNotification adnotification && adnotification.AdminData == null;
            }
        }
    }
}
