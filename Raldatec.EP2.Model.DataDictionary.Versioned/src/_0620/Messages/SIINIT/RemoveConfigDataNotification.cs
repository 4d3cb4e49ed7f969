/*
 * Models the remove-config-data notification container: an optional msgnum attribute, mandatory
 * acquirer and terminal identifiers, and one mandatory RemoveConfigData container from the _0620
 * Container namespace. RemoveConfigDataNotificationMessage wraps one instance, and
 * RemoveConfigDataAck repeats the three identifying properties.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT
{
   [Ep2XmlItem(Name = "remcfgdatantf")]
   public class RemoveConfigDataNotification : Common.Ep2Container
   {
      [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.Range(0, 9999)]
      public short MessageNumber { get; set; }

      /// <summary>
      /// Range allows 0 to 99999999999, and the default 0 of this non-nullable long passes.
      /// </summary>
      [Ep2XmlItem(Name = "AcqID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
      public long AcquirerId { get; set; }

      /// <summary>
      /// Unlike the optional payload containers of ConfigDataNotification, this container is marked
      /// Mandatory. As a reference type it is null until set.
      /// </summary>
      [ValidateEp2Container]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      public RemoveConfigData RemoveConfigData { get; set; }

      /// <summary>
      /// Uses the same four-plus-four pattern as the other TrmID values, for example AB121234.
      /// </summary>
      [Ep2XmlItem(Name = "TrmID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
      public string TerminalId { get; set; }
   }
}
