/*
 * Abstract base for extension model objects; XML serialization skips Version.
 */
using System;
using System.Xml.Serialization;

namespace Raldatec.EP2.Model.Extensions
{
    [Serializable]
    public abstract class Ep2ExtensionModelObjectBase
    {
        [XmlIgnore]
        public abstract int Version { get; set; }
    }
}
