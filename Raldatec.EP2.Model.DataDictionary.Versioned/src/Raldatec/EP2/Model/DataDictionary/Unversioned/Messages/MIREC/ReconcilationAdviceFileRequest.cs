/*
 * A Message asking for a reconciliation advice file for an acquirer, merchant and PMS, covering
 * the period up to PeriodEndDate.
 */
using System;
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC
{
    public class ReconcilationAdviceFileRequest : Message
    {
        public long AcquirerId { get; set; }
        public string MerchantId { get; set; }
        public DateTime PeriodEndDate { get; set; }
        public long PmsId { get; set; }
    }
}
