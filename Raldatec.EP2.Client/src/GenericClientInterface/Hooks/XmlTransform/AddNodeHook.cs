/*
 * Appends a configured element under every node the base class selects by NodeName or XPath,
 * before the message is sent.
 */
using System.Xml.Linq;

namespace Raldatec.EP2.Client.GenericClientInterface.Hooks.XmlTransform
{
    public class AddNodeHook : XmlTransformHook
    {
        public AddNodeHook()
            : base()
        {
        }

        /// <summary>
        /// New element to add
        /// </summary>
        public XElement NewElement { get; set; }

        /// <summary>
        /// Adds new element to specified node(s)
        /// </summary>
        public override XElement Transform(XElement doc)
        {
            if (NewElement == null)
                throw new System.NotSupportedException("NewElement cannot be null");

            // GetElements throws if Namespace is null or if neither NodeName nor XPath is set.
            var elements = GetElements(doc);

            foreach (var element in elements)
            {
                // Once NewElement has a parent, LINQ to XML adds a copy of it, so each target gets
                // its own element.
                element.Add(NewElement);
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
