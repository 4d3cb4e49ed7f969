/*
 * Models the config-data notification container: an optional msgnum attribute, mandatory acquirer
 * and terminal identifiers, and optional configuration containers from the _0620 Container
 * namespace. Each container property carries ValidateEp2Container and an Optional condition, and
 * as a reference type each one can be left null. ConfigDataNotificationMessage wraps one instance.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT
{
   [Ep2XmlItem(Name = "cfgdatantf")]
   public class ConfigDataNotification : Common.Ep2Container
   {
      [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.Range(0, 9999)]
      public short MessageNumber { get; set; }

      /// <summary>
      /// Unlike the identifier properties, the container properties carry no Ep2XmlItem name here,
      /// only ValidateEp2Container and their condition code.
      /// </summary>
      [ValidateEp2Container]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      public AcquirerConfigData AcquirerConfigData { get; set; }

      /// <summary>
      /// A non-nullable long, so an unset value is 0, which lies within Range(0, 99999999999).
      /// </summary>
      [Ep2XmlItem(Name = "AcqID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
      public long AcquirerId { get; set; }

      [ValidateEp2Container]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      public CardProfileTableData CardProfileTableData { get; set; }

      [ValidateEp2Container]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      public CertificationAuthData CertificationAuthData { get; set; }

      [ValidateEp2Container]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

      /// <summary>
      /// TerminalApplicationConfigData and TerminalApplicationConfigDataECommerce are separate
      /// optional properties, so both can be set on one notification.
      /// </summary>
      [ValidateEp2Container]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

      [ValidateEp2Container]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

      /// <summary>
      /// A non-empty value must be 4 uppercase letters or digits followed by 4 digits, such as
      /// AB121234. Empty and null pass RegularExpression.
      /// </summary>
      [Ep2XmlItem(Name = "TrmID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
      public string TerminalId { get; set; }
   }
}
