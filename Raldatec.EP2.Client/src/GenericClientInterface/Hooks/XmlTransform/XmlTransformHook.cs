using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Raldatec.EP2.Common;

namespace Raldatec.EP2.Client.GenericClientInterface.Hooks.XmlTransform
{
    /// <summary>
    /// Denotes an XmlTransform hook.
    ///
    /// Enables inheritors to operate the client on specified node(s)
    ///
    /// Only one of the properties: XPath or NodeName can be applied at any one time
    /// </summary>
    public abstract class XmlTransformHook : IXmlTransformHook
    {
        /// <summary>
        /// Constructor
        ///
        /// Namespace is set to Ep2Namespace as default
        /// </summary>
        protected XmlTransformHook()
        {
            // Defaults to the Ep2 namespace so NodeName lookups match Ep2 elements. Set
            // XNamespace.None to match elements without a namespace.
            Namespace = Constants.ep2Namespace;
        }

        /// <summary>
        /// Node name to apply the hook to
        /// </summary>
        public string NodeName { get; set; }

        /// <summary>
        /// With which namespace should the hook apply
        /// </summary>
        public XNamespace Namespace { get; set; }

        /// <summary>
        /// The xpath through which elements can be found in the xml to convert
        /// </summary>
        public string XPath { get; set; }

        /// <summary>
        /// Called when transforming the xml document.
        ///
        /// Inheritors are operating on the specified node(s) in some manner
        /// </summary>
        /// <returns>The passed in document with changes</returns>
        public abstract XElement Transform(XElement doc);

        /// <summary>
        /// The point in the conversation at which the hook is called
        /// </summary>
        public abstract HookPoint HookPoint { get; }
        
        /// <summary>
        /// Help method for getting elements from another element
        /// </summary>
        protected IEnumerable<XElement> GetElements(XElement element)
        {
            // Both lookup paths combine their name or prefix with Namespace, so it is checked
            // before either one runs.
            if (Namespace == null)
                throw new System.NotSupportedException("Namespace cannot be null");

            // NodeName is checked first, so when both are set, XPath is never used.
            if (NodeName != null)
            {
                // Get elements by name and ns
                return element.Descendants(Namespace + NodeName);
            }

            if (XPath != null)
            {
                // Get elements via xpath and ns
                string nsPrefix = element.GetPrefixOfNamespace(Namespace);
                var nsResolver = new XmlNamespaceManager(new NameTable());
                if (nsPrefix != null)
                    nsResolver.AddNamespace(nsPrefix, Namespace.NamespaceName);

                // This sequence is lazy as well and is evaluated when the caller enumerates it.
                return element.XPathSelectElements(XPath, nsResolver);
            }

            throw new System.NotSupportedException("At least NodeName or XPath have to be set");
        }
    }
}
