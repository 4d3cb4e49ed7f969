namespace Raldatec.EP2.Client.GenericClientInterface.Hooks
{
    /// <summary>
    /// The life cycle of a hook consists of three hook points.
    /// The right time for validation of requests (<see cref="HookPoint.AfterResponseDeserialization"/>) is the third one.
    /// </summary>
    public interface IResponseValidationHook : IHook
    {
        /// <summary>
        /// This method allows to validate the conversation.
        /// </summary>
        void Validate(Conversation conversation);
    }
}
