/*
 * Builds error notifications from an ErrorCode and identifying fields, and parses received
 * notifications back.
 */
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    public interface IErrorNotificationSerializer
    {
        /// <summary>
        /// The identifier arguments are nullable, so they can be omitted.
        /// </summary>
        XDocument SerializeErrorNotification(ErrorCode ep2ErrorCode, string terminalId, long? scId, long? pmsId, long? acquirerId, string ep2SpecVersion);
        ErrorNotification DeserializeErrorNotification(XDocument response);
    }
}
