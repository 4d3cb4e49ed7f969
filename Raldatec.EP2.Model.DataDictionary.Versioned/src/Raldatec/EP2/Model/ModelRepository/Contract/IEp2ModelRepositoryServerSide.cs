namespace Raldatec.EP2.Model.ModelRepository.Contract
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using Raldatec.EP2.Model.DataDictionary.Common;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using Raldatec.EP2.Model.Security;
    using Raldatec.EP2.Model.Common;
    /// <summary>
    /// Provides server side services for all EP2 interfaces.
    /// To be used from any component that provides EP2 server side functionality.
    /// <remarks>This interface is not thread safe, create a new instance if you intend to use it from different threads.</remarks>
    /// </summary>
    public interface IEp2ModelRepositoryServerSide : IEp2ModelVersionInfo
    {
        /// <summary>
        /// Looks up request message information by version, interface and message name.
        /// </summary>
        Ep2RequestMessageInfo GetRequestMessageInfo(string version, Ep2Interface ep2Interface, string messageName);

        /// <summary>
        /// Retrieves all DataElement instances stored in an encrypted data element.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        /// <param name="xml">
        /// The xml.
        /// </param>
        /// <returns>
        /// a named collection of EncryptedDataElementExpanded objects
        /// </returns>
        IList<EncryptedDataElementExpanded> GetDataElementsForDecryption(Type model, XDocument xml, IKeyInfoProvider keyInfoProvider);

        /// <summary>
        /// Writes the encrypted data elements held by the given serialization response.
        /// </summary>
        void SerializeEncryptedDataElements(SerializationResponse response);

        /// <summary>
        /// Get the appropriate <see cref="ICoiSerializerServerSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        ICoiSerializerServerSide GetCoiSerializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="IFeSerializerServerSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        IFeSerializerServerSide GetFeSerializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="IMiRecDeserializerServerSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        IMiRecDeserializerServerSide GetMiRecDeserializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="IMiRecSerializerServerSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        IMiRecSerializerServerSide CreateMiRecSerializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="IMiSubmSerializerServerSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        IMiSubmSerializerServerSide GetMiSubmSerializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="ISiConfigSerializerServerSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        ISiConfigSerializerServerSide GetSiConfigSerializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="ISiInitSerializerServerSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        ISiInitSerializerServerSide GetSiInitSerializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="IErrorNotificationSerializer"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The version of EP2.
        /// </param>
        /// <returns>The serializer instance.</returns>
        IErrorNotificationSerializer GetErrorNotificationSerializer(string ep2Version);

        /// <summary>
        /// Registers a request processor factory for one interface. GetRequestProcessorFactory
        /// looks it up by that same interface.
        /// </summary>
        void RegisterRequestProcessorFactory(Ep2Interface ep2Interface, IRequestProcessorFactory requestProcessorFactory);

        IRequestProcessorFactory GetRequestProcessorFactory(Ep2Interface ep2Interface);

        /// <summary>
        /// Lists the interfaces that define the named message in the given version. Pass
        /// additionalNamespaces to include extension namespaces; it may be null.
        /// </summary>
        List<Ep2Interface> GetInterfacesForMessage(
            string ep2Version,
            string messageName,
            List<string> additionalNamespaces = null);
    }
}
