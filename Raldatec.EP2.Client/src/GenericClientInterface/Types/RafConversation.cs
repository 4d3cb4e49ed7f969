using System.Collections.Generic;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;

namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
    /// <summary>
    /// Reconciliation advice file exchange; keeps the per-batch reconciliation details alongside
    /// the request and response pair.
    /// </summary>
    public class RafConversation : Conversation<ReconcilationAdviceFileRequest, ReconciliationAdviceFileResponse>
    {
        /// <summary>
        /// Gets or sets the batch data reconciliation details.
        /// </summary>
        /// <value>
        /// The batch data reconciliation details.
        /// </value>
        public List<BatchDataReconciliationDetail> BatchDataReconciliationDetails { get; set; }
    }
}
