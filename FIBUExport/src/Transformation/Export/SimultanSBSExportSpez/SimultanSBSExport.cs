/*
 * Builds a line-based text file with one record per detail booking of each non-ignored booking,
 * and writes it with the default encoding when saveFile is set. Each record is a fixed sequence of
 * lines: type, voucher number, date, two account blocks, amounts, two cost-center analysis lines,
 * capture date and two blank lines. run writes the record frame and calls addSourceAccountInfo for
 * the booking's own account and addDestinationAccountInfo for the detail's account, in an order
 * set by the booking's debit/credit flag. Net amounts follow the same VAT rules in run and in both
 * helpers, so a change to one branch has to be repeated in the others.
 */
using System.Text;
using System.IO;
using FIBUExport.Configuration;
using FIBUExport.Resources;
using FIBUExport.Common;
using FIBUExport.Configuration.VATCodeFolder;
using System;

namespace FIBUExport.Transformation.Export.SimultanSBSExportSpez
{
    /// <summary>
    /// Implementierung des Sage200/Simultan SBS spezial Export.
    /// </summary>
    [ExportInfo(true, "Sage 200 / Simultan SBS Spezial", "2CE056E3-D880-480b-89FF-23961114A3FE", ".sbs", ExportGroup.Sage, VATExportType.Dual)]
    [MandatoryElements(1, "S231")]
    [OptionalElements(2, "S232")]
    [ExportSpeciality(new ExpSpecType[] { ExpSpecType.LoaderRequired })]
    public class SimultanSBSExport : Export
    {
        // Marker strings placed inside lines. The analysis lines below join a cost center and the
        // keyword CALCULATE with two SUBFIELD_SEPARATOR markers and end with FIELD_SEPARATOR.
        public const string RECORD_SEPARATOR = "{!}";
        public const string FIELD_SEPARATOR = "{>}";
        public const string SUBFIELD_SEPARATOR = "{<}";
        public const string HELP_SEPARATOR = "{-}";

        /// <summary>
        /// Konstruktor
        /// </summary>
        public SimultanSBSExport()
            : base()
        {
        }

