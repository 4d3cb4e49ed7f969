using System.Xml.Linq;

namespace Raldatec.EP2.Client.GenericClientInterface.Hooks.XmlTransform
{
    /// <summary>
    /// Removes specified node(s).
    /// </summary>
    public class RemoveNodeHook : XmlTransformHook
    {
        /// <summary>
        /// Removes node from the document
        /// </summary>
        public override XElement Transform(XElement doc)
        {
            // Extensions.Remove copies the sequence before detaching anything, so removing while
            // the lazy query is open is allowed.
            GetElements(doc).Remove();

            return doc;
        }

        public override HookPoint HookPoint
        {
            get
            {
                return HookPoint.BeforeSendMessage;
            }
        }
    }
}
