/*
 * An extension serializer is fetched by interface and version through GetExtensionSerializer, then
 * initialized with a repository serializer and a logger.
 */
namespace Raldatec.EP2.Model.ModelRepository.Contract
{
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

    public interface IEp2ExtensionSerializer
    {
        #region Methods

        void Initialize(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger);

        #endregion
    }
}
