/*
 * Models the activate-config-data acknowledgement container as annotated properties: an optional
 * message-number attribute plus mandatory acquirer and terminal identifiers. Their names, types
 * and checks are the same as in ActivateConfigDataNotification, and ActivateConfigDataAckMessage
 * wraps one instance.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT
{
   [Ep2XmlItem(Name = "actcfgdataack")]
   public class ActivateConfigDataAck : Common.Ep2Container
   {
      /// <summary>
      /// A non-nullable short, so when unset it holds 0, which Range(0, 9999) accepts. Range
      /// narrows the short's own limit of 32767 to four digits.
      /// </summary>
      [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.Range(0, 9999)]
      public short MessageNumber { get; set; }

      [Ep2XmlItem(Name = "AcqID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
      public long AcquirerId { get; set; }

      /// <summary>
      /// RegularExpression passes null and empty strings, so this pattern alone does not reject an
      /// absent terminal ID. A non-empty value must be 4 uppercase letters or digits followed by 4
      /// digits.
      /// </summary>
      [Ep2XmlItem(Name = "TrmID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
      public string TerminalId { get; set; }
   }
}
