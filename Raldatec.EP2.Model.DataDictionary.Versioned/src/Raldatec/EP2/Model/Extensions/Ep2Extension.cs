/*
 * Plain holder pairing an extension model object with its XML element name, namespace and prefix.
 */
namespace Raldatec.EP2.Model.Extensions
{
    public class Ep2Extension
    {
        public Ep2ExtensionModelObjectBase Instance { get; set; }
        public string XmlName { get; set; }
        public string XmlNamespace { get; set; }
        public string XmlNamespacePrefix { get; set; }
    }
}
