/*
 * Obsolete configuration element that copies attributes into its property bag and reads the
 * element text as a DateTime into Value. Because the error flag is set, any use is a compile
 * error.
 */
using System;
using System.Configuration;
using System.Xml;

namespace Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore.ConfigElements
{
    [Obsolete("Use the CustomConfigurationElement.", true)]
    internal class DateTimeConfigurationElement : ConfigurationElement
    {
        public DateTime Value { get; private set; }

        protected override void DeserializeElement(XmlReader reader, bool serializeCollectionKey)
        {
            for (int x = reader.AttributeCount, i = 0; i < x; i++)
            {
                reader.MoveToAttribute(i);
                var name = reader.Name;
                this[name] = reader.Value;
                //Parse attribs
            }
            // Moves the reader back from the last attribute to the element node so the content
            // read starts from there.
            reader.MoveToElement();

            //Get the Value
            this.Value = reader.ReadElementContentAsDateTime();
        }
    }
}
