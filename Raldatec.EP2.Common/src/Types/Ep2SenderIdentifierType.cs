namespace Raldatec.EP2.Common.Types
{
    /// <summary>
    /// Kind of sender identifier written into the ep2 header.
    /// </summary>
    public enum Ep2SenderIdentifierType : byte
    {
        Terminal = 1,
        TermByProsIdentifier = 2,
        MerchantOrSacId = 3,
    }
}
