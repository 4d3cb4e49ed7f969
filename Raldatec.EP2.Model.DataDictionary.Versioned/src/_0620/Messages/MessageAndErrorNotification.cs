/*
 * Defines the base Message element and the ErrorNotification element as annotated data classes
 * whose properties map to XML names and carry presence conditions plus DataAnnotations range and
 * pattern checks. The message classes in this document derive from Message and add one container
 * property each. ErrorNotification pairs one mandatory error code with optional identifiers. Each
 * optional numeric ID is a nullable long, so an absent value stays null rather than reading as
 * zero.
 */
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages
{
   [Ep2XmlItem(Name = "message")]
   public class Message : Common.Ep2Container
   {
      /// <summary>
      /// Marked as an XML attribute with an empty namespace string and prefix, and Mandatory in
      /// every direction. It has no Range or RegularExpression check, so any string, even an empty
      /// one, passes DataAnnotations.
      /// </summary>
      [Ep2XmlItem(Name = "specversion", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      public string Ep2SpecVersion { get; set; }
   }

   [Ep2XmlItem(Name = "errntf")]
   public class ErrorNotification : Common.Ep2Container
   {
      /// <summary>
      /// The bound 99999999999 does not fit in an int, so the double overload of RangeAttribute
      /// applies. Up to 11 digits are allowed: 12345678901 passes and 100000000000 fails. Null
      /// passes because RangeAttribute accepts null.
      /// </summary>
      [Ep2XmlItem(Name = "AcqID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
      public long? AcquirerId { get; set; }

      /// <summary>
      /// A non-nullable int, so an unset ErrorCode reads 0, which Range(0, 9999) accepts. Values
      /// such as 10000 or -1 fail.
      /// </summary>
      [Ep2XmlItem(Name = "ErrCode")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.Range(0, 9999)]
      public int ErrorCode { get; set; }

      /// <summary>
      /// Accepts empty, or 1 to 8 uppercase letters or digits followed by exactly 7 digits, giving
      /// lengths of 8 to 15. X1234567 passes, while x1234567 fails on the lowercase letter.
      /// </summary>
      [Ep2XmlItem(Name = "MctID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
      public string MerchantId { get; set; }

      [Ep2XmlItem(Name = "PMSID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
      public long? PmsId { get; set; }

      /// <summary>
      /// Stored as a long, but Range limits POSID to six digits, 0 to 999999.
      /// </summary>
      [Ep2XmlItem(Name = "POSID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.Range(0, 999999)]
      public long? PosId { get; set; }

      [Ep2XmlItem(Name = "SCID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
      public long? SCId { get; set; }

      /// <summary>
      /// Accepts empty, or 4 uppercase letters or digits followed by 4 digits: AB121234 passes,
      /// AB12123A fails.
      /// </summary>
      [Ep2XmlItem(Name = "TrmID")]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Model.Common.Deviations.None)]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields", Justification="Serialization is requiring set which is the default anyway.")]
      [System.ComponentModel.DataAnnotations.RegularExpression("(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
      public string TerminalId { get; set; }
   }
}
