using System;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Client.GenericClientInterface.Hooks.ResponseValidation
{
    /// <summary>
    /// Validates the received Ep2 Error code on the conversation with the specified Ep2 Error code
    /// </summary>
    public class Ep2ErrorValidationHook : IResponseValidationHook
    {
        /// <summary>
        /// Sets the expected Ep2 Error code
        /// </summary>
        public ErrorCode ExpectedEp2Error { get; set; }

        /// <summary>
        /// Validates that the conversation was an Error notification and that it had the expected Ep2 Error code
        /// </summary>
        public void Validate(Conversation conversation)
        {
            if (conversation == null)
            {
                throw new ArgumentException("conversation cannot be null", "conversation");
            }

            // A response without an error notification always fails, even when the conversation
            // otherwise succeeded.
            if(conversation.ErrorNotification == null)
            {
                throw new ArgumentException("No errornotification set on response", "conversation");
            }

            // Only an exact code match passes. The message names the expected code but not the
            // code received.
            if (ExpectedEp2Error != conversation.ErrorNotification.ErrorCode)
            {
                throw new ArgumentOutOfRangeException("conversation",
                    string.Format("Wrong Ep2Error. Expected Ep2Error {0}", ExpectedEp2Error));
            }
        }

        public HookPoint HookPoint
        {
            // Runs after deserialization because ErrorNotification is only filled in on the
            // conversation at that point.
            get { return HookPoint.AfterResponseDeserialization; }
        }
    }
}
