/*
 * Turns an XML message into a tree of Ep2Container objects, using the data elements that the model
 * repository lists for each container type, and reads single base64 payloads by XPath. Deserialize
 * starts at the document root with the requested type. DeserializeXmlElement creates an instance
 * and walks its data elements, reading scalar values from a child element or attribute. It passes
 * nested containers and lists to DeserializeContainer, which recurses back into it. Working
 * contexts are cached per model type for the life of the instance and record state per container,
 * which the final condition check reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.Security;
using static Raldatec.EP2.Model.Common.Constants;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Serialization
{
    internal class Ep2XmlDeserializer
    {
        private readonly IEp2ModelRepositorySerializer modelRepository;
        /// <summary>
        /// Filled lazily by DeserializeXmlElement, one entry per model type. The same context
        /// objects are reused for every instance of that type, so the state they record is kept
        /// apart by the container's hash code.
        /// </summary>
        private readonly Dictionary<Type, IReadOnlyCollection<Ep2DataElementWorkingContext>> dataElementWorkingContext;

        public Ep2XmlDeserializer(IEp2ModelRepositorySerializer modelRepository)
        {
            this.modelRepository = modelRepository;
            dataElementWorkingContext = new Dictionary<Type, IReadOnlyCollection<Ep2DataElementWorkingContext>>();
        }

        /// <summary>
        /// Condition validation runs only after the whole tree is built, because it reads the
        /// states recorded in the cache during the walk. The same by-reference list that collected
        /// decoding errors is handed on to it.
        /// </summary>
        internal T Deserialize<T>(XDocument message, IList<EncryptedDataElementExpanded> encryptedItems, ref List<InvalidDataElementException> invalidElements) where T : Ep2Container
        {
            var result = DeserializeXmlElement(null, typeof(T), message.Root, encryptedItems, ref invalidElements) as T;

            Ep2XmlSerializerHelper.ValidateConditions(dataElementWorkingContext, result, ref invalidElements, modelRepository.Deviations);

            return result;
        }

        /// <summary>
        /// Resolves xPath with a namespace manager that knows the "ep2" prefix and the caller's
        /// prefix. It returns the selected element's text decoded from base64, or null when no
        /// element matches.
        /// </summary>
        internal static byte[] DeserializeEncryptedElement(XDocument xml, string xPath, XNamespace @namespace,
            string namespacePrefix)
        {
            try
            {
                var nameTable = new NameTable();

                var usedManager = new XmlNamespaceManager(nameTable);
                usedManager.AddIfNotAlreadyAdded("ep2", Ep2XmlNamespace.NamespaceName);
                usedManager.AddIfNotAlreadyAdded(namespacePrefix, @namespace.NamespaceName);

                var selectedElement = xml.XPathSelectElement(xPath, usedManager);

                return selectedElement == null
                    ? null
                    : Convert.FromBase64String(selectedElement.Value);
            }
            catch (Exception e)
            {
                // Both exception types are reported as non-base64 content with an
                // InvalidDataElementException; any other exception is rethrown unchanged.
                if (e is FormatException || e is OverflowException)
                {
                    throw new InvalidDataElementException($"Content for {xPath} is not base64.", false);
                }

                throw;
            }
        }

        /// <summary>
        /// Creates the model type through its parameterless constructor and links it to its parent,
        /// then fills it one data element at a time. InvalidDataElementException from value
        /// decoding is collected and the loop goes on; any other failure is wrapped in an
        /// InvalidOperationException that names the XML node and target property.
        /// </summary>
        private Ep2Container DeserializeXmlElement(Ep2Container parent, Type model, XElement xml, IList<EncryptedDataElementExpanded> encryptedItems, ref List<InvalidDataElementException> invalidDataElements)
        {
            var result = Activator.CreateInstance(model) as Ep2Container;
            result.ParentContainer = parent;

            IReadOnlyCollection<Ep2DataElementWorkingContext> startingPointContext;
            // On the first visit of a type, one working context is built per data element from the
            // repository and cached; later instances of the type reuse it.
            if (!dataElementWorkingContext.ContainsKey(model))
            {
                startingPointContext = modelRepository.GetDataElements(model)
                    .Select(p => new Ep2DataElementWorkingContext(p)).ToList();
                dataElementWorkingContext.Add(model, startingPointContext);
            }
            else
            {
                startingPointContext = dataElementWorkingContext[model];
            }

            foreach (var dataElement in startingPointContext)
            {
                try
                {

                    if (dataElement.Property.PropertyType.IsEp2Container())
                    {
                        Ep2XmlItemAttribute subEp2Container;
                        // For lists whose item type is an Ep2Container, only an
                        // Ep2XmlEp2ContainerListItemAttribute names a wrapper element. Any other
                        // attribute type gives null here, so the items are read straight from the
                        // current element further down.
                        if (dataElement.Property.PropertyType.IsEp2ContainerList())
                        {
                            if (typeof(Ep2Container)
                                .IsAssignableFrom(dataElement.Property.PropertyType.GetListType()))
                            {
                                subEp2Container = dataElement.XmlItem as Ep2XmlEp2ContainerListItemAttribute;
                            }
                            else
                            {
                                subEp2Container = dataElement.XmlItem;
                            }
                        }
                        else
                        {
                            // A single nested container takes its element name from the attribute
                            // on its own type, unless that attribute is marked as named on
                            // property level, in which case the property's XmlItem is used.
                            subEp2Container = dataElement.Property.PropertyType
                                .GetXmlItemAttribute<Ep2XmlItemAttribute>();
                            if (subEp2Container.NodeType != XmlNodeType.Element)
                                throw new ArgumentOutOfRangeException(
                                    $"XmlNodeType {subEp2Container.NodeType} not supported for property type {dataElement.Property.PropertyType}");
                            if (subEp2Container.NamedOnPropertyLevel)
                            {
                                subEp2Container = dataElement.XmlItem;
                            }
                        }

                        XElement xmlElement = null;
                        if (subEp2Container != null)
                        {
                            xmlElement = xml.Element(subEp2Container.QualifiedName());
                        }
                        else if (dataElement.Property.PropertyType.IsEp2ContainerList())
                        {
                            xmlElement = xml;
                        }

                        // Records whether the child element is present for this container
                        // instance. xmlElement is null here when no matching child exists.
                        dataElement.SetState(result.GetHashCode(), xmlElement.GetXmlContainerState());

                        var deserializedValue = DeserializeContainer(result, dataElement, xmlElement, encryptedItems, ref invalidDataElements);

                        // Extension values go onto the extension instance for the data element's
                        // namespace, not onto the container. A null value is skipped before that
                        // instance is looked up.
                        if (dataElement.IsExtension)
                        {
                            if (deserializedValue == null)
                                continue;
                            var container =
                                dataElement.GetEp2ExtensionElementForDataElementNamespace(result);
                            dataElement.Property.SetValue(container.Instance, deserializedValue);
                        }
                        else
                        {
                            dataElement.Property.SetValue(result, deserializedValue);
                        }
                    }
                    else
                    {
                        // if the DataElement is not a Ep2Container, we should find a value in the mapped XmlItem
                        String valueToDeserialize = null;
                        XAttribute xmlAttribute = null;
                        XElement xmlElement = null;

                        switch (dataElement.XmlItem.NodeType)
                        {
                            case XmlNodeType.Element:
                                xmlElement = xml.Element(dataElement.XmlItem.QualifiedName());
                                // ApplyDefaultValue takes the element by reference and can replace
                                // a missing one, so state and value are read only after it.
                                dataElement.ApplyDefaultValue(ref xmlElement, dataElement.XmlItem.QualifiedName(), dataElement.XmlItem.DefaultValue);
                                dataElement.SetState(result.GetHashCode(), Ep2XmlSerializerHelper.GetXmlItemState(xmlElement));
                                if (xmlElement != null)
                                    valueToDeserialize = xmlElement.Value;
                                break;
                            case XmlNodeType.Attribute:
                                xmlAttribute = xml.Attribute(dataElement.XmlItem.QualifiedName());
                                dataElement.ApplyDefaultValue(ref xmlAttribute, dataElement.XmlItem.QualifiedName(), dataElement.XmlItem.DefaultValue);
                                dataElement.SetState(result.GetHashCode(), Ep2XmlSerializerHelper.GetXmlItemState(xmlAttribute));
                                if (xmlAttribute != null)
                                    valueToDeserialize = xmlAttribute.Value;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException(
                                    $"XmlNodeType {dataElement.XmlItem.NodeType} not supported for values types");
                        }

                        try
                        {
                            // Converts the text, which may be null, to the property type, with the
                            // encrypted items available. Invalid content raises
                            // InvalidDataElementException, which is caught below so the remaining
                            // data elements are still read.
                            var deserializedValue = Ep2XmlSerializerHelper.DeserializeItem(dataElement, valueToDeserialize, encryptedItems);

                            if (dataElement.IsExtension)
                            {
                                if (deserializedValue == null)
                                    continue;
                                var container =
                                    dataElement.GetEp2ExtensionElementForDataElementNamespace(result);
                                dataElement.Property.SetValue(container.Instance, deserializedValue);
                            }
                            else
                            {
                                dataElement.Property.SetValue(result, deserializedValue);
                            }
                        }
                        catch (InvalidDataElementException ex)
                        {
                            invalidDataElements.Add(ex);
                        }

                    }

                }
                catch (Exception e)
                {
                    // The message carries the XML item name, or a placeholder when the data
                    // element has none, plus the full text of the inner exception.
                    throw new InvalidOperationException(
                        $"Failed to deserialze content for XmlNode {(dataElement.XmlItem == null ? "<no XML Item specified>" : dataElement.XmlItem.Name)} " +
                        $"and target property {dataElement.Property.GetFullQualifiedName()}: {e}", e);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when the element is missing, which leaves the property unset. Type checks
        /// run in order: string lists, byte array lists, container lists, then single containers;
        /// anything else throws.
        /// </summary>
        private object DeserializeContainer(Ep2Container parent, Ep2DataElementWorkingContext dataElement, XElement xmlElement, IList<EncryptedDataElementExpanded> encryptedItems, ref List<InvalidDataElementException> invalidDataElements)
        {
            if (xmlElement == null)
            {
                return null;
            }
            if (dataElement.Property.PropertyType.IsIList<string>())
            {
                var result = new List<string>();
                var xmlItem = dataElement.XmlItem as Ep2XmlStringListItemAttribute;
                if (xmlItem == null)
                {
                    throw new ArgumentOutOfRangeException(
                        $"Property {dataElement.Property.Name} in {parent.GetType().FullName} is not annotated with {typeof(Ep2XmlStringListItemAttribute).FullName}");
                }

                // Only direct children with the list item name in the attribute's namespace are
                // taken, in document order. Other children are ignored. For example, two "Item"
                // children with texts "a" and "b" give ["a", "b"].
                var xmlListItems = xmlElement.Elements(xmlItem.Namespace + xmlItem.ListItemXmlName);
                result.AddRange(xmlListItems.Select(xmlListElement => xmlListElement.Value));
                return result;
            }

            if (dataElement.Property.PropertyType.IsIList<byte[]>())
            {
                var result = new List<byte[]>();
                var xmlItem = dataElement.XmlItem as Ep2XmlByteArrayListItemAttribute;
                if (xmlItem == null)
                {
                    throw new ArgumentOutOfRangeException(
                        $"Property {dataElement.Property.Name} in {parent.GetType().FullName} is not annotated with {typeof(Ep2XmlByteArrayListItemAttribute).FullName}");
                }

                var xmlListItems = xmlElement.Elements(xmlItem.Namespace + xmlItem.ListItemXmlName);
                // Each child's text is decoded from base64. Malformed content throws a
                // FormatException here, which the caller wraps rather than collects.
                result.AddRange(xmlListItems.Select(xmlListElement => Convert.FromBase64String(xmlListElement.Value)));
                return result;
            }

            if (dataElement.Property.PropertyType.IsIList<Ep2Container>())
            {
                // Despite its name, this is the list's item type. Each child named by that type's
                // attribute becomes one item.
                var result = dataElement.Property.PropertyType.GetGenericListType();

                var list = Ep2XmlSerializerHelper.CreateGenericList(result);
                foreach (var ep2Item in xmlElement.Elements(result.GetXmlItemAttribute<Ep2XmlItemAttribute>().QualifiedName()))
                {
                    // Items receive the container that owns the list as their parent and share the
                    // same invalid element list.
                    var deserializedItem = DeserializeXmlElement(parent, result, ep2Item, encryptedItems,
                        ref invalidDataElements);
                    list.Add(deserializedItem);
                }
                return list;
            }

            if (typeof(Ep2Container).IsAssignableFrom(dataElement.Property.PropertyType))
            {
                return DeserializeXmlElement(parent, dataElement.Property.PropertyType, xmlElement, encryptedItems, ref invalidDataElements);
            }

            throw new ArgumentOutOfRangeException(
                $"Type {dataElement.Property.PropertyType.FullName} not supported by {typeof(GenericEp2Serializer).FullName}");
        }
    }
}
