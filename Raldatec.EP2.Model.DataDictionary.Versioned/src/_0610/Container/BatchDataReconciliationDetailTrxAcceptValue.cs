namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// Transaction acceptance codes of reconciliation details that carry no AID and no transaction sequence counter.
    /// </summary>
    public enum BatchDataReconciliationDetailTrxAcceptValue
    {
        ForceAccepted = 3,
        DialogAccepted = 4,
        MOTO = 100
    }
}
