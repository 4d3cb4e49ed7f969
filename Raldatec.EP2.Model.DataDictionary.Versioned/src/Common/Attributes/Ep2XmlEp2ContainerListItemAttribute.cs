/*
 * Extends the XML item settings with the XML name used for each item of a container list.
 */
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class Ep2XmlEp2ContainerListItemAttribute : Ep2XmlItemAttribute
    {
        public string ListItemXmlName { get; set; }
    }
}
