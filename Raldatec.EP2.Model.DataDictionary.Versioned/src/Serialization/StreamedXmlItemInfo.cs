/*
 * Name, namespace and prefix start empty. The constructor calls the private reset, so derived
 * Reset overrides do not run during construction.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Serialization
{
	public class StreamedXmlItemInfo
	{
		public string Name { get; set; }

		public string Namespace { get; set; }

		public string NamespacePrefix { get; set; }

		public StreamedXmlItemInfo()
		{
			InternalReset();
		}

		public virtual void Reset()
		{
			InternalReset();
		}

		private void InternalReset()
		{
			Name = string.Empty;
			Namespace = string.Empty;
			NamespacePrefix = string.Empty;
		}
	}
}
