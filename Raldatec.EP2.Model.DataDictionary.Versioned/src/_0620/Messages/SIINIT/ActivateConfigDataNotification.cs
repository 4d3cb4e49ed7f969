/*
 * Models the activate-config-data notification container with an optional message-number attribute
 * and mandatory acquirer and terminal identifiers. ActivateConfigDataNotificationMessage wraps one
 * instance, and ActivateConfigDataAck repeats the same three properties.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT
{
   [Ep2XmlItem(Name = "actcfgdatantf")]
   public class ActivateConfigDataNotification : Common.Ep2Container
   {
      [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.Range(0, 9999)]
      public short MessageNumber { get; set; }

      /// <summary>
      /// A non-nullable long, so an unset AcquirerId reads 0, which Range(0, 99999999999) accepts.
      /// The bound allows up to 11 digits and uses the double overload of RangeAttribute.
      /// </summary>
      [Ep2XmlItem(Name = "AcqID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
      public long AcquirerId { get; set; }

      /// <summary>
      /// ZX019999 matches the four-plus-four pattern, while the seven-character ZX01999 fails.
      /// Empty or null passes the RegularExpression check.
      /// </summary>
      [Ep2XmlItem(Name = "TrmID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
      public string TerminalId { get; set; }
   }
}
