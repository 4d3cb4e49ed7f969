namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Defines the <see cref="AutomatedAddressVerification" />
    /// </summary>
    public class AutomatedAddressVerification
    {
        /// <summary>
        /// physical delivery address of the cardholder as provided by the customer
        /// </summary>
        public string CardholderAddress { get; set; }

        /// <summary>
        /// postal code of the cardholder as provided by the customer
        /// </summary>
        public string CardholderPostalCode { get; set; }
    }
}
