/*
 * Holds one configured replacement for a named property, mapping an input value to an output
 * value; XmlSerializer writes the name as an attribute and both values as child elements.
 */
using System.Xml.Serialization;

namespace FIBUExport.Transformation.Import
{
	public class PropertyTransformation
	{
		public PropertyTransformation() : this("", "", "")
		{
		}

		public PropertyTransformation(string propertyName, string input, string output)
		{
			PropertyName = propertyName;
			InputValue = input;
			OutputValue = output;
		}

		[XmlAttribute("PropertyName")]
		public string PropertyName { get; set; }

		[XmlElement("InputValue")]
		public string InputValue { get; set; }

		[XmlElement("OutputValue")]
		public string OutputValue { get; set; }
	}
}
