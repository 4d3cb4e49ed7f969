namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Contains special terminal risk management attributes.
    /// </summary>
    public class ContactlessRrpParameters
    {
        /// <summary>
        /// The maximum grace period for RRP counter fluctuations.
        /// </summary>
        public byte[] ContactlessMaxGraceRrp { get; set; }

        /// <summary>
        /// The minimum grace period for RRP counter macro fluctuations.
        /// </summary>
        public byte[] ContactlessMinGraceRrp { get; set; }

        /// <summary>
        /// Accuracy threshold.
        /// </summary>
        public byte[] ContactlessRrpAccuracyThreshold { get; set; }

        /// <summary>
        /// Threshold for the absolute value of the RRP point discrepancy.
        /// </summary>
        public byte[] ContactlessRrpTransTimeMismatchThreshold { get; set; }

        /// <summary>
        /// Expected transaction time from when the C-APDU is sent by the first GENERATE AC command to the time the ICC Data is received. This measurement shall reflect the total processing time required for the reader to listen and transmit, according to the selected card performance profile.
        /// </summary>
        public byte[] ContactlessRrpTrmExpTransTimeCApdu { get; set; }

        /// <summary>
        /// Expected transaction time from when the ICC Data is received (verified) to the end time. The RRP does not take into consideration post transaction card/terminal processing beyond verification of the ICC Data.
        /// </summary>
        public byte[] ContactlessRrpTrmExpTransTimeRApdu { get; set; }
    }
}
