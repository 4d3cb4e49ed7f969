/*
 * Base type for model objects. It holds a link to its enclosing container and starts with an
 * empty, string-keyed extension map, and only derived types can construct it.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common
{
	public class Ep2Container
	{
		public Ep2Container ParentContainer { get; set; }

		[Ep2ExtensionsValidation]
		public Dictionary<string, Ep2ExtensionElement> Ep2Extensions { get; set; }

		protected Ep2Container()
		{
			Ep2Extensions = new Dictionary<string, Ep2ExtensionElement>();
		}
	}
}
