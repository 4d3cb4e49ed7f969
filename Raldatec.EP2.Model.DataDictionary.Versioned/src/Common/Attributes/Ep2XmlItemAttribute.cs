/*
 * Holds the XML mapping of a class or property: its name, node type, default value, prefix and
 * namespace. It only stores settings. By default the node is an element with the ep2 prefix and
 * the EP2 namespace constant, and the list item attributes inherit these defaults.
 */
using Raldatec.EP2.Model.Common;
using System;
using System.Xml;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public class Ep2XmlItemAttribute : Attribute
    {
        public Ep2XmlItemAttribute()
        {
            NodeType = XmlNodeType.Element;
            NamespacePrefix = "ep2";
            Namespace = Constants.Ep2XmlNamespace;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the node type and namespace defaults still
        /// apply.
        /// </summary>
        public Ep2XmlItemAttribute(string name) : this()
        {
            Name = name;
        }

        public string DefaultValue { get; set; }

        public string Name { get; set; }

        public bool NamedOnPropertyLevel { get; set; }

        public XmlNodeType NodeType { get; set; }

        public XNamespace Namespace { get; private set; }

        public string NamespacePrefix { get; set; }

        private string namespaceString;

        public string NamespaceString
        {
            get
            {
                return namespaceString;
            }
            set
            {
                namespaceString = value;
                // The implicit string-to-XNamespace conversion keeps Namespace in step with the
                // last string set.
                Namespace = namespaceString;
            }
        }
    }
}
