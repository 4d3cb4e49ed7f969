/*
 * Models the remove-config-data acknowledgement container with an optional msgnum attribute and
 * mandatory AcqID and TrmID values. RemoveConfigDataNotification carries the same identifying
 * properties next to its RemoveConfigData payload, and RemoveConfigDataAckMessage wraps one
 * instance.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT
{
   [Ep2XmlItem(Name = "remcfgdataack")]
   public class RemoveConfigDataAck : Common.Ep2Container
   {
      /// <summary>
      /// A short holds -32768 to 32767, and Range(0, 9999) narrows that to four digits. The default
      /// value 0 passes.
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
      /// RegularExpression requires the whole value to match, so AB121234X fails on its ninth
      /// character. Empty and null pass.
      /// </summary>
      [Ep2XmlItem(Name = "TrmID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
      public string TerminalId { get; set; }
   }
}
