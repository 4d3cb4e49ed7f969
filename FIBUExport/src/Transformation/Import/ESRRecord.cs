/*
 * Describes two fixed-length text records: a detail record with one entry per line and a total
 * record that closes the set. Each public field declares one column, and the number passed in is
 * its width in characters. The string given to the constructor is handed unchanged to the base
 * record class.
 */
using FIBUExport.Common;
using FIBUExport.Configuration;

namespace FIBUExport.Transformation.Import
{
    public class ESRDetailRecord : Raldatec.FixedLengthRecords.FixedRecord
    {
        /// <summary>
        /// Ahead of the three yyMMdd dates the fields take 3+9+6+20+1+10+10 = 59 characters. The
        /// fields after the dates take 10+9+4+26 = 49. If each date fills six characters, the whole
        /// record comes to 126.
        /// </summary>
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField Transaktionsart = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(3);
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField PostTeilnehmerNummer = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(9);
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField ReferenzInterneTeilnehmerNummer = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(6);
        public Raldatec.FixedLengthRecords.FixedTextField ReferenzNummer = new Raldatec.FixedLengthRecords.FixedTextField(20);
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField ReferenzPruefziffer = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(1);
        /// <summary>
        /// Betrag is declared unsigned, so this layout carries no sign for the amount.
        /// </summary>
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField Betrag = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(10);
        public Raldatec.FixedLengthRecords.FixedTextField Reserve1 = new Raldatec.FixedLengthRecords.FixedTextField(10);
        public Raldatec.FixedLengthRecords.FixedDateField AufgabeDatum = new Raldatec.FixedLengthRecords.FixedDateField("yyMMdd");
        public Raldatec.FixedLengthRecords.FixedDateField Buchungsdatum = new Raldatec.FixedLengthRecords.FixedDateField("yyMMdd");
        public Raldatec.FixedLengthRecords.FixedDateField ValutaDatum = new Raldatec.FixedLengthRecords.FixedDateField("yyMMdd");
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField Bankreferenz = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(10);
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField Reserve2 = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(9);
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField PostBareinzahlungsTaxen = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(4);
        /// <summary>
        /// Filler pads the record to its full length and carries no data.
        /// </summary>
        public Raldatec.FixedLengthRecords.FixedTextField Filler = new Raldatec.FixedLengthRecords.FixedTextField(26);

        public ESRDetailRecord(string record)
            : base(record)
        {
        }
    }

    public class ESRTotalRecord : Raldatec.FixedLengthRecords.FixedRecord
    {
        /// <summary>
        /// Before the date the fields take 3+9+27+12+12 = 63 characters, and after it 9+9+39 = 57.
        /// With a six-character yyMMdd date this total record is also 126 characters long, the same
        /// length as the detail record.
        /// </summary>
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField Transaktionsart = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(3);
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField PostTeilnehmerNummer = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(9);
        public Raldatec.FixedLengthRecords.FixedTextField Sortierschluessel = new Raldatec.FixedLengthRecords.FixedTextField(27);
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField TotalBetrag = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(12);
        /// <summary>
        /// AnzDetailRecords and TotalBetrag are twelve digits wide, wider than the detail record's
        /// ten-digit Betrag.
        /// </summary>
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField AnzDetailRecords = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(12);
        public Raldatec.FixedLengthRecords.FixedDateField ErstellungsDatum = new Raldatec.FixedLengthRecords.FixedDateField("yyMMdd");
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField TotalPostBareinzahlungsTaxen = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(9);
        public Raldatec.FixedLengthRecords.FixedUnsignedNumericField Reserve1 = new Raldatec.FixedLengthRecords.FixedUnsignedNumericField(9);
        public Raldatec.FixedLengthRecords.FixedTextField Filler = new Raldatec.FixedLengthRecords.FixedTextField(39);

        public ESRTotalRecord(string record)
            : base(record)
        {
        }
    }
}
