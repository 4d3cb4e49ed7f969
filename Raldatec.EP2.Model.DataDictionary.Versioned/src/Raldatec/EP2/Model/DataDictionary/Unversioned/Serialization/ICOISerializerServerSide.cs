/*
 * Server-side COI contract. It parses incoming notifications and requests from XDocument, and
 * serializes the acknowledgement, response and status response sent back.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    public interface ICoiSerializerServerSide
    {
        /// <summary>
        /// Each deserializer also takes a list of expanded encrypted elements. Its generic overload
        /// returns a derived type, built through its parameterless constructor.
        /// </summary>
        ConfigDataNotification DeserializeConfigDataNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);

        T DeserializeConfigDataNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataNotification, new();

        ConfigDataRequest DeserializeConfigDataRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);

        T DeserializeConfigDataRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataRequest, new();

        SerializationResponse SerializeConfigDataAck(ConfigDataAck response);
        SerializationResponse SerializeConfigDataResponse(ConfigDataResponse response);
        /// <summary>
        /// Takes the same ConfigDataResponse type as SerializeConfigDataResponse, but has its own
        /// method for the status reply.
        /// </summary>
        SerializationResponse SerializeConfigDataStatusResponse(ConfigDataResponse response);
    }
}
