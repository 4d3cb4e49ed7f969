using System;

namespace Raldatec.EMV.Common
{
    /// <summary>
    /// Contactless terminal capabilities (terminal transaction qualifiers, tag 9F66), four bytes
    /// big-endian.
    /// </summary>
    [Flags]
    public enum TerminalCapabilities : uint
    {
        /// <summary>Byte 1, bit 6: EMV mode supported.</summary>
        EmvMode = 0x20000000,
    }
}
