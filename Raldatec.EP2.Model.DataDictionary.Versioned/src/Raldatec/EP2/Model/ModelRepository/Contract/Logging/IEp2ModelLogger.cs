namespace Raldatec.EP2.Model.ModelRepository.Contract.Logging
{
    using System;

    /// <summary>
    /// Interface realizing all logging for application, provides info, warning and error reporting functionality.    
    /// </summary>
    public interface IEp2ModelLogger
    {
        /// <summary>
        /// Log the fact that the deserializer for the given <paramref name="messageModel"/> was initialized for the given <paramref name="messageName"/>.
        /// </summary>
        /// <param name="messageName">
        /// The message name.
        /// </param>
        /// <param name="messageModel">
        /// The model type.
        /// </param>
        void DeserializedEp2Message(string messageName, Type messageModel);

        /// <summary>
        /// Log the fact that the bulk <paramref name="model"/> was read in from the stream.
        /// </summary>
        /// <param name="model">
        /// The bulk item.
        /// </param>
        void DeserializedEp2MessageStreamItem(object model);

        /// <summary>
        /// Log the fact that an unsupported type of EP2 element was encountered in the serializer/deserializer.
        /// </summary>
        /// <param name="type">
        /// The type name.
        /// </param>
        /// <param name="ep2Version">The version of the EP2 specification this was encountered in.</param>
        void UnsupportedEp2Element(string type, string ep2Version);

        /// <summary>
        /// Log the fact that message data elements were validated for the given <paramref name="messageName"/> with the given <paramref name="messageModel"/>.
        /// </summary>
        /// <param name="messageName">
        /// The message name.
        /// </param>
        /// <param name="messageModel">
        /// The message model.
        /// </param>
        void ValidatedEp2Message(string messageName, Type messageModel);

        /// <summary>
        /// Log the fact that a <paramref name="ex"/> was wrapped into a <see cref="Exceptions.Ep2ModelRepositoryException"/> for the given data <paramref name="elementName" />.
        /// </summary>
        /// <param name="containerType">
        /// The container.
        /// </param>
        /// <param name="elementName">
        /// The data element.
        /// </param>
        /// <param name="ex">
        /// The exception.
        /// </param>
        void FailedToSerializeDataElement(Type containerType, string elementName, Exception ex);

        /// <summary>
        /// Log the fact that a <paramref name="ex"/> was wrapped into a <see cref="Exceptions.Ep2ModelRepositoryException"/> for the given <paramref name="elementName"/>.
        /// </summary>
        /// <param name="containerType">
        /// The container type.
        /// </param>
        /// <param name="elementName">
        /// The data element.
        /// </param>
        /// <param name="ex">
        /// The exception.
        /// </param>
        void FailedToSerializeEncryptionItem(Type containerType, string elementName, Exception ex);

        /// <summary>
        /// Log the fact that a <paramref name="ex"/> was wrapped into a <see cref="Exceptions.Ep2ModelRepositoryException"/> for the given data <paramref name="elementName"/>.
        /// </summary>
        /// <param name="containerType">
        /// The containing type.
        /// </param>
        /// <param name="elementName">
        /// The element.
        /// </param>
        /// <param name="ex">
        /// The exception.
        /// </param>
        void FailedToSetEncryptedItem(Type containerType, string elementName, Exception ex);

        /// <summary>
        /// Log the fact that the given <paramref name="authorisationResult"/> could not be converted.
        /// </summary>
        /// <param name="authorisationResult">
        /// The authorisation result.
        /// </param>
        void FailedToConvertAuthorisationResult(short authorisationResult);

        /// <summary>
        /// Log the fact that the given <paramref name="value"/> did not fit into a four byte array.
        /// </summary>
        /// <param name="value">
        /// The actual count.
        /// </param>
        void ConvertToFourLengthByteArrayOverflow(long value);

        /// <summary>
        /// Log the fact that the given <paramref name="container"/> was found in the given <paramref name="parentContainer"/> while deserializing the stream.
        /// </summary>
        /// <param name="parentContainer">
        /// The parent container.
        /// </param>
        /// <param name="container">
        /// The container.
        /// </param>
        void FoundContainerInXmlStream(object parentContainer, object container);

        /// <summary>
        /// Log the fact that the given mandatory data <paramref name="elementName" /> was missing in the given <paramref name="container" /> while serializing.
        /// </summary>
        /// <param name="container">
        /// The container.
        /// </param>
        /// <param name="elementName">
        /// The data element.
        /// </param>
        void MandatoryElementMissingInSerialization(string container, string elementName);

        /// <summary>
        /// Log the fact that a message for the given <paramref name="messageModel" /> has been serialized.
        /// </summary>
        /// <param name="messageModel">
        /// The type of the model used for the message.
        /// </param>
        void SerializedEp2Message(Type messageModel);

        /// <summary>
        /// Log the fact that deserialization of a message stream for the given <paramref name="model" /> has started.
        /// </summary>
        /// <param name="model">
        /// The type of the model used for the message.
        /// </param>
        void StartingToDeserializeEp2MessageStream(Type model);

        /// <summary>
        /// Log the fact that an XML Element with the given <paramref name="tagName"/> is beeing ignored since it was not known to the container of the given <paramref name="model" />.
        /// </summary>
        /// <param name="model">The container type.</param>
        /// <param name="tagName">The ignored tag name.</param>
        void IgnoringXmlTagInStream(Type model, string tagName);
    }
}