        /// <summary>
        /// Ausfuehrung des Dokument-Transformation
        /// </summary>
        public override void run(string filename, bool saveFile, System.Collections.Generic.List<MessageObject> resultMessages)
        {
            // The whole file is built in memory and written only at the end, so any exception
            // thrown inside the loop leaves no file behind.
            var fileContent = new StringBuilder();
            // Captured once, so every record in the file carries the same capture date.
            var currentTimeStamp = DateTime.Now;

            // Create the bookings
            foreach (Booking booking in strategy.Bookings)
            {
                if (!booking.Ignore)
                {
                    ExportHelper.SanityChecks(booking, this);

                    // Create the booking details
                    foreach (DetailBooking detailBooking in booking.DetailBookings)
                    {
                        // Each detail booking becomes its own record. A booking with no details
                        // writes no record but still produces an info message. The first line is
                        // the record type, which is 0 here.
                        fileContent.Append("0"); // Typ
                        fileContent.AppendLine();
                        fileContent.Append(detailBooking.VoucherNumberString);
                        fileContent.AppendLine();
                        // The date comes from the detail booking, formatted as yyyyMMdd.
                        fileContent.Append(detailBooking.BookingDate.ToString("yyyyMMdd"));
                        fileContent.AppendLine();

                        // The debit side's block is written first. For a debit booking that is the
                        // booking's own account; for any other flag it is the detail's account.
                        if(booking.DCFlag == DCFlagType.Debit)
                        {
                            addSourceAccountInfo(booking, detailBooking, fileContent);
                            addDestinationAccountInfo(booking, detailBooking, fileContent);
                        }
                        else
                        {
                            addDestinationAccountInfo(booking, detailBooking, fileContent);
                            addSourceAccountInfo(booking, detailBooking, fileContent);
                        }

                        // Betrag 1
                        fileContent.AppendLine();
                        // An empty line and then the constant 1 come before the two amount lines.
                        // Every branch below writes the same value on both amount lines.
                        fileContent.Append("1");
                        fileContent.AppendLine();

                        // The main booking's VAT setting decides first; only when it has none does
                        // the detail's own VAT apply. An exclusive code means the amount is
                        // already net, so it is written unchanged.
                        if (booking.VATRequired)
                        {
                            if(booking.VATExclusive)
                            {
                                fileContent.Append(ExportHelper.FormatAmount(detailBooking.Amount)); // Bruttowert
                                fileContent.AppendLine();
                                fileContent.Append(ExportHelper.FormatAmount(detailBooking.Amount)); // Bruttowert
                                fileContent.AppendLine();
                            }
                            else
                            {
                                // The booking's VAT rate is applied to each detail amount, so
                                // with several details each record loses only its own share.
                                fileContent.Append(ExportHelper.FormatAmount(ExportHelper.GetAmountVATExclusive(detailBooking.Amount, booking.VATCode, booking.VATExclusive)));
                                fileContent.AppendLine();
                                fileContent.Append(ExportHelper.FormatAmount(ExportHelper.GetAmountVATExclusive(detailBooking.Amount, booking.VATCode, booking.VATExclusive)));
                                fileContent.AppendLine();
                            }
                        }
                        else
                        {
                            if (detailBooking.VATRequired)
                            {
                                if (detailBooking.VATExclusive)
                                {
                                    fileContent.Append(ExportHelper.FormatAmount(detailBooking.Amount));
                                    fileContent.AppendLine();
                                    fileContent.Append(ExportHelper.FormatAmount(detailBooking.Amount));
                                    fileContent.AppendLine();
                                }
                                else
                                {
                                    // For an inclusive detail code the VAT part is subtracted. For
                                    // example, an amount of 10800 with a VAT part of 800 writes
                                    // 10000 before FormatAmount renders it.
                                    fileContent.Append(ExportHelper.FormatAmount(detailBooking.Amount - detailBooking.GetAmountVAT(false)));
                                    fileContent.AppendLine();
                                    fileContent.Append(ExportHelper.FormatAmount(detailBooking.Amount - detailBooking.GetAmountVAT(false)));
                                    fileContent.AppendLine();
                                }
                            }
                            else
                            {
                                fileContent.Append(ExportHelper.FormatAmount(detailBooking.Amount));
                                fileContent.AppendLine();
                                fileContent.Append(ExportHelper.FormatAmount(detailBooking.Amount));
                                fileContent.AppendLine();
                            }
                        }

                        // Analysen
                        if(booking.DCFlag == DCFlagType.Debit)
                        {
                            // Soll
                            if (booking.RequiresCostCenter)
                            {
                                // First analysis line, for the debit side. When a cost center is
                                // required it holds the cost center, two subfield separators,
                                // CALCULATE and a field separator; otherwise the line is empty,
                                // but it still exists so line positions stay fixed.
                                fileContent.Append(booking.Element2);
                                fileContent.Append(SUBFIELD_SEPARATOR);
                                fileContent.Append(SUBFIELD_SEPARATOR);
                                fileContent.Append("CALCULATE");
                                fileContent.Append(FIELD_SEPARATOR);
                            }
                            // Ends the first analysis line whether or not it has content.
                            fileContent.AppendLine();

                            // Haben
                            if (detailBooking.RequiresCostCenter)
                            {
                                // The second line is the credit side, which here holds the detail
                                // booking's cost center.
                                fileContent.Append(detailBooking.Element2);
                                fileContent.Append(SUBFIELD_SEPARATOR);
                                fileContent.Append(SUBFIELD_SEPARATOR);
                                fileContent.Append("CALCULATE");
                                fileContent.Append(FIELD_SEPARATOR);
                            }
                            fileContent.AppendLine();
                        }
                        else
                        {
                            // Soll
                            if (detailBooking.RequiresCostCenter)
                            {
                                // For a credit booking the roles swap: the detail's cost center
                                // goes on the first (debit) line and the booking's on the second,
                                // matching the account block order above.
                                fileContent.Append(detailBooking.Element2);
                                fileContent.Append(SUBFIELD_SEPARATOR);
                                fileContent.Append(SUBFIELD_SEPARATOR);
                                fileContent.Append("CALCULATE");
                                fileContent.Append(FIELD_SEPARATOR);
                            }
                            fileContent.AppendLine();

                            // Haben
                            if (booking.RequiresCostCenter)
                            {
                                fileContent.Append(booking.Element2);
                                fileContent.Append(SUBFIELD_SEPARATOR);
                                fileContent.Append(SUBFIELD_SEPARATOR);
                                fileContent.Append("CALCULATE");
                                fileContent.Append(FIELD_SEPARATOR);
                            }
                            fileContent.AppendLine();
                        }

                        // Erfassungsdatum
                        fileContent.Append(currentTimeStamp.ToString("yyyyMMdd"));
                        // Ends the capture-date line; the two empty lines that follow close the
                        // record.
                        fileContent.AppendLine();

                        // Trailing Lines
                        fileContent.AppendLine();
                        fileContent.AppendLine();
                    }

                    // One summary per booking, not per record: a label, the posting type padded to
                    // 18 characters, the detail count and the formatted amount.
                    var infoMessage = string.Empty;
                    infoMessage += Resource.GetString("S133") + ": ";
                    infoMessage += string.Format("{0,-18} ", booking.Posting == PostingType.Compound ? Resource.GetString("S770") : Resource.GetString("S769"));
                    infoMessage += ", " + string.Format(Resource.GetString("S767"), booking.DetailBookings.Count);
                    infoMessage += ", " + string.Format(Resource.GetString("S768"), booking.FormattedAmount);

                    resultMessages.Add(new InfoMessage(Classification.INFORMATION, Resource.GetString("S043"), infoMessage));
                }
            }

            if (saveFile)
            {
                // append is false, so an existing file is overwritten. Encoding.Default makes the
                // bytes depend on the runtime's and machine's default encoding.
                StreamWriter fw = new StreamWriter(filename, false, System.Text.Encoding.Default);
                fw.Write(fileContent.ToString());
                fw.Flush();
                fw.Close();
            }
        }

