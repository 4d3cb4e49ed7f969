using System;

namespace Raldatec.EMV.Common
{
    /// <summary>
    /// Application interchange profile (tag 82), two bytes big-endian: the functions the card
    /// application supports.
    /// </summary>
    [Flags]
    public enum ApplicationInterchangeProfile : ushort
    {
        None = 0,

        /// <summary>Byte 1, bit 7: offline (static) data authentication supported.</summary>
        OfflineDataAuthenticationSupported = 0x4000,

        /// <summary>Byte 1, bit 4: terminal risk management is to be performed.</summary>
        TerminalRiskManagementIsToBePerformed = 0x0800,

        /// <summary>Byte 1, bit 3: issuer authentication supported.</summary>
        IssuerAuthenticationSupported = 0x0400,
    }
}
