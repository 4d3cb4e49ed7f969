/*
 * Reads and writes the 0531 error notification message. Reading deserializes the XML into an
 * ErrorNotificationMessage and maps it into the unversioned ErrorNotification, passing an empty
 * list of encrypted elements. Writing builds the versioned message directly from its arguments,
 * without the mapper.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using ErrorNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.ErrorNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531
{
    public class ErrorNotificationSerializer : IErrorNotificationSerializer
    {
        private readonly GenericMapper mapper;

        private readonly IEp2ModelLogger logger;

        private readonly IEp2ModelRepositorySerializer modelRepository;

        public ErrorNotificationSerializer(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public ErrorNotification DeserializeErrorNotification(XDocument response)
        {
            var result = GenericEp2Serializer.Deserialize<ErrorNotificationMessage>(logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ErrorNotification>(result);
        }

        /// <summary>
        /// The ErrorCode enum is cast to its integer value for the message; for example, a member
        /// whose value is 5 is written as 5. Messages.ErrorNotification here resolves to the
        /// versioned 0531 type, not to the unversioned alias used as the return type above. Only
        /// the Xml part of the SerializationResponse is returned, so the caller receives just the
        /// document.
        /// </summary>
        public XDocument SerializeErrorNotification(ErrorCode ep2ErrorCode, string terminalId, long? scId, long? pmsId, long? acquirerId, string ep2SpecVersion)
        {
            var message = new ErrorNotificationMessage
            {
                ErrorNotification =
                    new Messages.ErrorNotification { ErrorCode = (int)ep2ErrorCode, SCId = scId, TerminalId = terminalId, PmsId = pmsId, AcquirerId = acquirerId },
                Ep2SpecVersion = ep2SpecVersion
            };
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message).Xml;
        }
    }
}
