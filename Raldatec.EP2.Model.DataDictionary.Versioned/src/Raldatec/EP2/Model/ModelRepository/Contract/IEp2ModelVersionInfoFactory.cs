/*
 * Returns an IEp2ModelVersionInfo, the interface that the server side repository extends.
 */
namespace Raldatec.EP2.Model.ModelRepository.Contract
{
    public interface IEp2ModelVersionInfoFactory
    {
        IEp2ModelVersionInfo GetEp2ModelVersionInfo();
    }
}
