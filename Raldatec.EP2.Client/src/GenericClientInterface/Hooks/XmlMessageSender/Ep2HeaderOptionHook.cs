using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Client.GenericClientInterface.Hooks.XmlMessageSender
{
    /// <summary>
    /// Overrides the Ep2 headeroption set on the header for this conversation
    /// </summary>
    public class Ep2HeaderOptionHook : IHook
    {
        /// <summary>
        /// Sets the headeroption to be sent in the Ep2 Header
        /// </summary>
        public Ep2HeaderOption HeaderOption { get; set; }

        /// <summary>
        /// Hookpoint to set the header option on
        /// </summary>
        public HookPoint HookPoint
        {
            // Read before sending, so the header of this conversation is built with HeaderOption
            // instead of the configured option.
            get { return HookPoint.BeforeSendMessage; }
        }
    }
}
