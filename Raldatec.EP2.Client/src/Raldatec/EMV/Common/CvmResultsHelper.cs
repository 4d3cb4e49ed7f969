namespace Raldatec.EMV.Common
{
    /// <summary>
    /// Builds the three byte CVM results (tag 9F34): method, condition, result.
    /// </summary>
    public static class CvmResultsHelper
    {
        /// <summary>
        /// Bit 7 of the first byte says whether the next CVM rule applies when this one fails.
        /// </summary>
        public static byte[] GetCvmResult(CvmCode cvmCode, bool applySucceedingRuleIfUnsuccessful, CvmConditionCode cvmConditionCode, CvmResult cvmResult)
        {
            return new[]
            {
                (byte)((byte)cvmCode | (applySucceedingRuleIfUnsuccessful ? 0x40 : 0x00)),
                (byte)cvmConditionCode,
                (byte)cvmResult
            };
        }
    }
}
