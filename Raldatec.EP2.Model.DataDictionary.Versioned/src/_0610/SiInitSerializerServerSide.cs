/*
 * Handles the server side of SIINIT. It writes config data, activation and removal notifications
 * and session end, and reads the session start and the acknowledgements it receives. A write maps
 * the unversioned object to its 0610 Message class with GenericMapper.MapOutgoing and passes it to
 * GenericEp2Serializer.Serialize. A read passes the XML and the caller's encrypted items to
 * GenericEp2Serializer.Deserialize and maps the 0610 result back with MapIncoming. The mapper,
 * logger and repository are shared readonly fields, and no call depends on an earlier one.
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
	/// Implements ISiInitSerializerServerSide for version 0610 with four serializers and three
	/// deserializers.
	/// </summary>
	public class SiInitSerializerServerSide : ISiInitSerializerServerSide
	{
        /// <summary>
        /// Dependencies used by every method; they are assigned only in the constructor.
        /// </summary>
        private readonly GenericMapper mapper;
	    private readonly IEp2ModelLogger logger;
	    private readonly IEp2ModelRepositorySerializer modelRepository;

	    /// <summary>
	    /// The constructor stores the arguments without validation, so a null one fails only when a
	    /// method first uses it.
	    /// </summary>
	    public SiInitSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,GenericMapper mapper)
	    {
	        this.logger = logger;
	        this.modelRepository = modelRepository;
	        this.mapper = mapper;
	    }

        /// <summary>
        /// Maps ConfigDataNotification to ConfigDataNotificationMessage, then serializes it into a
        /// SerializationResponse.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var ConfigDataNotificationMessage = mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, ConfigDataNotificationMessage);
        }

        /// <summary>
        /// Same write path for ActivateConfigDataNotification.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            var ActivateConfigDataNotificationMessage = mapper.MapOutgoing<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, ActivateConfigDataNotificationMessage);
        }

        /// <summary>
        /// Maps and serializes SessionEnd.
        /// </summary>
        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var SessionEndMessage = mapper.MapOutgoing<SessionEnd, SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, SessionEndMessage);
        }

        /// <summary>
        /// Deserializes the XML into SessionStartMessage and passes encryptedItems through to the
        /// deserializer as supplied. The mapper then returns the unversioned SessionStart, and
        /// exceptions from either step are not caught here.
        /// </summary>
        public SessionStart DeserializeSessionStart(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var SessionStartMessage = GenericEp2Serializer.Deserialize<SessionStartMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SessionStart>(SessionStartMessage);
        }

        /// <summary>
        /// Reads ConfigDataAck through the same deserialize-then-map sequence.
        /// </summary>
        public ConfigDataAck DeserializeConfigDataAck(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ConfigDataAckMessage = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataAck>(ConfigDataAckMessage);
        }

        /// <summary>
        /// Reads ActivateConfigDataAck the same way.
        /// </summary>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ActivateConfigDataAckMessage = GenericEp2Serializer.Deserialize<ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ActivateConfigDataAck>(ActivateConfigDataAckMessage);
        }

        /// <summary>
        /// Maps and serializes RemoveConfigDataNotification.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var RemoveConfigDataNotificationMessage = mapper.MapOutgoing<RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, RemoveConfigDataNotificationMessage);
        }


        /// <summary>
        /// Reads RemoveConfigDataAck, passing encryptedItems through, and maps it to the
        /// unversioned type.
        /// </summary>
        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var RemoveConfigDataAckMessage = GenericEp2Serializer.Deserialize<RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<RemoveConfigDataAck>(RemoveConfigDataAckMessage);
        }
    }
}
