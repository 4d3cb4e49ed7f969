namespace Raldatec.EP2.Client.GenericClientInterface.Hooks.ResponseValidation
{
    /// <summary>
    /// Disables validation, suppresses ClientExceptions.ResponseValidationException
    /// </summary>
    public class IgnoreValidationHook : IHook
    {
        /// <summary>
        /// Run after the response has been received, before it is deserialised
        /// </summary>
        public HookPoint HookPoint
        {
            // Runs as soon as the response arrives, before deserialization, so it takes effect
            // before any validation of the deserialized response.
            get { return HookPoint.AfterResponseReceived; }
        }
    }
}
