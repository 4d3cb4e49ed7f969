using Raldatec.LogFramework.Common.PersistenceService.Contract;
using System.ServiceModel;

namespace Raldatec.LogFramework.Client.MessageListener.Listeners.ALFPersistenceService
{
    /// <summary>
    /// Client of the persistence service (SOAP contract); the endpoint comes from the
    /// application's system.serviceModel/client section.
    /// </summary>
    public partial class PersistenceServiceClient : ClientBase<IPersistenceService>, IPersistenceService
    {
        public PersistenceServiceClient()
        {
        }

        public void WriteMessage(Common.PersistenceService.Contract.LogMessage logMessage)
        {
            Channel.WriteMessage(logMessage);
        }
    }

    /// <summary>
    /// Client of the persistence service proxy (XML over HTTP contract); the endpoint comes from the
    /// application's system.serviceModel/client section.
    /// </summary>
    public partial class PersistenceServiceProxyClient : ClientBase<IPersistenceServiceProxy>, IPersistenceServiceProxy
    {
        public PersistenceServiceProxyClient()
        {
        }

        public void WriteMessage(Common.PersistenceService.Contract.LogMessage logMessage)
        {
            Channel.WriteMessage(logMessage);
        }
    }
}
