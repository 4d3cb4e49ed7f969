/*
 * Client side of SIINIT. It has the same shape as the SICONFIG client contract, but uses the
 * SIINIT message types and drops the terminal reset acknowledgement, the config data response and
 * the reads that match them.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    using System.Xml.Linq;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

    public interface ISiInitSerializerClientSide
    {
        SerializationResponse SerializeSessionStart(SessionStart sessionStart);
        SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck);
        SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck);
        SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck);
        /// <summary>
        /// The readers take only the XDocument; no list of encrypted elements is involved on this
        /// side.
        /// </summary>
        SessionEnd DeserializeSessionEnd(XDocument response);
        ConfigDataNotification DeserializeConfigDataNotification(XDocument response);
        RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response);
        ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response);
    }
}
