/*
 * Extends the XML item settings with the XML name used for each item of a byte array list.
 */
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class Ep2XmlByteArrayListItemAttribute : Ep2XmlItemAttribute
    {
        public string ListItemXmlName { get; set; }
    }
}
