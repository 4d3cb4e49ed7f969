namespace Raldatec.EP2.Client.GenericClientInterface.Hooks.XmlMessageSender
{
    /// <summary>
    /// Sets the client to not use or apply any Ep2 Security
    /// </summary>
    public class IgnoreEp2SecurityHook : IHook
    {
        /// <summary>
        /// Hookpoint to apply the hook on
        /// </summary>
        public HookPoint HookPoint
        {
            // Applies before sending, so the outgoing message is built without Ep2 Security.
            get { return HookPoint.BeforeSendMessage; }
        }
    }
}
