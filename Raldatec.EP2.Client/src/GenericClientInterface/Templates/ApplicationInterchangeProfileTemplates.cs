/*
 * Returns a sample application interchange profile that combines three flags by bitwise OR:
 * offline data authentication, issuer authentication and terminal risk management.
 */
using Raldatec.EMV.Common;

namespace Raldatec.EP2.Client.GenericClientInterface.Templates
{
    public static class ApplicationInterchangeProfileTemplates
    {
        public static ApplicationInterchangeProfile OdaAndIssuerAuthenticationAndTerminalRiskManagement()
        {
            return ApplicationInterchangeProfile.OfflineDataAuthenticationSupported |
                   ApplicationInterchangeProfile.IssuerAuthenticationSupported |
                   ApplicationInterchangeProfile.TerminalRiskManagementIsToBePerformed;
        }
    }
}
