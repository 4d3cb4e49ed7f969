namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System;
    using System.Collections.Generic;
    using Raldatec.EP2.Model.Extensions;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;

    /// <summary>
    /// The header reconciliation advice file.
    /// </summary>
    public class ReconciliationAdviceFileHeader : IStreamContent
    {
        /// <summary>
        /// The acquirer id.
        /// </summary>
        public long AcquirerId { get; set; }

        /// <summary>
        /// The merchant id.
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// The period end date.
        /// </summary>
        public DateTime PeriodEndDate { get; set; }

        /// <summary>
        /// The pms id.
        /// </summary>
        public long? PmsId { get; set; }

        /// <summary>
        /// The date and local time of DCC rate calculation (dd.mm.yyyy  hh:mm:ss+-TZ:TZ).
        /// </summary>
        public DateTimeOffset RafDateTime { get; set; }

        /// <summary>
        /// Gets or sets the currencies.
        /// </summary>
        public IList<Currency> Currencies { get; set; }

        /// <summary>
        /// Gets or sets the ep 2 extensions.
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }
    }
}
