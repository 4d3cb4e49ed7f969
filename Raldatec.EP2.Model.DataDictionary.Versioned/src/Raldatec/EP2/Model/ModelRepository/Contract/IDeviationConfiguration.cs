/*
 * Supplies the configured Deviations, the same type that IEp2ModelRepositorySerializer.Deviations
 * exposes.
 */
namespace Raldatec.EP2.Model.ModelRepository.Contract
{
    using Raldatec.EP2.Model.Common;
    public interface IDeviationConfiguration
    {
        Deviations Deviations { get; }
    }
}
