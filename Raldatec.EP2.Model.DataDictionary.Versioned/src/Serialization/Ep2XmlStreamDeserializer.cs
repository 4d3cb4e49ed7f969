namespace Raldatec.EP2.Model.DataDictionary.Versioned.Serialization
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Xml;

    using Raldatec.EP2.Common.Types;
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using Raldatec.EP2.Model.Security;


    /// <summary>
    /// This class deserializes partial messages from an EP2 xml stream
    /// </summary>
    internal class Ep2XmlStreamDeserializer
    {
        /// <summary>
        /// The model repository
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// The logger
        /// </summary>
        private readonly IEp2ModelLogger logger;

        /// <summary>
        /// Contains a cache of data element working context for models, that have already been serialized.
        /// </summary>
        private readonly Dictionary<Type, IReadOnlyCollection<Ep2DataElementWorkingContext>> dataElementWorkingContext;

        public Ep2XmlStreamDeserializer(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            dataElementWorkingContext = new Dictionary<Type, IReadOnlyCollection<Ep2DataElementWorkingContext>>();
        }

        /// <summary>
        /// Deserializes objects from the specified message. Object of types that are not annotated with the <see cref="Ep2StreamItemAttribute"/>
        /// will be added to their container, but will not be yielded to the consumer when found. Deserialization of nested elements is still done in this case.
        ///
        /// The root model of type <see cref="rootModel"/> is always annotated with <see cref="Ep2StreamItemAttribute"/> and will be returned by this method.
        /// <para></para>
        /// <see cref="By convention, root container of a EP2 stream must not have any properties that are marked with <see cref="Ep2DataElement"/>"/>.
        /// </summary>
        /// <param name="rootModel">The root model to expect in this stream</param>
        /// <param name="message">The message</param>
        /// <returns>A container parsing result for each (partial) container that was found in this stream.</returns>
        internal IEnumerable<Ep2StreamParsingResult> Deserialize(Type rootModel, System.IO.Stream message)
        {
            var reader = XmlReader.Create(message);

            // Move the stream to the first Xml start element for the root model.
            reader.MoveToContent();
            // The root type must derive from Ep2Container and have a parameterless constructor.
            // Otherwise the cast gives null and the next line throws.
            var rootInstance = Activator.CreateInstance(rootModel) as Ep2Container;

            // Root models may not have a parent container.
            rootInstance.ParentContainer = null;
            var containerAttribute = rootInstance.GetType().GetXmlItemAttribute<Ep2XmlItemAttribute>();

            // Because this is the root model, it's XML item name must not be declared on property level for this artifact.
            if (containerAttribute.NamedOnPropertyLevel)
            {
                throw new ArgumentOutOfRangeException($"Root container needs to have Xml item name declared for streamed deserialization. Type {rootModel.FullName} is missing an Xml item name.");
            }

            // Enumeration is lazy; nothing is read from the stream until the caller iterates, and
            // the reader is not disposed here.
            foreach (var result in Deserialize(reader, rootInstance, containerAttribute.Name, containerAttribute.Namespace.ToString(), containerAttribute.NamespacePrefix))
            {
                yield return result;
            }
        }

        /// <summary>
        /// Deserializes the current <see cref="XmlReader"/> node context to the specified <see cref="parent"/>.
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <param name="parent">The parent to assign to the deserialized properties.</param>
        /// <param name="parentContainerXmlName">The Xml item name of the parent container. This is needed because the parent and reader are reference types and will not revert to their initial state when stepping a level up in the XML hierarchy.</param>
        /// <param name="parentContainerXmlNamespace">The Xml namespace of the parent container. This is needed because the parent and reader are reference types and will not revert to their initial state when stepping a level up in the XML hierarchy.</param>
        /// <param name="parentContainerXmlNamespaceprefix">The Xml namespaceprefix of the parent container. This is needed because the parent and reader are reference types and will not revert to their initial state when stepping a level up in the XML hierarchy.</param>
        /// <returns>An enumerable of deserialization results. Each result holds a reference to the deserialized container, along with any exception that was raised during the deserialization.</returns>
        private IEnumerable<Ep2StreamParsingResult> Deserialize(XmlReader reader, Ep2Container parent, string parentContainerXmlName, string parentContainerXmlNamespace, string parentContainerXmlNamespaceprefix)
        {
            // Setup the state and initialize
            var currentContext = new NodeContext
            {
                Container = parent,
                DataElements = GetDataElementsForModel(parent),
                PreviousContext = null,
                XmlInfo = new StreamedXmlItemInfo
                {
                    Name = parentContainerXmlName,
                    Namespace = parentContainerXmlNamespace,
                    NamespacePrefix = parentContainerXmlNamespaceprefix
                },
            };
            // An empty name means nothing is being ignored.
            var ignoredXmlItemInfo = new StreamedXmlItemInfo();

            // because the serializer consumed some characters (moving to the next attribute), we need to make sure,
            // we do not accidently overwrite this first character when reading the stream with the reader below. Therefore, record if
            // the character is already read.
            var alreadyRead = false;
            // Order matters: a pending node left by ReadOuterXml is consumed first, then the
            // current element's attributes, and only then the reader advances. Dropping the
            // alreadyRead check would skip the node that ReadOuterXml already positioned on.
            while (alreadyRead || reader.MoveToNextAttribute() || reader.Read())
            {
                alreadyRead = false;

                // While a stream element is ignored, only its closing tag is of interest.
                if ((reader.NodeType == XmlNodeType.Element || reader.NodeType == XmlNodeType.Attribute)
                    && string.IsNullOrEmpty(ignoredXmlItemInfo.Name))
                {
                    // First check if we recognize the tag name
                    var dataElement = GetDataElementForCurrentNode(
                        currentContext.DataElements,
                        reader.Name,
                        reader.NamespaceURI);

                    if (dataElement == null)
                    {
                        if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                        {
                            // Only non-empty elements start an ignored range; an unknown attribute
                            // or self-closing element has no closing tag and is skipped on its own.
                            ignoredXmlItemInfo = new StreamedXmlItemInfo
                            {
                                Name = reader.LocalName,
                                Namespace = reader.NamespaceURI,
                                NamespacePrefix = reader.Prefix,
                            };
                        }

                        // Unknown tags are logged and skipped instead of failing the stream.
                        logger.IgnoringXmlTagInStream(currentContext.Container.GetType(), reader.Name);
                        // A self-closing element is stepped over, so its attributes are skipped too.
                        if (reader.NodeType == XmlNodeType.Element && reader.IsEmptyElement)
                        {
                            alreadyRead = reader.Read();
                        }
                        continue;
                    }

                    if (dataElement.Property.PropertyType.IsEp2EncryptedDataElement())
                    {
                        // Encrypted data elements are not supported here and abort the whole
                        // enumeration instead of being reported per result.
                        throw new ArgumentOutOfRangeException($"Cannot deserialize {currentContext.Container.GetType().FullName}.{dataElement.Property.Name} because it is a decrypted data element. This is not supported during streaming. The container containing this property must be marked with {typeof(Ep2StreamItemAttribute).FullName}.");
                    }

                    // Next, if this is a container type we need to determine if we should added it as a DOM element or
                    // recursively deserialize it
                    if (dataElement.Property.PropertyType.IsEp2Container())
                    {
                        logger.FoundContainerInXmlStream(currentContext.Container.ParentContainer, currentContext.Container);
                        // Data element state is keyed by the container's hash code, because the
                        // working contexts are shared by every instance of the same type through
                        // the cache.
                        dataElement.SetState(currentContext.Container.GetHashCode(), Ep2DataElementState.HasContent);

                        if (dataElement.Property.PropertyType.TreatAsDom())
                        {
                            Type containerType = dataElement.Property.PropertyType;
                            // For a list property the element type of the list is deserialized,
                            // since each element in the stream is one item.
                            if (dataElement.Property.PropertyType.IsIList<Ep2Container>())
                            {
                                containerType = dataElement.Property.PropertyType.GetGenericListType();
                            }

                            // Each encrypted data element of the parent type gets a new expanded
                            // entry with only its owner property set. The list is handed to the
                            // DOM deserializer.
                            List<EncryptedDataElementExpanded> encryptedElements = modelRepository.GetEncryptedDataElements(parent.GetType())
                                .Select(e => new EncryptedDataElementExpanded
                                {
                                    OwnerProperty = e.Property,
                                }).ToList();

                            // The whole subtree is buffered as a string so it can be parsed into
                            // an XDocument and also returned as RawXml on the result.
                            var outerXml = reader.ReadOuterXml();
                            // ReadOuterXml leaves the reader on the node after the subtree, so the
                            // next loop pass must process that node instead of calling Read and
                            // skipping it.
                            alreadyRead = true;
                            var xDocument = System.Xml.Linq.XDocument.Parse(outerXml);
                            Ep2Container container = null;
                            Ep2ErrorException exc = null;
                            try
                            {
                                // A failed DOM item still yields a result, with a null container
                                // and the error, so one bad item does not end the stream.
                                container = GenericEp2Serializer.Deserialize(logger, modelRepository, containerType, xDocument, encryptedElements);
                            }
                            catch (Ep2ErrorException e)
                            {
                                exc = e;
                            }

                            var result = new Ep2StreamParsingResult
                            {
                                Container = container,
                                ParsingException = exc,
                                RawXml = outerXml,
                            };
                            // DOM items are yielded straight away with their raw XML, so the
                            // parent container never gets them assigned.
                            yield return result;
                        }
                        else
                        {
                            // Only a single container property can become a new nested context;
                            // other container types, such as lists of non-stream items, abort the
                            // enumeration.
                            if (!typeof(Ep2Container).IsAssignableFrom(dataElement.Property.PropertyType))
                            {
                                throw new ArgumentOutOfRangeException($"Property {currentContext.Container.GetType().FullName}.{dataElement.Property.Name}: Property type {dataElement.Property.PropertyType} is not supported for stream based deserialization. If this is a list, the containers in the list must be annotated with {typeof(Ep2StreamItemAttribute).FullName}");
                            }

                            currentContext = SwapCurrentContextWithNewContext(
                                reader,
                                dataElement,
                                currentContext);
                        }

                        // An empty container element has no end element, so it is closed right away below.
                        if (!reader.IsEmptyElement)
                        {
                            continue;
                        }
                    }

                    // Finally, process the XML tag value
                    string tagValue;
                    if (reader.NodeType == XmlNodeType.Attribute)
                    {
                        tagValue = reader.Value;
                    }
                    else
                    {
                        // ReadString consumes the text content and moves the reader, typically
                        // onto the element's end tag, so the close check below can see it in the
                        // same pass.
                        tagValue = reader.ReadString();
                    }

                    // Save the state of the current element in the data element working context.
                    dataElement.SetState(currentContext.Container.GetHashCode(), Ep2XmlSerializerHelper.GetXmlItemState(tagValue));

                    // Validate if the element is empty
                    // NOTE:
                    // We CANNOT USE reader.IsEmptyElement here because in our case an empty string means the same as an empty tag.
                    // To distinguish between required but missing (NO TAG PROVIDED) and required but empty (EMPTY TAG PROVIDED), the empty tag information is required downstream
                    // <ElementA></ElementA> == Provided but empty! This means it must not return null, but an empty string
                    // <ElementA /> == Missing! This means it MUST return null TO MEAN MISSING!
                    if (!reader.IsEmptyElement)
                    {
                        try
                        {
                            // Deserialize the value into it's type representation
                            var value = Ep2XmlSerializerHelper.DeserializeItem(dataElement, tagValue, new List<EncryptedDataElementExpanded>());

                            // Assign the value to its proper place
                            if (dataElement.IsExtension)
                            {
                                // Here continue skips the close check for this pass; the end tag
                                // is still seen on the next pass through Read.
                                if (value == null)
                                {
                                    // An extensions value will not be null. This means the xml item does not contain a child tag of type Ep2Value.
                                    continue;
                                }

                                // Pull out few tag if there is extension (Extension[0-9]) with element identifier definition, to also assert that the received xml namespace is the same as the predefined one
                                Ep2ExtensionElement extensionElement = Ep2XmlSerializerHelper.GetEp2ExtensionElementForDataElementNamespace(dataElement, currentContext.Container);

                                dataElement.Property.SetValue(extensionElement.Instance, value);
                            }
                            else
                            {
                                dataElement.Property.SetValue(currentContext.Container, value);
                            }
                        }
                        catch (InvalidDataElementException idee)
                        {
                            // store the exception to be forwarded as part of the parsing result
                            currentContext.InvalidItems.Add(idee);
                        }
                    }
                }

                // For an empty element no EndElement node follows, so the self-closing tag itself
                // has to be treated as the close of an ignored item or container.
                if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                {
                    // An ignored element is only cleared when its own closing tag appears. Nested
                    // tags with other names inside it are skipped without being looked up.
                    if (ignoredXmlItemInfo.IsNameOfXmlItem(reader.Name, reader.NamespaceURI))
                    {
                        // We found the closing XML tag of a deserialized item.
                        ignoredXmlItemInfo.Reset();
                    }

                    if (currentContext.XmlInfo.IsNameOfXmlItem(reader.Name, reader.NamespaceURI))
                    {
                        // We found the closing XML tag of a deserialized container.
                        // If we are streaming and the parent container is marked as a stream item, we need to notify the consumer of the whole container
                        // As part of the containers deserialization, this is also a good time to validate any rules that rely on intra-container dependencies (e.g. conditional annotations).
                        if (currentContext.Container.GetType().GetCustomAttribute(typeof(Ep2StreamItemAttribute)) != null)
                        {
                            var result = GetParsingResult(currentContext);
                            yield return result;
                        }

                        // Invalid items of the closed container are kept before the context is
                        // popped, so they can be added to the parent and reported with it too.
                        var invalidDataElements = currentContext.InvalidItems;
                        currentContext = currentContext.PreviousContext;
                        // The root context has no previous context, so closing the root tag ends
                        // enumeration even if the stream holds more content.
                        if (currentContext == null)
                        {
                            // The root container is closed.
                            yield break;
                        }

                        // We are going one level up in the niveau. To not lose the invalid item exceptions of the
                        // deselialized container, move the invalid data elements into the new context, to bubble them up to the consumer.
                        currentContext.InvalidItems.AddRange(invalidDataElements);
                    }
                }
            }
        }

        /// <summary>
        /// Validates the current container of the given context and compiles the validation results into a <see cref="Ep2StreamParsingResult"/>
        /// </summary>
        /// <param name="currentContext">The current context</param>
        /// <returns>The streaming result</returns>
        private Ep2StreamParsingResult GetParsingResult(NodeContext currentContext)
        {
            // Validate all child conditions.
            var invalidItems = currentContext.InvalidItems;
            // Conditions are checked before the container itself, and both add to the same list,
            // so one exception holds every problem.
            Ep2XmlSerializerHelper.ValidateConditions(dataElementWorkingContext, currentContext.Container, ref invalidItems, modelRepository.Deviations);

            // Validate the container
            GenericEp2Validator.Validate(currentContext.Container, ref invalidItems, modelRepository.Deviations);

            // The helper builds one exception from all invalid items collected for this container
            // and its nested ones.
            var containerParsingException = Ep2ErrorExceptionHelper.GetEp2ErrorExceptionFromInvalidDataElementExceptions(invalidItems);
            return new Ep2StreamParsingResult
            {
                Container = currentContext.Container,
                ParsingException = containerParsingException,
                RawXml = string.Empty
            };
        }

        /// <summary>
        /// Swaps the current node context with a new node context for the specified container. The new node context will retain the <see cref="NodeContext.PreviousContext"/> field
        /// of the new context to maintain the context of the current container.
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <param name="dataElement">The data element working context of the container parent property</param>
        /// <param name="currentContext">The current context, that will serve as the <see cref="NodeContext.PreviousContext"/> of the new node context.</param>
        /// <returns>The new node context with the new container init with the specified property</returns>
        private NodeContext SwapCurrentContextWithNewContext(
            XmlReader reader,
            Ep2DataElementWorkingContext dataElement,
            NodeContext currentContext)
        {
            // The container is created and assigned to its parent before its children are read, so
            // nested values are written into the object the parent already references.
            var container = Activator.CreateInstance(dataElement.Property.PropertyType) as Ep2Container;
            container.ParentContainer = currentContext.Container;
            dataElement.Property.SetValue(currentContext.Container, container);
            return new NodeContext
            {
                Container = container,
                DataElements = GetDataElementsForModel(container),
                PreviousContext = currentContext,
                XmlInfo = new StreamedXmlItemInfo
                {
                    Name = reader.LocalName,
                    Namespace = reader.NamespaceURI,
                    NamespacePrefix = reader.Prefix
                }
            };
        }

        /// <summary>
        /// Creates a collection of <see cref="Ep2DataElementWorkingContext"/>s for the specified container.
        /// If the data element working context for this close was already part of the collection, a reference to the existing collection
        /// is returned.
        /// </summary>
        /// <param name="currentContainer">The current context container</param>
        /// <returns>The data element working contexts of the container's type</returns>
        private IReadOnlyCollection<Ep2DataElementWorkingContext> GetDataElementsForModel(Ep2Container currentContainer)
        {
            // Keep dataelement for serializer to find their positions in the XML
            // I suppose the serializer also keeps a cache, but we currently don't seem to have control over that.
            // Thus maintain a cache ourselves for this container as well
            IReadOnlyCollection<Ep2DataElementWorkingContext> contextForModel;
            // Working contexts are built once per container type and reused, so the state they
            // hold must be keyed per instance, as done below.
            if (!dataElementWorkingContext.ContainsKey(currentContainer.GetType()))
            {
                // Make sure we only parse the dataElements !!!ONCE!!! MODEL !!!ONCE!!!!
                contextForModel = modelRepository.GetDataElements(currentContainer.GetType())
                    .Select(p => new Ep2DataElementWorkingContext(p)).ToList();
                dataElementWorkingContext.Add(currentContainer.GetType(), contextForModel);
            }
            else
            {
                contextForModel = this.dataElementWorkingContext[currentContainer.GetType()];
            }

            // The cached working contexts are shared across instances, so every element starts as
            // Missing for this container's hash code. That way, absent tags are reported as
            // missing when conditions are validated.
            contextForModel.ToList().ForEach(d => d.SetState(currentContainer.GetHashCode(), Ep2DataElementState.Missing));
            return contextForModel;
        }

        /// <summary>
        /// Returns the data element context for the element associated with the XML item tag name
        /// </summary>
        /// <param name="dataElements">The data elements</param>
        /// <param name="name">The XML item name</param>
        /// <param name="namespace">The XML namespace</param>
        /// <returns>The data element context for the element associated with the XML item</returns>
        private Ep2DataElementWorkingContext GetDataElementForCurrentNode(
            IReadOnlyCollection<Ep2DataElementWorkingContext> dataElements,
            string name,
            string @namespace)
        {
            // A tag matches either the property's declared XML item, the item attribute of a
            // container list's element type, or the item attribute of a container property's type.
            // The first data element that matches is used.
            return dataElements
                .FirstOrDefault(
                    d =>
                    (d.XmlItem != null && d.XmlItem.IsNameOfXmlItem(name, @namespace))
                    || (d.Property.PropertyType.IsEp2ContainerList() && d.Property.PropertyType.GetGenericListType().GetXmlItemAttribute<Ep2XmlItemAttribute>().IsNameOfXmlItem(name, @namespace))
                    || (typeof(Ep2Container).IsAssignableFrom(d.Property.PropertyType) && d.Property.PropertyType.GetXmlItemAttribute<Ep2XmlItemAttribute>().IsNameOfXmlItem(name, @namespace)));
        }

        /// <summary>
        /// Represents a node context. Each EP2 container in hierarchy in a XML stream is represented by it's own node context.
        /// A node context holds it's associated <see cref="Ep2Container"/> and it's <see cref="Ep2DataElementWorkingContext"/> mapped to their respective XML representation for
        /// efficient access during deserialization.
        ///
        /// A link to the <see cref="XmlInfo"/> is also stored to be able to detect the closing XML element of this container node. When the end of a container is detected, the complete container and any previously deserialized <see cref="InvalidDataElementException"/> will be processed.
        /// Lastly a link to the upper hierarchy container is stored as <see cref="PreviousContext"/>. A link to the <see cref="PreviousContext"/> of the root node is null.
        /// </summary>
        private class NodeContext
        {
            /// <summary>
            /// Gets or sets the container for this context.
            /// </summary>
            public Ep2Container Container { get; set; }

            /// <summary>
            /// Gets or sets the data element working contexts of the <see cref="Container"/>
            /// </summary>
            public IReadOnlyCollection<Ep2DataElementWorkingContext> DataElements { get; set; }

            /// <summary>
            /// Gets or sets the invalid data elements for the current <see cref="Container"/>
            /// </summary>
            public List<InvalidDataElementException> InvalidItems { get; set; }

            /// <summary>
            /// Gets or sets the node context of the container, that <see cref="Container"/> is associated to.
            /// </summary>
            public NodeContext PreviousContext { get; set; }

            /// <summary>
            /// Gets or sets the XML item info of the current <see cref="Container"/>
            /// </summary>
            public StreamedXmlItemInfo XmlInfo { get; set; }

            /// <summary>
            /// Both lists start empty so contexts built with initialisers, which do not set
            /// InvalidItems, can still add to InvalidItems at once.
            /// </summary>
            public NodeContext()
            {
                DataElements = new List<Ep2DataElementWorkingContext>();
                InvalidItems = new List<InvalidDataElementException>();
            }
        }
    }
}
