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

        /// <summary>
        /// The namespace of the EP2 XML document as a constant string (for attribute arguments).
        /// </summary>
        public const string Ep2XmlNamespaceName = "http://www.eftpos2000.ch";

        // Character classes of the EP2 data types, used inside "[...]" of a pattern.
        public const string REGEX_EP2ANS = @"\u0000-\u007E|\u00A0-\u00FF";
        public const string REGEX_A_Z = "A-Za-z";
        public const string REGEX_0_9 = "0-9";

        // Whole-value patterns of the EP2 data types.
        public const string REGEXP_EPP_ALPHA = "^[A-Za-z]*$";
        public const string REGEXP_EPP_ALPHANUMERIC = "^[A-Za-z0-9]*$";
        public const string REGEXP_EPP_LATINAN = "^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$";
        public const string REGEXP_EPP_LATINAN_EXTENDED_WITH_CONTROLCHARS = "^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$";

        // Text fields in the main (Latin-1) character set, and those that may use characters outside it.
        public const string REGEX_FORMAT_PATTERN_INSIDE_MAIN_CHARFIELD = REGEXP_EPP_LATINAN;
        public const string REGEX_FORMAT_PATTERN_OUTSIDE_MAIN_CHARFIELD = REGEXP_EPP_LATINAN_EXTENDED_WITH_CONTROLCHARS;

        // Value ranges of the EP2 data elements.
        public const int MIN_VALUE_COUNTRY_CODE = 0;
        public const int MAX_VALUE_COUNTRY_CODE = 999;
        public const int MIN_VALUE_INFO_ITEM_LENGTH = 0;
        public const int MAX_VALUE_INFO_ITEM_LENGTH = 999;
        public const int MIN_VALUE_PAN_LENGTH = 0;
        public const int MAX_VALUE_PAN_LENGTH = 99;
        public const int MIN_VALUE_ITEM_AUTHORISATION_RESULT = 0;
        public const int MAX_VALUE_ITEM_AUTHORISATION_RESULT = 999;
        public const double MIN_VALUE_ITEM_AMOUNT = -999999999999.0;
        public const double MAX_VALUE_ITEM_AMOUNT = 999999999999.0;
        public const double MIN_VALUE_ITEM_DISCOUNT_AMOUNT = -999999999999.0;
        public const double MAX_VALUE_ITEM_DISCOUNT_AMOUNT = 999999999999.0;
        public const int MIN_VALUE_ITEM_QUANTITY = -99999999;
        public const int MAX_VALUE_ITEM_QUANTITY = 99999999;
        public const int MIN_VALUE_ITEM_QUANTITY_EXPONENT = 0;
        public const int MAX_VALUE_ITEM_QUANTITY_EXPONENT = 99;
        public const double MIN_VALUE_ITEM_UNIT_PRICE = -999999999999.0;
        public const double MAX_VALUE_ITEM_UNIT_PRICE = 999999999999.0;
        public const int MIN_VALUE_ITEM_UNIT_PRICE_EXPONENT = 0;
        public const int MAX_VALUE_ITEM_UNIT_PRICE_EXPONENT = 99;
    }
}
