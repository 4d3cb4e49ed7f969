/*
 * Lists the supported EP2 versions; the server side repository inherits this interface.
 */
namespace Raldatec.EP2.Model.ModelRepository.Contract
{
    using System.Collections.Generic;

    public interface IEp2ModelVersionInfo
    {
        IReadOnlyList<string> GetSupportedEp2Versions();
    }
}
