using Raldatec.EMV.Common;
using Raldatec.EP2.Client.GenericClientInterface.Types;

namespace Raldatec.EP2.Client.GenericClientInterface.Templates
{
    /// <summary>
    /// This class offers functionality to create typicial usable terminals including all fields for testing purposes. 
    /// This is the same as if you would create the <see cref="Terminal"/> object itself 
    /// but generates the fields with a default parameter. You can alter the fields later on if you want a more specific object.
    /// </summary>
    public static class TerminalTemplates
    {
        /// <summary>
        /// Creates a new <see cref="Terminal"/> object which supports all cardpresent capabilities
        /// </summary>
        /// <param name="terminalId">A client-set terminal Id for testing purposes.</param>
        /// <param name="merchantId">A merchant Id for testing purposes.</param>
        /// <param name="scId">A sub-client Id for testing purposes. Default of "1" works fine for the most scenarios</param>
        /// <param name="pmsId">A PMS Id for testing purposes. Default of "1" works fine for the most scenarios.</param>
        /// <param name="componentSecret">Commonly a TMD.The component secret is constructed within the terminal and used by the terminal to establish a secure connection to the acquiring platforms. In the terminal personalization process the component secret will be stored in a terminal owner's security module. For secure data exchange between terminal owners and the acquiring platform, the respective terminal will be equipped with the component secret in addition to the ECM shared secret.</param>
        /// <param name="staticKeyPANReceipt">The static encryption key will be used if Voltage support for sensitive data (PAN, track2, Expiry date) in the terminal is required. Static key encrypt (SKE)is supported by V6.0.0 version of Voltage, Acquiring Platform and EP2 SDK. Any other Voltage versions may not be compatible with ASP and EP2 SDK for SKE functionality.</param>
        /// <returns>config data</returns>
        public static Terminal CardPresent(string terminalId, string merchantId, long scId, long pmsId, string componentSecret, string staticKeyPANReceipt)
        {
            // The terminal wraps only the config data. Any validation of componentSecret or
            // staticKeyPANReceipt happens in TerminalConfigDataTemplates.CardPresent.
            return new Terminal
                   {
                       TerminalConfigData = TerminalConfigDataTemplates.CardPresent(terminalId, merchantId, scId, pmsId, componentSecret, staticKeyPANReceipt)
                   };
        }

        /// <summary>
        /// Creates a new <see cref="Terminal"/> object which supports ECommerce cababilities
        /// </summary>
        /// <param name="terminalId">A client-set terminal Id for testing purposes.</param>
        /// <param name="merchantId">A merchant Id for testing purposes.</param>
        /// <param name="scId">A sub-client Id for testing purposes. Default of "1" works fine for the most scenarios</param>
        /// <param name="pmsId">A PMS Id for testing purposes. Default of "1" works fine for the most scenarios.</param>
        /// <param name="componentSecret">Commonly a TMD.The component secret is constructed within the terminal and used by the terminal to establish a secure connection to the acquiring platforms. In the terminal personalization process the component secret will be stored in a terminal owner's security module. For secure data exchange between terminal owners and the acquiring platform, the respective terminal will be equipped with the component secret in addition to the ECM shared secret.</param>
        /// <param name="staticKeyPANReceipt">The static encryption key will be used if Voltage support for sensitive data (PAN, track2, Expiry date) in the terminal is required. Static key encrypt (SKE)is supported by V6.0.0 version of Voltage, Acquiring Platform and EP2 SDK. Any other Voltage versions may not be compatible with ASP and EP2 SDK for SKE functionality.</param>
        /// <returns>config data</returns>
        public static Terminal ECommerce(string terminalId, string merchantId, long scId, long pmsId, string componentSecret, string staticKeyPANReceipt)
        {
            // This wraps the e-commerce config, so the terminal has no card-present capabilities
            // set.
            return new Terminal
                   {
                       TerminalConfigData = TerminalConfigDataTemplates.ECommerce(terminalId, merchantId, scId, pmsId, componentSecret, staticKeyPANReceipt)
                   };
        }

        /// <summary>
        /// Creates a new <see cref="Terminal"/> object which supports Contactless/NFC capabilities
        /// </summary>
        /// <param name="terminalId">A client-set terminal Id for testing purposes.</param>
        /// <param name="merchantId">A merchant Id for testing purposes.</param>
        /// <param name="scId">A sub-client Id for testing purposes. Default of "1" works fine for the most scenarios</param>
        /// <param name="pmsId">A PMS Id for testing purposes. Default of "1" works fine for the most scenarios.</param>
        /// <param name="componentSecret">Commonly a TMD.The component secret is constructed within the terminal and used by the terminal to establish a secure connection to the acquiring platforms. In the terminal personalization process the component secret will be stored in a terminal owner's security module. For secure data exchange between terminal owners and the acquiring platform, the respective terminal will be equipped with the component secret in addition to the ECM shared secret.</param>
        /// <param name="staticKeyPANReceipt">The static encryption key will be used if Voltage support for sensitive data (PAN, track2, Expiry date) in the terminal is required. Static key encrypt (SKE)is supported by V6.0.0 version of Voltage, Acquiring Platform and EP2 SDK. Any other Voltage versions may not be compatible with ASP and EP2 SDK for SKE functionality.</param>
        /// <returns>config data</returns>
        public static Terminal Contactless(string terminalId, string merchantId, long scId, long pmsId, string componentSecret, string staticKeyPANReceipt)
        {
            // This reuses the card-present config unchanged and adds only
            // ContactlessTerminalCapabilities as the EmvMode bytes. Any contactless-specific
            // config value therefore has to be changed in CardPresent, which also affects
            // card-present terminals.
            return new Terminal
                   {
                       TerminalConfigData = TerminalConfigDataTemplates.CardPresent(terminalId, merchantId, scId, pmsId, componentSecret, staticKeyPANReceipt),
                        ContactlessTerminalCapabilities = TerminalCapabilities.EmvMode.ToByteArray()
                   };
        }
    }
}
