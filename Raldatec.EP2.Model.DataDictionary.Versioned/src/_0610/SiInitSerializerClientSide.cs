/*
 * Converts SIINIT messages on the client side. Incoming notifications and session end are read
 * from XML into the unversioned model, and the client's acknowledgements and session start are
 * written out. Reading runs GenericEp2Serializer.Deserialize into a 0610 Message class and then
 * GenericMapper.MapIncoming. Writing runs MapOutgoing and then GenericEp2Serializer.Serialize.
 * Unlike the server-side serializers, the read methods take no encrypted items and pass a newly
 * created empty list on every call.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataAck;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataNotification;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610
{
	/// <summary>
	/// Implements ISiInitSerializerClientSide for version 0610 with four readers and four writers.
	/// </summary>
	public class SiInitSerializerClientSide : ISiInitSerializerClientSide
	{
	    /// <summary>
	    /// Shared dependencies, set once by the constructor.
	    /// </summary>
	    private readonly GenericMapper mapper;
	    private readonly IEp2ModelLogger logger;
	    private readonly IEp2ModelRepositorySerializer modelRepository;

	    /// <summary>
	    /// The constructor assigns its arguments as given and does no null checks.
	    /// </summary>
	    public SiInitSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
	    {
	        this.logger = logger;
	        this.modelRepository = modelRepository;
	        this.mapper = mapper;
	    }

        /// <summary>
        /// Deserializes the XML into ActivateConfigDataNotificationMessage with an empty
        /// encrypted-item list and maps the result to the unversioned notification. A new list is
        /// created for each call, so no list is shared between calls.
        /// </summary>
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(System.Xml.Linq.XDocument response) 
        {
            var ActivateConfigDataNotificationMessage = GenericEp2Serializer.Deserialize<ActivateConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ActivateConfigDataNotification>(ActivateConfigDataNotificationMessage);
        }

        /// <summary>
        /// Same read path for ConfigDataNotification, again with a new empty encrypted-item list.
        /// </summary>
        public ConfigDataNotification DeserializeConfigDataNotification(System.Xml.Linq.XDocument response) 
        {
            var ConfigDataNotificationMessage = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataNotification>(ConfigDataNotificationMessage);
        }

        /// <summary>
        /// Reads RemoveConfigDataNotification with an empty encrypted-item list, then maps it.
        /// </summary>
        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(System.Xml.Linq.XDocument response) 
        {
            var RemoveConfigDataNotificationMessage = GenericEp2Serializer.Deserialize<RemoveConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<RemoveConfigDataNotification>(RemoveConfigDataNotificationMessage);
        }

        /// <summary>
        /// Reads SessionEnd through the same deserialize-then-map sequence.
        /// </summary>
        public SessionEnd DeserializeSessionEnd(System.Xml.Linq.XDocument response) 
        {
            var SessionEndMessage = GenericEp2Serializer.Deserialize<SessionEndMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<SessionEnd>(SessionEndMessage);
        }

        /// <summary>
        /// Maps the unversioned ActivateConfigDataAck to its 0610 message first, because the
        /// serializer works on the 0610 class, and then serializes it.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck) 
        {
            var ActivateConfigDataAckMessage = mapper.MapOutgoing<ActivateConfigDataAck, ActivateConfigDataAckMessage>(activateConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, ActivateConfigDataAckMessage);
        }

        /// <summary>
        /// Maps and serializes ConfigDataAck.
        /// </summary>
        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck) 
        {
            var ConfigDataAckMessage = mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, ConfigDataAckMessage);
        }

        /// <summary>
        /// Maps and serializes RemoveConfigDataAck.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck) 
        {
            var RemoveConfigDataAckMessage = mapper.MapOutgoing<RemoveConfigDataAck, RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, RemoveConfigDataAckMessage);
        }

        /// <summary>
        /// Maps the client's SessionStart to SessionStartMessage and serializes it.
        /// </summary>
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart) 
        {
            var SessionStartMessage = mapper.MapOutgoing<SessionStart, SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, SessionStartMessage);
        }
    }
}
