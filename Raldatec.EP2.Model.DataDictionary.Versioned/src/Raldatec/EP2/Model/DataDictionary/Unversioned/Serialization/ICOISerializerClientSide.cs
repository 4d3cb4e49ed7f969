/*
 * Client-side COI contract. It turns outgoing notifications and requests into a
 * SerializationResponse and parses XDocument replies into response or acknowledgement objects.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.Security;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    public interface ICoiSerializerClientSide
    {
        SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification);
        SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification);

        ConfigDataResponse DeserializeConfigDataResponse(XDocument response);

        /// <summary>
        /// The generic overloads return a caller-chosen derived type, built through its
        /// parameterless constructor.
        /// </summary>
        T DeserializeConfigDataResponse<T>(XDocument response) where T : ConfigDataResponse, new();

        ConfigDataAck DeserializeConfigDataAck(XDocument response);

        T DeserializeConfigDataAck<T>(XDocument response) where T : ConfigDataAck, new();
    }
}
