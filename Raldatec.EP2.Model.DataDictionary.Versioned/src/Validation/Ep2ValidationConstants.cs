/*
 * Regular expressions, a date format and numeric bounds used to check ep2 field values. Every
 * pattern is anchored with ^ and $, so it must match the whole value, and most of them, including
 * the Optional variants, also accept the empty string.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Validation
{
    /// <summary>
    /// Validation criteria and constants based on ep2 specification.
    /// See ISO8583-1:2003, Section 3.2, "Values and subvalues defined in this standard", Figure 3 - Character string actual value.
    /// See ISO8583-1:2003, Annex E, "Code sets", "Character sets".
    /// </summary>
    public class Ep2ValidationConstants
    {
        /// <summary>
        /// .NET custom format: four-digit year, two-digit month, two-digit day, eight digits in
        /// all.
        /// </summary>
        public const string Ep2DateFormat = "yyyyMMdd";

        public const string AnsRegex = @"^[\u0000-\u007E|\u00A0-\u00FF]*$";               // Control Characters          ::= [\x00-\x1F] [\x7F-\x9F]
                                                                                          // InclusiveAlphaNumericSpace  ::= [\x20-\x7E] [\xA0-\xFF]
        public const string AnseRegex = @"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$";
                                                                                          // Control Characters          ::= [\x00-\x1F] [\x7F-\x9F]
                                                                                          // InclusiveAlphaNumericSpace  ::= [\x20-\x7E] [\xA0-\xFF]
                                                                                          // ExtendedAlphaNumericSpace   ::= [\xA0-\x24F] [\x370-\x04FF] [\x590-\x5FF] [\x1E00-\x1EFF] [\x2000-2064]
        public const string AnRegex = @"^[A-Za-z0-9]*$";                                  // AlphaNumericSpace           ::= [\x41-\x5A] [\x61-\x7A]
        public const string ARegex = @"^[A-Za-z]*$";                                      // AlphaSpace                  ::= [\x41-\x5A] [\x61-\x7A]
        public const string UanRegex = @"^[A-Z0-9]*$";                                    // UpperAlphaNumericSpace      ::= [\x41-\x5A]
        public const string NRegex = @"^[0-9]*$";                                         // NumericSpace                ::= [\x30-\x39]
        /// <summary>
        /// Letters and digits followed only by trailing spaces: "AB12  " matches, "AB 12" does not.
        /// </summary>
        public const string Iso8583AnpRegex = @"^[A-Za-z0-9]*[ ]*$";                      // ISO8583-1:2003 alphanumeric fields (2.4.1, Table 3 Note k.: "...")
        public const string EmptyRegex = @"^$";

        /// <summary>
        /// One to eight upper-case letters or digits, then exactly seven digits, so 8 to 15
        /// characters; "ABC1234567" matches as ABC plus 1234567.
        /// </summary>
        public const string MerchantIdRegex = @"^[A-Z0-9]{1,8}[0-9]{7}$";
        public const string OptionalMerchantIdRegex = @"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)";
        /// <summary>
        /// Exactly eight characters: four upper-case letters or digits, then four digits, e.g.
        /// "AB120001".
        /// </summary>
        public const string TerminalIdRegex = @"^[A-Z0-9]{4}[0-9]{4}$";
        public const string OptionalTerminalIdRegex = @"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)";
        
        /// <summary>
        /// Month is limited to 01-12 and day to 01-31 regardless of month, so a month of 13 or a
        /// day of 32 fails; the empty string matches.
        /// </summary>
        public const string ExpDateRegex = @"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$";            // yyMMdd
        /// <summary>
        /// Hours 00-23, minutes and seconds 00-59: "235959" matches, "240000" does not; the empty
        /// string also matches.
        /// </summary>
        public const string TimeRegex = @"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$";                         // HHmmss
        
        public const string HexRegex = @"^[0-9A-Fa-f]*$";
        /// <summary>
        /// Nine to 19 digits, the separator D, a two-digit year, a month 01-12, up to 26 further
        /// digits and an optional final F.
        /// </summary>
        public const string Track2Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$";
        /// <summary>
        /// Exactly three characters, each a digit or a lower-case x.
        /// </summary>
        public const string ServiceCodeMaskRegex = @"^[x0-9]{3}$";

        public const int PortNumberMinimum = 1;
        public const int PortNumberMaximum = 65535;

        /// <summary>
        /// Each NnMaximum is the largest value with n decimal digits, e.g. N3Maximum = 999; the
        /// type widens to int and then long once short and int can no longer hold it.
        /// </summary>
        public const short N1Maximum = 9;           
        public const short N2Maximum = 99;          
        public const short N3Maximum = 999;         
        public const short N4Maximum = 9999;        
        public const int N5Maximum = 99999;         
        public const int N6Maximum = 999999;        
        public const int N7Maximum = 9999999;       
        public const int N8Maximum = 99999999;      
        public const int N9Maximum = 999999999;    
        public const long N10Maximum = 9999999999;  
        public const long N11Maximum = 99999999999; 
        public const long N12Maximum = 999999999999;
        public const long N13Maximum = 9999999999999;
        public const long N14Maximum = 99999999999999;
        public const long N15Maximum = 999999999999999;
        public const long N16Maximum = 9999999999999999;

        /// <summary>
        /// Each minimum is the negative of the matching maximum, giving symmetric ranges such as
        /// -99999 to 99999 for five digits.
        /// </summary>
        public const int N5Minimum = -99999;                // +/- 9.(5)
        public const int N7Minimum = -9999999;              // +/- 9.(7)
        public const int N8Minimum = -99999999;             // +/- 9.(8)
        public const long N12Minimum = -999999999999;       // +/- 9.(12)
        public const long N16Minimum = -9999999999999999;   // +/- 9.(16)

        /// <summary>
        /// One or more digits, optionally followed by a dot or comma and one to nine fraction
        /// digits: "12,5" matches, "-1" and "12." do not.
        /// </summary>
        public const string D18_9Regex = @"^[0-9]+([\.,\,][0-9]{1,9})?$";
    }
}
