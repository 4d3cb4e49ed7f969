namespace Raldatec.EMV.Common
{
    /// <summary>
    /// Cardholder verification method code (bits 6-1 of the first CVM results byte).
    /// </summary>
    public enum CvmCode : byte
    {
        OnlinePin = 0x02,
        PaperSignature = 0x1E,
        NoCvmRequired = 0x1F,
    }

    /// <summary>
    /// Condition under which a CVM applies (second CVM results byte).
    /// </summary>
    public enum CvmConditionCode : byte
    {
        Always = 0x00,
    }

    /// <summary>
    /// Outcome of the cardholder verification (third CVM results byte).
    /// </summary>
    public enum CvmResult : byte
    {
        Unknown = 0x00,
    }
}
