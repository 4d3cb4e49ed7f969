/*
 * Pairs an extension container instance with the XML name, namespace and prefix it is written
 * under.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common
{
	public class Ep2ExtensionElement
	{
		public Ep2Container Instance { get; set; }

		public string XmlName { get; set; }

		public string XmlNamespace { get; set; }

		public string XmlNamespacePrefix { get; set; }
	}
}
