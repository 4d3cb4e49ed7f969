namespace Raldatec.EP2.Model.ModelRepository.Contract
{
    using System;
    using System.Xml.Linq;
    using System.Collections.Generic;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using System.Collections.Concurrent;

    /// <summary>
    /// provides an API for easy managing of serializers and deserializers.
    /// </summary>
    public interface IEp2ModelRepositorySerializer
    {
        /// <summary>
        /// query data element properties.
        /// </summary>
        /// <param name="model">model type</param>
        /// <returns>all data elements of the model</returns>
        IReadOnlyCollection<Ep2DataElement> GetDataElements(Type model);

        /// <summary>
        /// query all encrypted data elements
        /// </summary>
        /// <param name="model">model type</param>
        /// <returns>all data elements of the model that are encrypted</returns>
        IReadOnlyCollection<Ep2DataElement> GetEncryptedDataElements(Type model);

        /// <summary>
        /// query optional additional namespaces of the message
        /// </summary>
        List<Tuple<string, XNamespace>> GetAdditionalXmlNamespacesForMessage(Type model);

        /// <summary>
        /// Gets all <see cref="Extensions.IEp2ModelExtensionFrontendMapper"/> that need to be called in the additional serialization-Process.
        /// </summary>
        IReadOnlyCollection<Model.Extensions.IEp2ModelExtensionFrontendMapper> GetEp2ExtensionFrontendMappersForAdditionalSerialization(Type ep2ContainerType);

        /// <summary>
        /// Deviations set by config for change in EP2-operation
        /// </summary>
        Deviations Deviations { get; }

        /// <summary>
        /// Retrieves the extension serializer for the given interface and version if exists.
        /// </summary>
        /// <param name="ep2Interface">The EP2 interface.</param>
        /// <param name="ep2Version">The EP2 version.</param>
        /// <returns>The serializer.</returns>
        IEp2ExtensionSerializer GetExtensionSerializer(Ep2Interface ep2Interface, string ep2Version);
    }
}
