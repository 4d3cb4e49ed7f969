/*
 * Wraps a payment-file status answer from the ELink service, together with the reference id it was
 * requested under, and converts it into the program's own PaymentFileInfo model.
 * GetPaymentFileInfo copies the file-level fields. It then builds one PaymentGroup per returned
 * payment group and fills each with PaymentDetail entries for the payments carrying the same
 * status. Both ReferenceId and PaymentFileInfo must be set before the conversion is called.
 */
using Raldatec.Modules.WelmeZo.ELink;
using FIBUExport.Connectivity.PaymentInfo;
using System;

namespace FIBUExport.Connectivity
{
    public class ElleliaPaymentInfo
    {
        public string ReferenceId { get; set; }
        public ZahlungsdateiInfo PaymentFileInfo { get; set; }

        /// <summary>
        /// A null message becomes an empty string; otherwise code and text are joined as "code:
        /// text", so code 12 and text "Invalid IBAN" give "12: Invalid IBAN".
        /// </summary>
        private string FormatMessage(Meldung message)
        {
            if (message == null)
                return string.Empty;

            return string.Format("{0}: {1}", message.code, message.inhalt);
        }


        public PaymentFileInfo GetPaymentFileInfo(Guid connectorId)
        {
            // PaymentFileInfo is dereferenced here without a null check, so calling this method
            // before the property is set throws NullReferenceException.
            PaymentFileInfo paymentFileInfo = new PaymentFileInfo(connectorId)
            {
                ReferenceId = this.ReferenceId,
                FileId = this.PaymentFileInfo.dateiId.ToString(),
                FileName = this.PaymentFileInfo.dateiname,
                FileStatus = this.PaymentFileInfo.dateiStatus.ToString(),
                TotalPaymentCount = this.PaymentFileInfo.anzahlZahlungen,
                EntryDate = this.PaymentFileInfo.einlieferdatum,
                Amount = this.PaymentFileInfo.totalbetrag,
                Message = this.FormatMessage(this.PaymentFileInfo.fehlermeldung)
            };

            // A null group list leaves PaymentGroups empty, and then no payments are copied at
            // all, even when zahlungen holds entries.
            if (this.PaymentFileInfo.zahlungsgruppen != null)
            {
                foreach (var zg in this.PaymentFileInfo.zahlungsgruppen)
                {
                    PaymentGroup paymentGroup = new PaymentGroup()
                    {
                        StatusText = zg.zahlungStatus.ToString(),
                        PaymentCount = zg.anzahlZahlungen,
                        Amount = zg.totalbetrag,
                        Currency = zg.waehrungCode
                    };

                    // Maps the service status to three buckets: Ausgefuehrt to Done, InArbeit to
                    // Pending, and every other status value to Error.
                    switch (zg.zahlungStatus)
                    {
                        case PostenStatus.Ausgefuehrt:
                            paymentGroup.StatusType = StatusType.Done;
                            break;
                        case PostenStatus.InArbeit:
                            paymentGroup.StatusType = StatusType.Pending;
                            break;
                        default:
                            paymentGroup.StatusType = StatusType.Error;
                            break;
                    }

                    // Payments are matched to a group only by equal status. With one Ausgefuehrt
                    // group and one InArbeit group, an InArbeit payment lands only in the second,
                    // and a payment whose status has no group is left out.
                    if (this.PaymentFileInfo.zahlungen != null)
                    {
                        foreach (var z in this.PaymentFileInfo.zahlungen)
                        {
                            if (z.zahlungStatus == zg.zahlungStatus)
                            {
                                // The four beneficiary lines are joined with single spaces and
                                // only the ends are trimmed. Parts "Muster AG", "", "", "" give
                                // "Muster AG", while an empty middle part leaves a double space
                                // inside.
                                PaymentDetail pd = new PaymentDetail(z.zahlungId)
                                {
                                    Amount = z.betrag,
                                    ExecutionDate = z.ausfuehrungsdatum,
                                    Beneficiary = string.Format("{0} {1} {2} {3}", z.beguenstigter1, z.beguenstigter2,
                                                                               z.beguenstigter3, z.beguenstigter4).Trim(),
                                    ClientId = z.kundenId.Trim(),
                                    SenderId = z.auftraggeberId.Trim(),
                                    Currency = z.waehrungCode,
                                    LoadAccountNumber = z.belastungskontoNummer,
                                    RefNumber = z.referenznummer
                                };

                                // The Specified flag tells whether the optional sequence id was
                                // present; without it, SequenceId keeps its default.
                                if (z.sequenzIdSpecified)
                                    pd.SequenceId = z.sequenzId.ToString();

                                // Messages are appended in a fixed order: corrections, then
                                // warnings, then errors, each in the service's order; a null list
                                // is skipped.
                                if (z.korrekturen != null)
                                {
                                    foreach (var c in z.korrekturen)
                                    {
                                        pd.Messages.Add(new PaymentMessage(MessageType.Correction)
                                        {
                                            Code = c.code,
                                            Text = c.inhalt
                                        });
                                    }
                                }

                                if (z.warnungen != null)
                                {
                                    foreach (var w in z.warnungen)
                                    {
                                        pd.Messages.Add(new PaymentMessage(MessageType.Warning)
                                        {
                                            Code = w.code,
                                            Text = w.inhalt
                                        });
                                    }
                                }

                                if (z.fehler != null)
                                {
                                    foreach (var f in z.fehler)
                                    {
                                        pd.Messages.Add(new PaymentMessage(MessageType.Error)
                                        {
                                            Code = f.code,
                                            Text = f.inhalt
                                        });
                                    }
                                }

                                paymentGroup.PaymentDetails.Add(pd);
                            }
                        }
                    }

                    paymentFileInfo.PaymentGroups.Add(paymentGroup);
                }
            }

            return paymentFileInfo;
        }
    }
}
