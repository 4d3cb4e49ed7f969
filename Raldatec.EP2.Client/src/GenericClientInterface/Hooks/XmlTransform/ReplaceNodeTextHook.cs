using System.Xml.Linq;

namespace Raldatec.EP2.Client.GenericClientInterface.Hooks.XmlTransform
{
    /// <summary>
    /// Replaces the node(s) text value
    /// </summary>
    public class ReplaceNodeTextHook : XmlTransformHook
    {
        /// <summary>
        /// New text to replace the previous text
        /// </summary>
        public string NewText { get; set; }

        /// <summary>
        /// Replaces text on specified node(s)
        /// </summary>
        public override XElement Transform(XElement doc)
        {
            var elements = GetElements(doc);

            foreach (var element in elements)
            {
                // SetValue replaces all content, child elements included, with a single text node.
                // A null NewText makes it throw ArgumentNullException.
                element.SetValue(NewText);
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
