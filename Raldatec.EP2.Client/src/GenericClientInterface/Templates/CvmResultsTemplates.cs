namespace Raldatec.EP2.Client.GenericClientInterface.Templates
{
    using Raldatec.EMV.Common;

    /// <summary>
    /// Helper to provide templates for different cvmresults
    /// </summary>
    public static class CvmResultsTemplates
    {
        /// <summary>
        /// Default for no cvm with result unknown
        /// </summary>
        /// <returns>cvm result no cvm</returns>
        public static byte[] CvmResultNoCvmUnknown()
        {
            // All three templates use the same shape: the CVM code, false for the flag passed to
            // GetCvmResult, the "always" condition code and an unknown result. Only the CVM code
            // differs.
            return CvmResultsHelper.GetCvmResult(CvmCode.NoCvmRequired, false, CvmConditionCode.Always, CvmResult.Unknown);
        }

        /// <summary>
        /// Default for pin online with result unknown
        /// </summary>
        /// <returns>cvm result online pin</returns>
        public static byte[] CvmResultOnlinePinUnknown()
        {
            // This is used by every online PIN card template.
            return CvmResultsHelper.GetCvmResult(CvmCode.OnlinePin, false, CvmConditionCode.Always, CvmResult.Unknown);
        }
        
        /// <summary>
        /// Default for signature with result unknown
        /// </summary>
        /// <returns>cvm result signature</returns>
        public static byte[] CvmResultSignatureUnknown()
        {
            // This is used only by MagstripeSignature.
            return CvmResultsHelper.GetCvmResult(CvmCode.PaperSignature, false, CvmConditionCode.Always, CvmResult.Unknown);
        }
    }
}
