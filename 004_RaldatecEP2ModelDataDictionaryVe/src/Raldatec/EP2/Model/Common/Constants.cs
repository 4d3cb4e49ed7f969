using System.Xml.Linq;

namespace Raldatec.EP2.Model.Common
{
    public static class Constants
    {
        /// <summary>
        /// The namespace used in the EP2 XML document
        /// </summary>
        public static readonly XNamespace Ep2XmlNamespace = "http://www.eftpos2000.ch";

        /// <summary>
        /// The root element name used in the EP2 XML document
        /// </summary>
        public const string Ep2XmlRootElementName = "message";

        /// <summary>
        /// The prefix element name used in the EP2 XML document
        /// </summary>
        public const string Ep2XmlNamespacePrefix = "ep2";

        /// <summary>
        /// The message number attribute name used in the EP2 XML document
        /// </summary>
        public const string Ep2XmlMessageNumberAttribute = "msgnum";

        /// <summary>
        /// The date format used in the EP2 XML document
        /// </summary>
        public const string Ep2DateFormat = "yyyyMMdd"; // C#

        public const string Ep2ExpiryDateFormat = "yyMMdd"; // C#

        public const string Ep2ExpiryDateFormatNoDay = "yyMM"; // C#

        /// <summary>
        /// The TimeSpan format used in the EP2 XML document
        /// </summary>
        public const string Ep2TimeFormat_TimeSpan = "hhmmss";

        /// <summary>
        /// The DateTime format used in the EP2 XML document
        /// </summary>
        public const string Ep2TimeFormat_DateTime = "HHmmss";

        public const int TransactionAcceptanceCodePending = 300;

        public const int TransactionAcceptanceCodeAccepted = 0;

        public const short TransactionOriginEp2 = 0;

        public const short MaxApprovedTransactionAuthorisationResult = 99;

        /// <summary>
        /// Special PMS ID value; kept as long because it exceeds int range.
        /// </summary>
        public const long NullPmsId = 6000000011;      

        public const short ReversalMessageReasonCode_CancelReservation = 2;

        /// <summary>
        /// Minimum modulus is 256 bytes, i.e. 2048 bits.
        /// </summary>
        public const int PublicKeyFormat2MinimumModulusLengthBytes = 256;

        public const int Kernel2 = 2;
        public const int Kernel3 = 3;
        public const int Kernel7 = 7;
    }
}
