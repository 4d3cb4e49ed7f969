/*
 * Server side mirror of the SICONFIG client contract: every message the client reads is serialized
 * here, and every message the client writes is deserialized here. Each reader takes the XDocument
 * and a list of expanded encrypted data elements, which has the type that
 * GetDataElementsForDecryption builds. That list is therefore gathered before the message object
 * is built.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
    using Raldatec.EP2.Model.Security;

    public interface ISiConfigSerializerServerSide
    {
        SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response);
        /// <summary>
        /// The config data request goes from server to client, and the client's ConfigDataResponse
        /// comes back through DeserializeConfigDataResponse.
        /// </summary>
        SerializationResponse SerializeConfigDataRequest(ConfigDataRequest response);
        SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response);
        SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response);
        SerializationResponse SerializeResetTerminalNotification(ResetTerminalNotification response);
        SerializationResponse SerializeSessionEnd(SessionEnd response);

        SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);
        ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);
        ConfigDataResponse DeserializeConfigDataResponse(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);
        ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);
        RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);
        ResetTerminalAck DeserializeResetTerminalAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);
    }
}
