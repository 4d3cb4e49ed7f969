/*
 * Exposes the Deviations value that an implementing attribute carries.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    using Raldatec.EP2.Model.Common;

    public interface IDeviationAttribute
    {
        Deviations Deviations { get; }
    }
}
