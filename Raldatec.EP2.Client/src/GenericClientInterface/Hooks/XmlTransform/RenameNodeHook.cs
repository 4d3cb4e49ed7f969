using System.Xml.Linq;

namespace Raldatec.EP2.Client.GenericClientInterface.Hooks.XmlTransform
{
    public class RenameNodeHook : XmlTransformHook, IHook
    {
        /// <summary>
        /// Specifies the new name of the node
        /// </summary>
        public string NewName { get; set; }

        /// <summary>
        /// Renames the specified node(s)
        /// </summary>
        public override XElement Transform(XElement doc)
        {
            var elements = GetElements(doc);

            foreach (var element in elements)
            {
                // A plain string converts to an XName with no namespace, so the renamed element
                // leaves the Ep2 namespace. Pass NewName in the form {namespace}local to keep one.
                element.Name = NewName;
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
