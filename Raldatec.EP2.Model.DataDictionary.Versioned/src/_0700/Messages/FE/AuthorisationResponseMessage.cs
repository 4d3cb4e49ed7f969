namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.FE
{
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Authorisation response message.
    /// </summary>
    /// <seealso cref="Raldatec.EP2.Model.DataDictionary.Versioned.Common.Message" />
    [Ep2ResponseMessage]
    public class AuthorisationResponseMessage : Message
    {
        /// <summary>
        /// Gets or sets the authorisation response.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public AuthorisationResponse AuthorisationResponse { get; set; }
    }
}
