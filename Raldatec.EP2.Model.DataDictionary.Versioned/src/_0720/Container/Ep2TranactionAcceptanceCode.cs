namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// Transaction acceptance codes of reconciliation details that carry no AID and no transaction sequence counter.
    /// </summary>
    public enum Ep2TranactionAcceptanceCode
    {
        SalesSlip = 3,
        Chargeback = 4,
        Dispute = 100
    }
}
