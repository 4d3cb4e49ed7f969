/*
 * Carries a single e-commerce verification value string and has no behaviour.
 */
namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
    public class ECommerceAuthenticationData
    {
        public string AmericanExpressVerificationValue { get; set; }
    }
}
