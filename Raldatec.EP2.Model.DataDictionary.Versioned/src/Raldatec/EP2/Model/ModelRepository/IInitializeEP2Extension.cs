/*
 * Setup hook for an extension. Initialize prepares it, GetAdditionaEp2Interfaces names extra EP2
 * interfaces, and RegisterAdditionalRequestProcessors adds processors to the given server
 * repository, which offers RegisterRequestProcessorFactory for that purpose.
 */
namespace Raldatec.EP2.Model.ModelRepository
{
    using Raldatec.EP2.Model.DataDictionary.Common;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using System.Collections.Generic;
    public interface IInitializeEp2Extension
    {
        void Initialize();
        List<Ep2Interface> GetAdditionaEp2Interfaces();
        void RegisterAdditionalRequestProcessors(
            IEp2ModelRepositoryServerSide modelRepoServerSide,
            IEp2ModelRepositorySerializer modelRepoSerializer);
    }
}