        // Writes the six-line block for the booking's own account: account number, booking text,
        // an empty line, the constant 1, the net amount and a VAT code line. The amount comes from
        // the detail booking, so the booking's side is split across records to match each detail.
        private void addSourceAccountInfo(Booking booking, DetailBooking detailBooking, StringBuilder sb)
        {
            sb.Append(booking.Element1.AccountNo);
            sb.AppendLine();
            sb.Append(booking.BookingText);
            sb.AppendLine();
            sb.AppendLine(); // line 3 not used
            // Currency for Sage 50, currency key for Sage 200
            sb.Append("1");
            sb.AppendLine();
            // Without booking VAT, the detail's VAT part is still subtracted when the detail has
            // VAT; for example, 10800 with a VAT part of 800 gives 10000. With booking VAT, an
            // exclusive code keeps the amount and an inclusive one goes through the helper.
            if (!booking.VATRequired)
            {
                if (detailBooking.VATRequired)
                {
                    sb.Append(ExportHelper.FormatAmount(detailBooking.Amount - detailBooking.GetAmountVAT(false))); // Nettowert
                    sb.AppendLine();
                }
                else
                {
                    sb.Append(ExportHelper.FormatAmount(detailBooking.Amount)); // Nettowert
                    sb.AppendLine();
                }
            } else
            {
                if(booking.VATExclusive)
                {
                    sb.Append(ExportHelper.FormatAmount(detailBooking.Amount));
                    sb.AppendLine();
                }
                else
                {
                    sb.Append(ExportHelper.FormatAmount(ExportHelper.GetAmountVATExclusive(detailBooking.Amount, booking.VATCode, booking.VATExclusive)));
                    sb.AppendLine();
                }
            }
            // The VAT code line is left empty when the booking has no VAT, keeping the block at
            // six lines.
            if (booking.VATRequired)
            {
                sb.Append(booking.VATCode.Code); // MwSt-Cod
            }
            sb.AppendLine();
        }

        // Same six-line layout for the detail booking's account. The booking text still comes from
        // the main booking, and here the detail's VAT setting decides first, falling back to the
        // booking's.
        private void addDestinationAccountInfo(Booking booking, DetailBooking detailBooking, StringBuilder sb)
        {
            sb.Append(detailBooking.Element1.AccountNo);
            sb.AppendLine();
            sb.Append(booking.BookingText);
            sb.AppendLine();
            sb.AppendLine(); // line 3 not used
            // Currency for Sage 50, currency key for Sage 200
            sb.Append("1");
            sb.AppendLine();
            if (!detailBooking.VATRequired)
            {
                if (booking.VATRequired)
                {
                    sb.Append(ExportHelper.FormatAmount(booking.VATExclusive ? detailBooking.Amount : ExportHelper.GetAmountVATExclusive(detailBooking.Amount, booking.VATCode, booking.VATExclusive))); // Nettowert
                    sb.AppendLine();
                }
                else
                {
                    sb.Append(ExportHelper.FormatAmount(detailBooking.Amount)); // Nettowert
                    sb.AppendLine();
                }
            }
            else
            {
                if (detailBooking.VATExclusive)
                {
                    sb.Append(ExportHelper.FormatAmount(detailBooking.Amount));
                    sb.AppendLine();
                }
                else
                {
                    sb.Append(ExportHelper.FormatAmount(detailBooking.Amount - detailBooking.GetAmountVAT(false)));
                    sb.AppendLine();
                }
            }
            // Only the detail's code is written here, so a VAT code set only on the main booking
            // appears in the source block and not in this one.
            if (detailBooking.VATRequired)
            {
                sb.Append(detailBooking.VATCode.Code); // MwSt-Cod
            }
            sb.AppendLine();
        }

    }
}
