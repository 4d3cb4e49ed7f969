/*
 * Client-side FE contract in three request and reply pairs: authorisation, deferred authorisation,
 * and a reversal notification with its acknowledgement. Outgoing messages become a
 * SerializationResponse. Replies are parsed from XDocument together with a list of expanded
 * encrypted elements.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    public interface IFeSerializerClientSide
    {
        SerializationResponse SerializeAuthorisationRequest(AuthorisationRequest request);

        AuthorisationResponse DeserializeAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems);

        /// <summary>
        /// This generic overload, and those below it, return a caller-chosen derived type built
        /// through its parameterless constructor.
        /// </summary>
        T DeserializeAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new();

        /// <summary>
        /// Takes the same AuthorisationRequest type as SerializeAuthorisationRequest; the method
        /// chosen, not the request type, selects the deferred form.
        /// </summary>
        SerializationResponse SerializeDeferredAuthorisationRequest(AuthorisationRequest request);

        AuthorisationResponse DeserializeDeferredAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems);

        T DeserializeDeferredAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new();

        SerializationResponse SerializeReversalNotification(ReversalNotification reversalNotification);

        /// <summary>
        /// Parses the reply to a reversal notification sent through SerializeReversalNotification.
        /// </summary>
        ReversalAck DeserializeReversalAck(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems);

        T DeserializeReversalAck<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalAck, new();
    }
}
