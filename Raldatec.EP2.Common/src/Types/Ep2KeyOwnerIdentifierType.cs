namespace Raldatec.EP2.Common.Types
{
    /// <summary>
    /// Kind of owner of the public key named in the ep2 header.
    /// </summary>
    public enum Ep2KeyOwnerIdentifierType : byte
    {
        Acquirer = 1,
        AcqByProsIdentifier = 2,
        ServiceCenter = 3,
        AcquirerId = 4,
    }
}
