/*
 * Client side of the SICONFIG exchange. The client writes its session start, the acknowledgements
 * for config data, removal, activation and terminal reset, and its config data response into
 * SerializationResponse objects. It reads the session end, the matching notifications and the
 * config data request from an XDocument. Unlike the server side, its readers take no list of
 * encrypted elements.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    using System.Xml.Linq;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
    public interface ISiConfigSerializerClientSide
    {
        SerializationResponse SerializeSessionStart(SessionStart sessionStart);

        SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck);

        SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck);

        SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck);

        SerializationResponse SerializeResetTerminalAck(ResetTerminalAck resetTerminalAck);

        SerializationResponse SerializeConfigDataResponse(ConfigDataResponse configDataResponse);

        SessionEnd DeserializeSessionEnd(XDocument response);

        ConfigDataNotification DeserializeConfigDataNotification(XDocument response);

        RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response);

        ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response);

        ResetTerminalNotification DeserializeResetTerminalNotification(XDocument response);

        ConfigDataRequest DeserializeConfigDataRequest(XDocument response);
    }
}
