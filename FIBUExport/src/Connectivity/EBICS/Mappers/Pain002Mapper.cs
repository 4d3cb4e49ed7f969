/*
 * Applies pain.002 payment status reports to the PaymentFileInfo entries of the pain.001 files
 * they answer, keyed by the original message id. Reports without a group header or original
 * message id are dropped, and the rest are applied oldest first by creation time, so a later
 * report overwrites the statuses an earlier one set. Each original payment instruction updates its
 * group's status and reason message. The file status is then taken from the group-level status in
 * the report, or else derived from the groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FIBUExport.Connectivity.EBICS.Models.Pain002;
using FIBUExport.Connectivity.PaymentInfo;
using FIBUExport.Resources;

namespace FIBUExport.Connectivity.EBICS.Mappers
{
    public class Pain002Mapper : BaseMapper
    {
        public void MapToPaymentFileInfo(string connector, string fileName, IEnumerable<Pain002Document> pain002Documents)
        {
            if (pain002Documents == null)
            {
                return;
            }

            // Ordering by creation timestamp makes the newest report the one whose statuses remain
            // after the loop.
            var pain002DocumentsOrderedByDate = pain002Documents
                .Where(pain002Document => pain002Document.CstmrPmtStsRpt?.GrpHdr != null &&
                    !string.IsNullOrEmpty(pain002Document.CstmrPmtStsRpt?.OrgnlGrpInfAndSts?.OrgnlMsgId))
                .OrderBy(pain002Document => pain002Document.CstmrPmtStsRpt.GrpHdr.CreDtTm);

            foreach (var pain002Document in pain002DocumentsOrderedByDate)
            {
                var paymentFileInfo = GetOrCreatePaymentFileInfo(pain002Document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlMsgId);
                MapToPaymentGroups(pain002Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts, paymentFileInfo.PaymentGroups);

                // A file name and institute already set, for example by a pain.001 import, are
                // kept; only an entry created here takes the values passed in.
                paymentFileInfo.FileName = paymentFileInfo.FileName ?? fileName;
                paymentFileInfo.Institute = paymentFileInfo.Institute ?? connector;
                paymentFileInfo.FileStatus = GetFileStatus(
                    pain002Document.CstmrPmtStsRpt.OrgnlGrpInfAndSts, paymentFileInfo.PaymentGroups);
                paymentFileInfo.LastUpdateDate = DateTime.Today;

                // The entry is added to the pool after each report, not once at the end.
                PaymentFileInfoPool.Instance.Add(paymentFileInfo, true);
            }
        }

        private void MapToPaymentGroups(IEnumerable<OriginalPaymentInstruction> paymentInstructions,
            List<PaymentGroup> paymentGroups)
        {
            if (paymentInstructions == null)
            {
                return;
            }

            foreach (var paymentInstruction in paymentInstructions)
            {
                // Instructions without an original payment information id are ignored.
                if (!string.IsNullOrEmpty(paymentInstruction.OrgnlPmtInfId))
                {
                    var paymentGroup = GetOrCreatePaymentGroup(paymentGroups, paymentInstruction.OrgnlPmtInfId);
                    paymentGroup.StatusType = GetStatusType(paymentInstruction.PmtInfSts);
                    paymentGroup.StatusText = GetStatusText(paymentGroup.StatusType);

                    if (paymentInstruction.StsRsnInf != null &&
                        paymentInstruction.StsRsnInf.Any())
                    {
                        // Each reason becomes one line "reason: info1, info2", e.g. code AC01 with
                        // infos x and y gives "AC01: x, y"; the message is replaced, and a report
                        // without reasons leaves the earlier message unchanged.
                        paymentGroup.Message = string.Join(Environment.NewLine, paymentInstruction.StsRsnInf
                            .Select(statusReasonInfo => statusReasonInfo.Rsn?.Item + ": " + String.Join(", ", statusReasonInfo.AddtlInf ?? Enumerable.Empty<string>())));
                    }
                }
            }
        }

        /// <summary>
        /// Rejected maps to Error, partially accepted and pending map to Pending, the accepted and
        /// received codes map to Done, and any other code maps to Unknown.
        /// </summary>
        private static StatusType GetStatusType(PaymentGroupStatus paymentGroupStatus)
        {
            switch (paymentGroupStatus)
            {
                case PaymentGroupStatus.RJCT:
                    return StatusType.Error;

                case PaymentGroupStatus.PART:
                case PaymentGroupStatus.PDNG:
                    return StatusType.Pending;

                case PaymentGroupStatus.ACTC:
                case PaymentGroupStatus.RCVD:
                case PaymentGroupStatus.ACCP:
                case PaymentGroupStatus.ACSP:
                case PaymentGroupStatus.ACSC:
                case PaymentGroupStatus.ACWC:
                    return StatusType.Done;

                default:
                    return StatusType.Unknown;
            }
        }

        /// <summary>
        /// A group status given in the report takes precedence over the individual group statuses.
        /// </summary>
        private String GetFileStatus(OriginalGroupInformation20CH originalGroupInformation, IEnumerable<PaymentGroup> paymentGroups)
        {
            if (originalGroupInformation != null &&
                originalGroupInformation.GrpStsSpecified)
            {
                return GetStatusText(GetStatusType(originalGroupInformation.GrpSts));
            }

            if (!paymentGroups.Any())
            {
                // With no groups, the file status is the text of resource S1207.
                return Resource.GetString("S1207");
            }

            // Otherwise the group status with the highest StatusType value decides the file
            // status.
            return GetStatusText(paymentGroups.Max(paymentGroup => paymentGroup.StatusType));
        }
    }
}
