using System.ServiceModel;
using System.ServiceModel.Web;

namespace Raldatec.LogFramework.Common.PersistenceService.Contract
{
    /// <summary>
    /// Proxy interface for the ALF persistence/storage service.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.raldatec.com/ALF/V1")]
    public interface IPersistenceServiceProxy
    {
        /// <summary>
        /// Actual Service operation for message logging.
        /// This operation behaves synchronously, i.e. it blocks until the response has been delivered
        /// </summary>
        /// <param name="logMessage">LogMessage to be transmitted</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "WriteMessage", RequestFormat = WebMessageFormat.Xml)]
        void WriteMessage(LogMessage logMessage);
    }
}
