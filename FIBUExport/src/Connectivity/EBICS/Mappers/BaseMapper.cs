using System.Collections.Generic;
using System.Linq;
using FIBUExport.Connectivity.PaymentInfo;
using FIBUExport.Resources;

namespace FIBUExport.Connectivity.EBICS.Mappers
{
    /// <summary>
    /// Shared lookups of the EBICS mappers: entries already in the payment file pool (or in the
    /// given list) are reused, others are created.
    /// </summary>
    public abstract class BaseMapper
    {
        /// <summary>
        /// The pool entry with this reference (the message id of the payment file), or a new entry
        /// that the caller adds to the pool.
        /// </summary>
        protected PaymentFileInfo GetOrCreatePaymentFileInfo(string referenceId)
        {
            PaymentFileInfo paymentFileInfo = PaymentFileInfoPool.Instance.PaymentFileInfos.FirstOrDefault(x => x.ReferenceId == referenceId);
            return paymentFileInfo ?? new PaymentFileInfo() { ReferenceId = referenceId };
        }

        protected PaymentGroup GetOrCreatePaymentGroup(List<PaymentGroup> paymentGroups, string paymentGroupId)
        {
            PaymentGroup paymentGroup = paymentGroups.FirstOrDefault(x => x.PaymentGroupId == paymentGroupId);
            if (paymentGroup == null)
            {
                paymentGroup = new PaymentGroup() { PaymentGroupId = paymentGroupId };
                paymentGroups.Add(paymentGroup);
            }
            return paymentGroup;
        }

        protected PaymentDetail GetOrCreatePaymentDetail(List<PaymentDetail> paymentDetails, string paymentId)
        {
            PaymentDetail paymentDetail = paymentDetails.FirstOrDefault(x => x.PaymentId == paymentId);
            if (paymentDetail == null)
            {
                paymentDetail = new PaymentDetail(paymentId);
                paymentDetails.Add(paymentDetail);
            }
            return paymentDetail;
        }

        protected static string GetStatusText(StatusType statusType)
        {
            return Resource.GetEnumString(statusType);
        }
    }
}
