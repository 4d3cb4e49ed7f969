namespace Raldatec.EP2.Client.GenericClientInterface.Hooks.XmlMessageSender
{
    /// <summary>
    /// Enables/disables the session error notification feature
    /// This does not override any Ep2Error codes or settings, its use is:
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
    public class RespondInSessionWithErrorNotificationHook : IHook
    {
        /// <summary>
        /// Hookpoint to apply the hook on
        /// </summary>
        public HookPoint HookPoint
        {
            // Takes effect before the request goes out, because the choice between an immediate
            // error notification and waiting for the session timeout must already hold when a
            // ContactOriented request fails. With timeout handling, every request sender on the
            // session is notified.
            get { return HookPoint.BeforeSendMessage; }
        }
    }
}
