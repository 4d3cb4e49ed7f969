using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
    /// <summary>
    /// Class for terminal specific data
    /// </summary>
    public class Terminal
    {
        /// <summary>
        /// Terminal-wide contactless capabilities, carried as raw bytes.
        /// </summary>
        public byte[] ContactlessTerminalCapabilities { get; set; }

        /// <summary>
        /// Source for GetNextTransactionSequenceCounter; the getter hands out the current value and
        /// then advances it.
        /// </summary>
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Source for GetNextDsfSequenceCounter; this is separate from Pms's counter.
        /// </summary>
        public int DsfSequenceCounter { get; set; }
        public int LastTransactionSequenceCounter { get; set; }

        /// <summary>
        ///     <see cref="TerminalConfigData" />
        /// </summary>
        public TerminalConfigData TerminalConfigData { get; set; } = new TerminalConfigData();

        /// <summary>
        ///     Contains the dictionaries acquirer config and all corresponding applications
        /// </summary>
        public Dictionary<long, AcquirerConfigData> AcquirerConfigDatas { get; set; } =
            new Dictionary<long, AcquirerConfigData>();

        /// <summary>
        /// Applications per acquirer, keyed with the same long keys as AcquirerConfigDatas. Entries
        /// are only added by whoever fills this in.
        /// </summary>
        public Dictionary<long, List<IApplication>> AcquirerApplications { get; set; } = new Dictionary<long, List<IApplication>>();

        /// <summary>
        /// <see cref="TerminalConfigData.TerminalId"/>
        /// </summary>
        public string TerminalId => TerminalConfigData.TerminalId;

        /// <summary>
        /// integrated the sequence (1-99 see Transaction.DsfSequenceCounter)
        /// </summary>
        /// <returns></returns>
        public int GetNextDsfSequenceCounter()
        {
            // Post-increment, so the value handed out is the current one. The 1-99 range noted
            // above is not enforced here; keeping it in range is up to the caller.
            return DsfSequenceCounter++;
        }

        public short? PartialApprovalFlag { get; set; }

        /// <summary>
        ///     integrated the sequence (1-999999 see Transaction.TransmissionDateTime.Stan)
        /// </summary>
        /// <returns></returns>
        public int GetNextTransactionSequenceCounter()
        {
            // Post-increment with no wrap at 999999 and no overflow check; keeping it in range is
            // up to the caller.
            return TransactionSequenceCounter++;
        }
    }
}
