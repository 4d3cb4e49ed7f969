/*
 * Server side of SIINIT. It writes the config data, activation and removal notifications and the
 * session end, and it reads the session start and the three acknowledgements, with each reader
 * taking the XDocument and the list of expanded encrypted elements. It mirrors
 * ISiInitSerializerClientSide method for method, with reading and writing swapped.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
    using Raldatec.EP2.Model.Security;
    
    public interface ISiInitSerializerServerSide
    {
        SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response);
        SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response);
        SerializationResponse SerializeSessionEnd(SessionEnd response);
        SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response);
        SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);
        ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);

        RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems);
        ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);
    }
}
