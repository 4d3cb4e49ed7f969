using System;

namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Functions a connector supports, as bits; ReceivePayments and ReceiveEDocuments are the
    /// groups Connector tests against.
    /// </summary>
    [Flags]
    public enum Function
    {
        READ_MT940 = 1,
        READ_MT942 = 2,
        READ_ESR = 4,
        READ_DOC = 8,
        WRITE_DTA = 16,

        ReceivePayments = READ_MT940 | READ_MT942 | READ_ESR,
        ReceiveEDocuments = READ_DOC
    }
}
