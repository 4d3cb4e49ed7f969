/*
 * Clears the content of each element selected by NodeName or XPath, leaving the element itself in
 * place, before the message is sent.
 */
using System.Xml.Linq;

namespace Raldatec.EP2.Client.GenericClientInterface.Hooks.XmlTransform
{
    public class EmptyNodeHook : XmlTransformHook, IHook
    {
        /// <summary>
        /// Empty node
        /// </summary>
        public override XElement Transform(XElement doc)
        {
            var elements = GetElements(doc);

            foreach (var element in elements)
            {
                // RemoveNodes drops child elements and text but keeps the element's attributes.
                element.RemoveNodes();
            }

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
