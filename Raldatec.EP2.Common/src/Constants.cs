/*
 * Holds the XML namespaces used to find elements in EP2 messages, the date and time format
 * strings, and the text for each known EP2 error code. The namespaces are compared against element
 * and attribute names by the message peeker and the DOL builder. GetErrorMessage is what
 * Ep2ErrorException uses to build its message when it is given only a code. All members are
 * static, so there is no state to set up and no call order to keep.
 */
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common
{
    public static class Constants
    {
        /// <summary>
        /// Elements are looked up as this namespace plus a local name, so an element with the right
        /// local name in another namespace is not matched.
        /// </summary>
        public static readonly XNamespace ep2Namespace = "http://www.eftpos2000.ch";
        public static readonly XNamespace miteNamespace = "http://www.atorex.com/mite";
        public static readonly XNamespace tkcNamespace = "http://www.telekurs.com";

        /// <summary>
        /// Compared against an attribute's prefix to recognise prefixed namespace declarations such
        /// as xmlns:x on the root element.
        /// </summary>
        public const string XmlNamspaceDefinitionPrefix = "xmlns";
        /// <summary>
        /// Eight-digit date pattern, so a date like the 5th of March of some year formats as year,
        /// then 03, then 05.
        /// </summary>
        public const string Ep2DateFormat = "yyyyMMdd";
        /// <summary>
        /// 24-hour time pattern with no separators, giving six digits.
        /// </summary>
        public const string Ep2TimeFormat = "HHmmss";

        /// <summary>
        /// Maps each listed code to a fixed sentence through the switch below.
        /// </summary>
        public static string GetErrorMessage(ErrorCode errorCode)
        {
            string msg;
            switch (errorCode)
            {
                case ErrorCode.NoDataFound:
                    msg = "No data found";
                    break;
                case ErrorCode.MissingMandatoryElementsInMessage:
                    msg = "Missing mandatory elements in message";
                    break;
                case ErrorCode.MessageDataCanNotBeInterpreted:
                    msg = "Message contains data, that can not be interpreted";
                    break;
                case ErrorCode.UnexpectedMessage:
                    msg = "Unexpected message received";
                    break;
                case ErrorCode.DataOutsideExpectedRange:
                    msg = "Message contains data outside expected range";
                    break;
                case ErrorCode.FileNotAvailable:
                    msg = "File not available (request was to early or processing delayed or no transaction were processed during the requested period)";
                    break;
                case ErrorCode.AccessDenied:
                    msg = "Access denied";
                    break;
                case ErrorCode.IncorrectMac:
                    msg = "Incorrect MAC";
                    break;
                case ErrorCode.MessageContainsExcessDataElements:
                    msg = "Message contains excess data elements";
                    break;
                case ErrorCode.InternalSystemError:
                    msg = "Internal system error";
                    break;
                case ErrorCode.IncorrectMessageLength:
                    msg = "Incorrect message length";
                    break;
                case ErrorCode.TimeoutDuringWaitingForMessage:
                    msg = "Timeout during waiting for message";
                    break;
                case ErrorCode.HeaderInvalid:
                    msg = "Header invalid";
                    break;
                case ErrorCode.SecurityError:
                    msg = "Security error";
                    break;
                case ErrorCode.WrongVersion:
                    msg = "Wrong version";
                    break;
                case ErrorCode.NoRAFAvailableForThisMerchant:
                    msg = "RAF not ordered for this <Merchant Identifier> - no RAF available for this merchant";
                    break;
                case ErrorCode.TerminalStatusBusy:
                    msg = "Terminal status busy, no further processing possible";
                    break;
                case ErrorCode.TerminalStateIsAlreadyActivated:
                    msg = "Terminal state is already activated";
                    break;
                // Any code not listed, including an integer cast to ErrorCode that has no named
                // member, ends up here.
                default:
                    // The format "d" prints the numeric value and the plain interpolation prints
                    // the name. For an unnamed value, both are the same number.
                    msg = $"Unclassified EP2 Error received: {errorCode:d} ({errorCode})";
                    break;
            }

            return msg;
        }
    }

}
