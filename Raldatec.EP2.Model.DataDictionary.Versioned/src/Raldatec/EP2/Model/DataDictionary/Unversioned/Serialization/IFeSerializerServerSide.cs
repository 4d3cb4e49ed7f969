/*
 * Server side contract for the FE messages: three request kinds are read from an XDocument
 * together with a list of expanded encrypted elements, and three answers are written into a
 * SerializationResponse. Instances come per EP2 version from GetFeSerializer. The encrypted list
 * has the type that GetDataElementsForDecryption returns, so that list can be built first and then
 * passed in.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
    using Raldatec.EP2.Model.Security;

    public interface IFeSerializerServerSide
    {
        AuthorisationRequest DeserializeAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);

        /// <summary>
        /// The generic overload builds a subtype of AuthorisationRequest chosen by the caller, and
        /// the new() constraint requires it to have a public parameterless constructor.
        /// </summary>
        T DeserializeAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
            where T : AuthorisationRequest, new();

        AuthorisationRequest DeserializeDeferredAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);

        T DeserializeDeferredAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
            where T : AuthorisationRequest, new();

        ReversalNotification DeserializeReversalNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems);

        T DeserializeReversalNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
            where T : ReversalNotification, new();

        SerializationResponse SerializeAuthorisationResponse(AuthorisationResponse response);

        SerializationResponse SerializeDeferredAuthorisationResponse(AuthorisationResponse response);

        SerializationResponse SerializeReversalAck(ReversalAck response);
    }
}
