/*
 * Marks a class as a stream item and holds two processing flags; it does no work itself.
 */
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class Ep2StreamItemAttribute : Attribute
    {
        public bool TreatAsDom { get; set; }
        public bool SerializeAsSeperateItem { get; set; }
    }
}
