using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630
{
     /// <summary>
    /// Implements the serializer for ErrorNotification
    /// </summary>
    /// <seealso cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.IErrorNotificationSerializer" />
    public class ErrorNotificationSerializer : IErrorNotificationSerializer
    {
       /// <summary>
       /// Used only for the incoming direction; the outgoing message is built by hand.
       /// </summary>
       private readonly GenericMapper mapper;

        private readonly IEp2ModelLogger logger;

        private readonly IEp2ModelRepositorySerializer modelRepository;


        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorNotificationSerializer" /> class.
        /// </summary>
        /// <param name="modelRepository">The model repository.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="mapper">The mapper.</param>
        public ErrorNotificationSerializer(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {

            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Deserializes the specified response.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>
        /// The deserialized message object
        /// </returns>
        public Unversioned.Messages.ErrorNotification DeserializeErrorNotification(XDocument response)
        {
            // Error notifications carry no encrypted elements, so an empty list is passed.
            var deserializedMessage = GenericEp2Serializer.Deserialize<ErrorNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<Unversioned.Messages.ErrorNotification>(deserializedMessage);
        }

        /// <summary>
        /// Serializes the specified ep2 error code.
        /// </summary>
        /// <param name="ep2ErrorCode">The ep2 error code.</param>
        /// <param name="terminalId">The terminal identifier.</param>
        /// <param name="scId">The sc identifier.</param>
        /// <param name="pmsId"></param>
        /// <param name="acquirerId"></param>
        /// <param name="ep2SpecVersion"></param>
        /// <returns></returns>
        public XDocument SerializeErrorNotification(ErrorCode ep2ErrorCode, string terminalId, long? scId, long? pmsId, long? acquirerId, string ep2SpecVersion)
        {
            // The message is built directly rather than through the mapper; the ErrorCode enum is
            // cast to its integer value, and null ids are passed through unchanged.
            var message = new ErrorNotificationMessage() {
                ErrorNotification = new Messages.ErrorNotification(){
                    ErrorCode = (int)ep2ErrorCode,
                    SCId = scId,
                    TerminalId = terminalId,
                    PmsId = pmsId,
                    AcquirerId = acquirerId
                },
                Ep2SpecVersion = ep2SpecVersion
            };
            // Only the XML from the SerializationResponse is returned, so any other information it
            // carries is not passed back to the caller.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message).Xml;
        }
    }
}
