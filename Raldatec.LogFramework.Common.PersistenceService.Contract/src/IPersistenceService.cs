/*
 * One-way WCF contract: callers send a LogMessage to WriteMessage and receive no reply.
 */
using System.ServiceModel;

namespace Raldatec.LogFramework.Common.PersistenceService.Contract
{
    [ServiceContract(Namespace = "http://schemas.raldatec.com/ALF/V1")]
    public interface IPersistenceService
    {
        [OperationContract(IsOneWay = true)]
        void WriteMessage(LogMessage logMessage);
    }
}
