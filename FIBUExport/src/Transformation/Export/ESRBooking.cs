/*
 * Turns one ESR detail record into a booking with a single detail booking, and fills booking text
 * templates from that record's fields. The constructor picks the detail rule from the first nine
 * characters of the reference number and books the record's amount, negated for payment reversals.
 * The booking and valuta dates both come from the record's valuta date. ESRDetailBooking reaches
 * the record through its ESRBooking and resolves %-codes in the rule text into those record
 * fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using FIBUExport.Configuration.Export;
using FIBUExport.Configuration.Export.ESR;
using FIBUExport.Transformation.Import;

namespace FIBUExport.Transformation.Export
{
    public class ESRBooking : Booking
    {
        private ESRDetailRecord esrDetailRecord;

        public ESRBooking(ESRBookingRule bookingRule,
                         ESRDetailRecord esrDetailRecord) : base(bookingRule)
        {
            // The first nine characters of the reference text are parsed as a number to choose the
            // rule, so "000012345..." looks up 12345; a text shorter than nine characters or
            // holding non-digits there throws before any rule is tried.
            ESRDetailRule detailRule = bookingRule.getDetailRule(
                long.Parse(esrDetailRecord.ReferenzNummer.Text.Substring(0, 9)));

            // With no matching rule no booking can be built, so construction stops with an
            // exception that carries the parsed key.
            if (detailRule == null)
            {
                throw (new Exception(
                    string.Format("The value of property '{0}' doesn't implement the IComparable Interface.",
                                   long.Parse(esrDetailRecord.ReferenzNummer.Text.Substring(0, 9)))));
            }

            this.esrDetailRecord = esrDetailRecord;

            // Exactly one detail booking is created, which is why the amount below is always
            // written to index 0.
            detailBookings.Add(new ESRDetailBooking(detailRule, this));

            // A transaction type ending in "5" is a reversal, so with an amount of 100 and an
            // amountFactor of 1 the detail booking receives -100.
            if (esrDetailRecord.Transaktionsart.Text.EndsWith("5")) //Zahlungsrückgang
            {
                detailBookings[0].addAmount((esrDetailRecord.Betrag.Value * amountFactor) * -1);
            }
            else //normale Zahlung
            {
                detailBookings[0].addAmount(esrDetailRecord.Betrag.Value * amountFactor);
            }
        }
        public override System.DateTime BookingDate
        {
            get
            {
                return esrDetailRecord.ValutaDatum.Date;
            }
        }

        /// <summary>
        /// Returns BookingDate, so the valuta and booking dates are always equal.
        /// </summary>
        public override System.DateTime ValutaDate
        {
            get
            {
                return BookingDate;
            }
        }
        public ESRDetailRecord ESRDetailRecord
        {
            get { return esrDetailRecord; }
        }
    }

    public class ESRDetailBooking : DetailBooking
    {

        public ESRDetailBooking(ESRDetailRule detailRule, ESRBooking booking) : base(detailRule,booking)
        {
        }

 
        /// <summary>
        /// Base rule substitution runs first, then each "%x" pair is replaced by an ESR field;
        /// letters are matched case-insensitively, and a letter with no case below drops both
        /// characters.
        /// </summary>
        public override string BuildText(string value)
        {
            value = BuildRuleText(value);

            StringBuilder bufferStrB = new StringBuilder();

            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '%')
                {
                    i++;

                    char currentVarCode = value.ToLower()[i];

                    switch (currentVarCode)
                    {
                        case '%':
                            {
                                bufferStrB.Append('x');
                                break;
                            }

                        #region regionESR

                        case 'a': //Aufgabedatum
                            {
                                bufferStrB.Append(((ESRBooking)booking).ESRDetailRecord.AufgabeDatum.Date.ToString("dd.MM.yyyy"));
                                break;
                            }

                        case 'b': //Buchungsdatum
                            {
                                bufferStrB.Append(((ESRBooking)booking).ESRDetailRecord.Buchungsdatum.Date.ToString("dd.MM.yyyy"));
                                break;
                            }

                        case 'i': //Bankreferenz
                            {
                                bufferStrB.Append(((ESRBooking)booking).ESRDetailRecord.Bankreferenz.Value.ToString());
                                break;
                            }

                        case 'p': //Posteilnehmernummer
                            {
                                bufferStrB.Append(((ESRBooking)booking).ESRDetailRecord.PostTeilnehmerNummer.Value.ToString());
                                break;
                            }

                        case 'r': //Referenznummer
                            {
                                // Leading zeros are stripped before the check digit is appended,
                                // so reference "000000012" with check digit "7" gives "127".
                                bufferStrB.Append(((ESRBooking)booking).ESRDetailRecord.ReferenzNummer.Text.TrimStart(new char[] { '0' }).ToString());
                                bufferStrB.Append(((ESRBooking)booking).ESRDetailRecord.ReferenzPruefziffer.Text);
                                break;
                            }

                        case 't': //Transaktionsart
                            {
                                bufferStrB.Append(((ESRBooking)booking).ESRDetailRecord.Transaktionsart.Value.ToString());
                                break;
                            }

                        case 'v': //Valutadatum
                            {
                                bufferStrB.Append(((ESRBooking)booking).ESRDetailRecord.ValutaDatum.Date.ToString("dd.MM.yyyy"));
                                break;
                            }


                        #endregion

                        default:
                            break;
                    }
                }
                else
                {
                    bufferStrB.Append(value[i]);
                }
            }
            //change line break to space
            return Regex.Replace(Regex.Replace(bufferStrB.ToString(), BuildTextRegEx, " "), @"[\s]+", " ");
        }
    }
}
