namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter
{
    /// <summary>
    /// Bit positions of the terminal options in the terminal functions bitmap (bit 0 is the lowest bit of the first byte).
    /// </summary>
    public enum TerminalFunctionBitNumber : short
    {
        Dcc = 0,
        Tokenization = 1,
        CustomerID = 2,
        InstallmentCapability = 3,
        MultipleReversal = 4,
        PartialApprovalCapability = 5,
        PetrolMoc = 6,
        Tip = 7,
        Asrpd = 12,
        QrcOnTerminal = 13,
        Ble = 14,
        DeferredAuthorisation = 15
    }
}
