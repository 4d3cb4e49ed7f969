namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums
{
    /// <summary>
    /// Describes the type of security extension an EP2 data element like TERM-SES-ID can have.
    /// </summary>
    public enum Ep2EncodingInformation
    {
        /// <summary>
        /// No security extension
        /// </summary>
        NoSecurity = 0,

        /// <summary>
        /// Message authenticaton code security extension.
        /// </summary>
        Mac = 1,

        /// <summary>
        /// A security extension MAC, kept apart from the plain Mac value.
        /// </summary>
        SecurityExtensionMac = 2
    }
}
