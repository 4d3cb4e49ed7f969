/*
 * Undefined is the first member, so a default-initialized state reads as Undefined.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Serialization
{
    internal enum Ep2DataElementState
    {
        Undefined,
        Missing,
        Empty,
        HasContent
    }
}
