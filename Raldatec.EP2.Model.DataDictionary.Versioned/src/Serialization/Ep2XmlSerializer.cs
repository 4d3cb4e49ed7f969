using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using static Raldatec.EP2.Model.Common.Constants;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Serialization
{
    internal class Ep2XmlSerializer
    {
        private readonly IEp2ModelRepositorySerializer modelRepository;
        private readonly IEp2ModelLogger logger;
        /// <summary>
        /// Only passed through to the helper that writes scalar values.
        /// </summary>
        private readonly bool isPartOfStreamSerializer;

        internal Ep2XmlSerializer(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, bool isPartOfStreamSerializer = false)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.isPartOfStreamSerializer = isPartOfStreamSerializer;
        }

        /// <summary>
        /// The list of encryption items starts empty and is filled during the walk. The root
        /// element serves both as document root and as the first parent to write into.
        /// </summary>
        internal XDocument Serialize(Ep2Container message, out IList<EncryptedDataElementExpanded> encryptionItems)
        {
            encryptionItems = new List<EncryptedDataElementExpanded>();

            var resultDocument = new XDocument(new XDeclaration("1.0", "UTF-8", null));
            var rootNodeMetaInformation = message.GetType().GetXmlItemAttribute<Ep2XmlItemAttribute>();

            resultDocument.Add(new XElement(rootNodeMetaInformation.Namespace + rootNodeMetaInformation.Name,
                new XAttribute(XNamespace.Xmlns + rootNodeMetaInformation.NamespacePrefix, rootNodeMetaInformation.Namespace)));

            Serialize(resultDocument.Root, resultDocument.Root, message, ref encryptionItems);

            return resultDocument;
        }

        /// <summary>
        /// Uses the same namespace setup as the deserializer's lookup. It replaces the text of the
        /// selected element with the base64 ciphertext and throws when the path matches nothing.
        /// </summary>
        internal static void SerializeEncryptedElement(XDocument xml, string xPath, XNamespace @namespace,
            string namespacePrefix, EncryptedDataElementExpanded encryptedDataElementExpanded)
        {
            var nameTable = new NameTable();

            var usedManager = new XmlNamespaceManager(nameTable);
            usedManager.AddIfNotAlreadyAdded("ep2", Ep2XmlNamespace.NamespaceName);
            usedManager.AddIfNotAlreadyAdded(namespacePrefix, @namespace.NamespaceName);

            var selectedElement = xml.XPathSelectElement(xPath, usedManager);

            if (selectedElement != null)
            {
                selectedElement.Value = Convert.ToBase64String(encryptedDataElementExpanded.Ciphertext);
            }
            else //should never be the case
            {
                throw new ArgumentOutOfRangeException("Missing Xml Element for encrypted value!");
            }
        }

        internal void Serialize(XElement rootNode, XElement xml, Ep2Container container, ref IList<EncryptedDataElementExpanded> encryptionItems)
        {
            // get all definitions
            var dataElements = modelRepository.GetDataElements(container.GetType());
            // The mappers run before the data element loop, so any extensions they attach to the
            // container are present when extension data elements are read.
            var extensions = modelRepository.GetEp2ExtensionFrontendMappersForAdditionalSerialization(container.GetType());

            foreach (var element in extensions)
            {
                element.SetAdditionalExtensionsForSerialization(container);
            }

            // Output element order follows the order of the repository's data elements.
            foreach (var dataElement in dataElements)
            {
                SerializeDataElement(rootNode, xml, container, ref encryptionItems, dataElement);
            }
        }

        private void SerializeDataElement(XElement rootNode, XElement xml, Ep2Container container, ref IList<EncryptedDataElementExpanded> encryptionItems, Ep2DataElement dataElement)
        {
            try
            {
                if (dataElement.Property.PropertyType.IsEp2Container())
                {
                    if (dataElement.Property.PropertyType.IsEp2ContainerList())
                    {
                        // The list is read from the container itself or from its extension
                        // instance. When that instance is null, nothing is written for the data
                        // element.
                        var subContainer = dataElement.SelfOrExtension(container);
                        if (subContainer != null)
                        {
                            SerializeList(rootNode, dataElement, xml, subContainer, ref encryptionItems);
                        }
                    }
                    else
                    {
                        var metaInformation = dataElement.GetEp2XmlItemAttribute();

                        var containerXmlElement = new XElement(metaInformation.Namespace + metaInformation.Name);
                        var subContainer = dataElement.GetPropertyAsEp2Container(container);

                        var conditionCode = subContainer.GetConditionCode(dataElement, Direction.Out, modelRepository.Deviations);
                        // With no sub-container, Optional writes nothing. Mandatory and
                        // TagMandatory are logged, and they and any other code still write an
                        // empty element.
                        if (subContainer == null)
                        {
                            switch (conditionCode)
                            {
                                case Ep2ConditionCode.Optional:
                                    return;
                                case Ep2ConditionCode.Mandatory:
                                case Ep2ConditionCode.TagMandatory:
                                    logger.MandatoryElementMissingInSerialization(xml.Name.LocalName,
                                        metaInformation.Name);
                                    break;
                            }
                        }
                        else
                        {
                            Serialize(rootNode, containerXmlElement, subContainer, ref encryptionItems);
                        }

                        xml.Add(containerXmlElement);
                    }
                }
                else
                {
                    // Scalar values, including encrypted ones, are delegated to the helper, which
                    // returns the node to add.
                    var contentXmlItem = Ep2XmlSerializerHelper.SerializeDataElement(logger, container, encryptionItems, dataElement, modelRepository.Deviations, rootNode, isPartOfStreamSerializer);

                    xml.Add(contentXmlItem);
                }

            }
            catch (Exception e)
            {
                // Every failure, including nested ones, becomes an ArgumentOutOfRangeException
                // naming the property. The inner exception survives only as text in the message,
                // so deep failures give nested messages.
                throw new ArgumentOutOfRangeException(
                    $"Ep2XmlSerializerError on Property {dataElement.Property.Name}: {e}");
            }
        }

        // Parent container can contain lists directly, this list should be serialized as container with multiple items!
        internal void SerializeList(XElement rootNode, Ep2DataElement dataElement, XElement xml, Ep2Container container, ref IList<EncryptedDataElementExpanded> encryptionItems)
        {
            // A string list becomes a wrapper element with one child per item. For example, ["a",
            // "b"] with Name "List" and ListItemXmlName "Item" gives
            // <List><Item>a</Item><Item>b</Item></List>. A null list writes nothing when Optional;
            // otherwise it writes an empty wrapper, with only Mandatory logged.
            if (dataElement.Property.PropertyType.IsIList<string>())
            {
                var list = dataElement.Property.GetValue(container) as IList<string>;
                var listItemInfo = dataElement.XmlItem as Ep2XmlStringListItemAttribute;

                if (listItemInfo == null)
                {
                    throw new ArgumentOutOfRangeException(
                        $"Property {dataElement.Property.Name} in {xml.Name.LocalName} is not annotated with {typeof(Ep2XmlStringListItemAttribute).FullName}");
                }
                var containerXmlElement = new XElement(listItemInfo.Namespace + listItemInfo.Name);
                if (list == null)
                {
                    var conditionCode = container.GetConditionCode(dataElement, Direction.Out, modelRepository.Deviations);
                    switch (conditionCode)
                    {
                        case Ep2ConditionCode.Optional:
                            return;
                        case Ep2ConditionCode.Mandatory:
                            logger.MandatoryElementMissingInSerialization(xml.Name.LocalName, containerXmlElement.Name.LocalName);
                            break;
                    }
                }
                else
                {
                    foreach (var item in list)
                    {
                        containerXmlElement.Add(new XElement(listItemInfo.Namespace + listItemInfo.ListItemXmlName, item));
                    }
                }

                xml.Add(containerXmlElement);
            }
            else if (dataElement.Property.PropertyType.IsIList<byte[]>())
            {
                // Same layout as the string list, with each byte array written as base64 text.
                var list = dataElement.Property.GetValue(container) as IList<byte[]>;

                var listItemInfo = dataElement.XmlItem as Ep2XmlByteArrayListItemAttribute;

                if (listItemInfo == null)
                {
                    throw new ArgumentOutOfRangeException(
                        $"Property {dataElement.Property.Name} in {xml.Name.LocalName} is not annotated with {typeof(Ep2XmlByteArrayListItemAttribute).FullName}");
                }
                var containerXmlElement = new XElement(listItemInfo.Namespace + listItemInfo.Name);
                if (list == null)
                {
                    var conditionCode = container.GetConditionCode(dataElement, Direction.Out, modelRepository.Deviations);
                    switch (conditionCode)
                    {
                        case Ep2ConditionCode.Optional:
                            return;
                        case Ep2ConditionCode.Mandatory:
                            logger.MandatoryElementMissingInSerialization(xml.Name.LocalName, containerXmlElement.Name.LocalName);
                            break;
                    }
                }
                else
                {
                    foreach (var item in list)
                    {
                        containerXmlElement.Add(new XElement(listItemInfo.Namespace + listItemInfo.ListItemXmlName,
                            Convert.ToBase64String(item)));
                    }
                }

                xml.Add(containerXmlElement);
            }
            else if (dataElement.Property.PropertyType.IsIList<Ep2Container>())
            {
                var dataElementVariables = dataElement.Property.GetValue(container) as IList;
                // The element name comes from the property's XmlItem, or else from the attribute
                // on the list item type (or on the property type).
                var listItemInfo = dataElement.XmlItem;
                if (listItemInfo == null)
                {
                    if (dataElement.Property.PropertyType.IsEp2ContainerList())
                    {
                        listItemInfo = dataElement.Property.PropertyType.GetListType().GetXmlItemAttribute<Ep2XmlItemAttribute>();
                    }
                    else
                    {
                        listItemInfo = dataElement.Property.PropertyType.GetXmlItemAttribute<Ep2XmlItemAttribute>();
                    }
                }
                XName containerElementName = listItemInfo.Namespace + listItemInfo.Name;

                var listStart = listItemInfo as Ep2XmlEp2ContainerListItemAttribute;
                XElement rootContainer;
                // With an Ep2XmlEp2ContainerListItemAttribute, items sit inside a new wrapper
                // element. Each item is named by ListItemXmlName, or by the item type's attribute
                // name when that is empty. Without it, items go straight into xml under
                // listItemInfo.Name.
                if (listStart != null)
                {
                    var listItemName = listStart.ListItemXmlName;
                    if (string.IsNullOrEmpty(listItemName))
                    {
                        listItemName = dataElement.Property.PropertyType.GetListType()
                            .GetCustomAttribute<Ep2XmlItemAttribute>().Name;
                    }
                    containerElementName = listStart.Namespace + listItemName;
                    rootContainer = new XElement(listStart.Namespace + listStart.Name);
                }
                else
                {
                    rootContainer = xml;
                }

                // A null list writes nothing when Optional. Otherwise it adds one empty item
                // element, inside the wrapper if there is one, and logs when Mandatory.
                if (dataElementVariables == null)
                {
                    var conditionCode = container.GetConditionCode(dataElement, Direction.Out, modelRepository.Deviations);
                    switch (conditionCode)
                    {
                        case Ep2ConditionCode.Optional:
                            return;
                        case Ep2ConditionCode.Mandatory:
                            logger.MandatoryElementMissingInSerialization(xml.Name.LocalName, listItemInfo.Name);
                            break;
                    }
                    rootContainer.Add(new XElement(containerElementName));
                }
                else
                {
                    foreach (var ep2Item in dataElementVariables)
                    {
                        var containerXmlElement = new XElement(containerElementName);
                        // Each item is serialized recursively with the same document root and the
                        // same encryption item list.
                        Serialize(rootNode, containerXmlElement, ep2Item as Ep2Container, ref encryptionItems);
                        rootContainer.Add(containerXmlElement);
                    }
                }

                // The wrapper is added only when one was created; otherwise the items are already
                // inside xml.
                if (listStart != null)
                {
                    xml.Add(rootContainer);
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException(
                    $"Type {dataElement.Property.PropertyType.FullName} not supported by {GetType().FullName}");
            }

        }
    }
}
