using System.Linq;

namespace Raldatec.EP2.Client.GenericClientInterface.Hooks
{
    /// <summary>
    /// Enables/disables the session error notification feature
    /// 
    /// If enabled, the following occurs when a ContactOriented request receives an error (e.g. a timeout error):
    /// 1. The Client automatically sends an error notification to the request sender, containing the error code.
    /// 2. Once the request sender has received the error notification, it is removed from the session and the sender
    /// can then continue with a new request (if needed)
    /// 
    /// If disabled, the session remains open (after a request has resulted in an error) until a timeout error occurs 
    /// on the session, at which point the following occurs:
    /// 1. The Client automatically sends an error notification to the request sender, containing the error code.
    /// 2. Once the session has been removed from the session store, the request sender can then continue with a new request.
    /// Note: All request senders on the session will receive an error notification on the session timeout
    /// </summary>
    public  class RespondInSessionWithErrorNotificationHook : IHook
    {
        public HookPoint HookPoint
        {
            get
            {
                // Runs before the outgoing message is sent, so the notification behaviour is
                // settled before the request that might fail goes out.
                return HookPoint.BeforeSendMessage;
            }
        }

        /// <summary>
        /// The value argument defaults to false, and the constructor body reads nothing from it.
        /// </summary>
        public RespondInSessionWithErrorNotificationHook(bool value = false)
        {
        }
    }
}
