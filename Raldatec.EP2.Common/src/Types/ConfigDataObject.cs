using System;

namespace Raldatec.EP2.Common.Types
{
    /// <summary>
    /// Configuration data objects exchanged by COI. Flags, so one notification can carry several.
    /// Short names and long names stand for the same object.
    /// </summary>
    [Flags]
    public enum ConfigDataObject
    {
        TCD = 1,
        TerminalConfigurationData = TCD,
        Terminal = TCD,

        AD = 2,
        AcquirerData = AD,
        AdminData = AD,

        AISD = 4,
        AcquirerIssuerData = AISD,
        TerminalGroupPolicy = AISD,

        LocalActivationData = 8,
        TerminalGroup = LocalActivationData,
    }
}
