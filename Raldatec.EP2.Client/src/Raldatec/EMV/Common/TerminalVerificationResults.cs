using System;

namespace Raldatec.EMV.Common
{
    /// <summary>
    /// Terminal verification results (tag 95), five bytes; the value holds them big-endian in its
    /// low 40 bits.
    /// </summary>
    [Flags]
    public enum TerminalVerificationResults : long
    {
        None = 0,
        NoExceptionsOccurred = None,

        /// <summary>Byte 3, bit 8: cardholder verification was not successful.</summary>
        UnabelToPerformCardholderVerification = 0x0000800000,
    }
}
