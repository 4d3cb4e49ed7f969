/*
 * Turns a pain.001 credit transfer initiation document into a PaymentFileInfo entry, looked up or
 * created by the group header message id through the BaseMapper helpers. Each payment instruction
 * becomes a PaymentGroup and each of its transactions a PaymentDetail, all set to pending. Totals
 * are summed from the details up into the groups and from the groups up into the file before the
 * entry is added to PaymentFileInfoPool.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FIBUExport.Connectivity.EBICS.Models.Pain001;
using FIBUExport.Connectivity.PaymentInfo;

namespace FIBUExport.Connectivity.EBICS.Mappers
{
    public class Pain001Mapper : BaseMapper
    {
        public void MapToPaymentFileInfo(string connector, string fileName, Pain001Document pain001Document)
        {
            // A null document records nothing.
            if (pain001Document == null)
            {
                return;
            }

            var paymentFileInfo = GetOrCreatePaymentFileInfo(pain001Document.CstmrCdtTrfInitn.GrpHdr.MsgId);
            paymentFileInfo.FileName = Path.GetFileName(fileName);
            paymentFileInfo.Institute = connector;
            // Each import sets the file status to pending and both the entry and last update dates
            // to today, even for an existing entry.
            paymentFileInfo.FileStatus = GetStatusText(StatusType.Pending);
            paymentFileInfo.EntryDate = System.DateTime.Today;
            paymentFileInfo.LastUpdateDate = System.DateTime.Today;

            if (pain001Document.CstmrCdtTrfInitn?.PmtInf != null && pain001Document.CstmrCdtTrfInitn.PmtInf.Any())
            {
                MapToPaymentGroups(pain001Document.CstmrCdtTrfInitn.PmtInf, paymentFileInfo.PaymentGroups);
            }

            if (paymentFileInfo.PaymentGroups.Any())
            {
                // Totals are summed over every group in the list; for example, groups of 2
                // payments (100.00) and 3 payments (50.00) give 5 payments and 150.00.
                paymentFileInfo.TotalPaymentCount = paymentFileInfo.PaymentGroups.Sum(paymentGroup => paymentGroup.PaymentCount);
                paymentFileInfo.Amount = paymentFileInfo.PaymentGroups.Sum(paymentGroup => paymentGroup.Amount);
            }

            PaymentFileInfoPool.Instance.Add(paymentFileInfo, true);
        }

        private void MapToPaymentGroups(IEnumerable<PaymentInstructionInformation3CH> paymentInstructions,
            List<PaymentGroup> paymentGroups)
        {
            if (paymentInstructions == null)
            {
                return;
            }

            foreach (var paymentInstruction in paymentInstructions)
            {
                // Groups are keyed by the payment information id and are reset to pending on each
                // import.
                var paymentGroup = GetOrCreatePaymentGroup(paymentGroups, paymentInstruction.PmtInfId);
                paymentGroup.StatusType = StatusType.Pending;
                paymentGroup.StatusText = GetStatusText(paymentGroup.StatusType);
                MapToPaymentDetails(paymentInstruction, paymentGroup.PaymentDetails);

                // Group totals are set only when the group has details; the currency is taken from
                // the first detail, so other currencies in the same group are not reflected.
                if (paymentGroup.PaymentDetails.Any())
                {
                    paymentGroup.PaymentCount = paymentGroup.PaymentDetails.Count();
                    paymentGroup.Amount = paymentGroup.PaymentDetails.Sum(paymentDetail => paymentDetail.Amount);
                    paymentGroup.Currency = paymentGroup.PaymentDetails.First().Currency;
                }
            }
        }

        private void MapToPaymentDetails(PaymentInstructionInformation3CH paymentInstruction,
            List<PaymentDetail> paymentDetails)
        {
            if (paymentInstruction.CdtTrfTxInf == null)
            {
                return;
            }

            foreach (var creditTransferTransactionInformation in paymentInstruction.CdtTrfTxInf)
            {
                // The detail id prefers InstrId and falls back to EndToEndId; a transaction with
                // neither is skipped.
                var paymentDetailId = creditTransferTransactionInformation.PmtId?.InstrId ??
                                      creditTransferTransactionInformation.PmtId?.EndToEndId;

                if (string.IsNullOrEmpty(paymentDetailId))
                {
                    continue;
                }

                var paymentDetail = GetOrCreatePaymentDetail(paymentDetails, paymentDetailId);
                // SequenceId uses the reverse preference: with InstrId "A" and EndToEndId "B", the
                // detail id is "A" and SequenceId is "B".
                paymentDetail.SequenceId = creditTransferTransactionInformation.PmtId.EndToEndId ?? creditTransferTransactionInformation.PmtId.InstrId;
                paymentDetail.ExecutionDate = paymentInstruction.ReqdExctnDt;
                if (paymentInstruction.DbtrAcct?.Id?.Item != null)
                {
                    // The debtor account id is either a plain string item or the Id of a generic
                    // identification; any other item type leaves SenderId null.
                    paymentDetail.SenderId = paymentInstruction.DbtrAcct.Id.Item as string ??
                        (paymentInstruction.DbtrAcct.Id.Item as GenericAccountIdentification1CH)?.Id;
                }

                if (creditTransferTransactionInformation.CdtrAcct?.Id?.Item != null)
                {
                    paymentDetail.ClientId = creditTransferTransactionInformation.CdtrAcct.Id.Item as string ??
                        (creditTransferTransactionInformation.CdtrAcct.Id.Item as GenericAccountIdentification1CH)?.Id;
                }

                if (creditTransferTransactionInformation.Amt?.Item != null)
                {
                    // The amount comes from an equivalent amount or a direct currency amount, and
                    // falls back to zero when the item is neither.
                    paymentDetail.Amount = (creditTransferTransactionInformation.Amt.Item as EquivalentAmount2)?.Amt.Value ??
                        (creditTransferTransactionInformation.Amt.Item as ActiveOrHistoricCurrencyAndAmount)?.Value ?? decimal.Zero;
                }

                if (creditTransferTransactionInformation.Amt?.Item != null)
                {
                    // The currency follows the same choice as the amount, but stays null when the
                    // item is neither.
                    paymentDetail.Currency = (creditTransferTransactionInformation.Amt.Item as EquivalentAmount2)?.Amt.Ccy ??
                        (creditTransferTransactionInformation.Amt.Item as ActiveOrHistoricCurrencyAndAmount)?.Ccy;
                }
            }
        }
    }
}
