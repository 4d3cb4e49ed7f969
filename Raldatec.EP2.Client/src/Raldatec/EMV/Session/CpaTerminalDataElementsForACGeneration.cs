using System;
using Raldatec.EMV.Common;

namespace Raldatec.EMV.Session
{
    /// <summary>
    /// Terminal data a card application takes into its application cryptogram (the CDOL data of
    /// the common payment application).
    /// </summary>
    public class CpaTerminalDataElementsForACGeneration
    {
        public long AmountAuthorised { get; set; }

        public long? AmountOther { get; set; }

        public short? TerminalCountryCode { get; set; }

        public short TransactionCurrencyCode { get; set; }

        public DateTime TransactionDateTime { get; set; }

        public byte TransactionType { get; set; }

        public TerminalVerificationResults Tvr { get; set; }

        public int UnpredictableNumber { get; set; }
    }
}
