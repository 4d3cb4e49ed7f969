/*
 * Converts EP2 data model containers to and from XML values and checks them against their
 * condition codes. On the read side, DeserializeItem turns the text of one XML node into the typed
 * value of a data element's property. Encrypted values are taken either as raw Base64 ciphertext
 * or from a list of decrypted items matched by property. ValidateConditions walks a container
 * tree, compares each element's recorded state with its inbound condition code and collects every
 * failure. On the write side, SerializeDataElement reads a property through SerializeItem and uses
 * the outbound condition code to emit, omit or empty the node; encrypted properties append an
 * EncryptedDataElementExpanded to the caller's list, and their plaintext is not written. Extension
 * properties are read from the container's Ep2Extensions entry keyed by namespace string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Reflection;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Serialization
{
    public static class Ep2XmlSerializerHelper
    {
        /// <summary>
        /// Combines the attribute's Namespace and Name with the + operator and returns the result
        /// as an XName.
        /// </summary>
        public static XName QualifiedName(this Ep2XmlItemAttribute attribute)
        {
            return attribute.Namespace + attribute.Name;
        }

        /// <summary>
        /// Classifies an XElement or XAttribute: a null item is Missing, and otherwise the result
        /// comes from the string overload applied to the node's Value. Because xmlItem is dynamic,
        /// the call on xmlItem.Value is bound at run time, which picks the string overload. For an
        /// element, Value is the concatenated text of all descendants, so &lt;a/&gt; gives Empty
        /// while &lt;a&gt;&lt;b&gt;1&lt;/b&gt;&lt;/a&gt; gives HasContent.
        /// </summary>
        internal static Ep2DataElementState GetXmlItemState(dynamic xmlItem)
        {
            if (xmlItem == null)
            {
                return Ep2DataElementState.Missing;
            }

            // Any other non-null type, such as an XText node, is rejected before Value is read.
            if (!(xmlItem is XElement) && !(xmlItem is XAttribute))
            {
                throw new ArgumentOutOfRangeException(
                    $"Xml item type {xmlItem.GetType().FullName} not supported by {typeof (Ep2XmlSerializerHelper).FullName}");
            }

            return GetXmlItemState(xmlItem.Value);
        }

        /// <summary>
        /// Only null and the empty string count as Empty, and text made only of spaces is
        /// HasContent. This overload never returns Missing, so absence has to be detected before it
        /// is called.
        /// </summary>
        internal static Ep2DataElementState GetXmlItemState(string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                return Ep2DataElementState.HasContent;
            }

            return Ep2DataElementState.Empty;
        }

        /// <summary>
        /// A container's state depends on child elements only: an element holding just text or
        /// attributes, such as &lt;c x="1"&gt;abc&lt;/c&gt;, is Empty, and null is Missing.
        /// </summary>
        internal static Ep2DataElementState GetXmlContainerState(this XElement xmlItem)
        {
            if (xmlItem == null)
            {
                return Ep2DataElementState.Missing;
            }

            if (xmlItem.HasElements)
            {
                return Ep2DataElementState.HasContent;
            }

            return Ep2DataElementState.Empty;
        }

        /// <summary>
        /// Checks one container and, recursively, every nested container against the inbound
        /// condition codes. It adds one InvalidDataElementException per failing data element to
        /// invalidDataElements and does not stop at the first. The dictionary is indexed by the
        /// instance's runtime type, so a type without an entry makes the indexer throw
        /// KeyNotFoundException. Nested containers are validated before the parent's own check of
        /// that property, so their errors appear earlier in the list.
        /// </summary>
        internal static void ValidateConditions(
            Dictionary<Type, IReadOnlyCollection<Ep2DataElementWorkingContext>> dataElementWorkingContext,
            Ep2Container instance,
            ref List<InvalidDataElementException> invalidDataElements,
            Deviations deviations)
        {
            foreach (
                var context in
                    dataElementWorkingContext[instance.GetType()])
            {
                string itemName;

                // The container branch must both recurse into nested containers and pick a display
                // name; everything else is a plain value whose name comes from its XmlItem.
                if (context.Property.PropertyType.IsEp2Container()) // check item is element or container
                {
                    if (context.Property.PropertyType.IsIList<Ep2Container>()) // container is list type 
                    {
                        IList value;
                        // For an extension property the value lives on the extension instance, not
                        // on the container. GetEp2ExtensionElementForDataElementNamespace creates
                        // and registers an empty extension when the namespace is not yet in
                        // instance.Ep2Extensions, so validation can add entries to the model it
                        // checks.
                        if (context.IsExtension)
                        {
                            var extension = GetEp2ExtensionElementForDataElementNamespace(context,
                                    instance);
                            value = context.Property.GetValue(extension.Instance) as IList;
                        }
                        else
                        {
                            value = context.Property.GetValue(instance) as IList;
                        }

                        // A null list is skipped here; the state check below still judges whether
                        // it was required.
                        if (value != null)
                        {
                            var valueList = value.Cast<Ep2Container>();
                            foreach (var instanceList in valueList)
                            {
                                ValidateConditions(dataElementWorkingContext,
                                    instanceList, ref invalidDataElements, deviations);
                            }
                        }
                        // For a list, the reported name is the XML name declared on the list's
                        // item type, not the property's own XmlItem name.
                        itemName =
                            context.Property.PropertyType.GetListType().GetXmlItemAttribute<Ep2XmlItemAttribute>().Name;
                    }
                    else if (context.Property.PropertyType.IsIList<string>())
                    {
                        // String and byte[] lists hold no containers, so there is nothing to
                        // recurse into and only the name is needed.
                        itemName = context.XmlItem.Name;
                    }
                    else if (context.Property.PropertyType.IsIList<byte[]>())
                    {
                        itemName = context.XmlItem.Name;
                    }
                    else if (typeof (Ep2Container).IsAssignableFrom(context.Property.PropertyType))
                    {
                        Ep2Container value;
                        if (context.IsExtension)
                        {
                            var extension = GetEp2ExtensionElementForDataElementNamespace(context, instance);
                            value = context.Property.GetValue(extension.Instance) as Ep2Container;
                        }
                        else
                        {
                            value = context.Property.GetValue(instance) as Ep2Container;
                        }
                        if (value != null)
                        {
                            ValidateConditions(dataElementWorkingContext, value, ref invalidDataElements, deviations);
                        }
                        itemName = context.Property.PropertyType.GetXmlItemAttribute<Ep2XmlItemAttribute>().Name;
                    }
                    else
                    {
                        // This exception is raised outside the try below, so it ends the whole
                        // validation, including every outer recursive call.
                        throw new ArgumentOutOfRangeException(
                            $"Type {context.Property.PropertyType.FullName} not supported by {typeof (GenericEp2Serializer).FullName}");
                    }
                }
                else
                {
                    itemName = context.XmlItem.Name;
                }

                // The condition is evaluated with Direction.In, so conditions that apply only to
                // output are ignored here; with no applicable condition the code is Optional,
                // which never fails.
                var conditionCode = GetConditionCode(instance, context, Direction.In, deviations);

                // The state is looked up by the instance's hash code, so it must have been
                // recorded under the same key for this instance.
                var state = context.GetState(instance.GetHashCode());

                // Adds the namespace for the message, e.g. a name Amount in namespace urn:example
                // becomes Amount(urn:example).
                itemName = context.XmlItem != null ? $"{itemName}({context.XmlItem.NamespaceString})" : itemName;

                // Catching per data element lets the loop continue, so one call reports every
                // missing or empty mandatory item of the container.
                try
                {
                    ValidateCondition(state, conditionCode, itemName,
                        instance.GetType().GetXmlItemAttribute<Ep2XmlItemAttribute>().Name);
                }
                catch (InvalidDataElementException ex)
                {
                    invalidDataElements.Add(ex);
                }
            }
        }

        /// <summary>
        /// Turns the text of one XML node into a value of the data element's property type, boxed
        /// as object. Null or empty content yields null, even for encrypted types. Encrypted types
        /// take one of three paths: the static-key PAN receipt options give null, DoNotDecrypt
        /// wraps the Base64-decoded content as ciphertext, and otherwise the value is rebuilt from
        /// the matching decrypted item. Parse errors become InvalidDataElementException, and an
        /// unsupported type ends in ArgumentOutOfRangeException.
        /// </summary>
        internal static object DeserializeItem(Ep2DataElement dataElement, string content,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            try
            {
                if (string.IsNullOrEmpty(content))
                {
                    return null;
                }

                // For types that IsEp2EncryptedDataElement recognizes, reaching the typed branches
                // below means the lookup found an item, since a miss throws.
                EncryptedDataElementExpanded encryptedItem = null;

                // Model doesn't know about encryption of data with static keys and PAN receipts.
                // The TPC (this) is responsible to decrypt these values.
                // Therefore newer information is known only inside the TPC and can't be reencrypted by the model again.
                if (dataElement.Property.PropertyType.IsEp2EncryptedDataElement())
                {
                    var encryptedAttribute =
                        dataElement.Property.GetCustomAttribute<Ep2EncryptedDataElementAttribute>();

                    if (encryptedAttribute.Options.HasFlag(EncryptionOption.StaticKeyPanReceipt) ||
                        encryptedAttribute.Options.HasFlag(EncryptionOption.KeyPanReceiptTrm))
                    {
                        return null;
                    }
                    // With DoNotDecrypt the XML text is treated as Base64 ciphertext and stored
                    // without plaintext; invalid Base64 raises FormatException, which the catch
                    // turns into InvalidDataElementException.
                    if (encryptedAttribute.DoNotDecrypt)
                    {
                        byte[] ciphertext;
                        ciphertext = Convert.FromBase64String(content);

                        if (dataElement.Property.PropertyType == typeof (Ep2EncryptedDataElement<string>))
                        {
                            return new Ep2EncryptedDataElement<string>()
                            {
                                Ciphertext = ciphertext
                            };
                        }

                        if (dataElement.Property.PropertyType == typeof (Ep2EncryptedDataElement<byte>))
                        {
                            return new Ep2EncryptedDataElement<byte>()
                            {
                                Ciphertext = ciphertext
                            };
                        }

                        if (dataElement.Property.PropertyType == typeof (Ep2EncryptedDataElement<short>))
                        {
                            return new Ep2EncryptedDataElement<short>()
                            {
                                Ciphertext = ciphertext
                            };
                        }

                        if (dataElement.Property.PropertyType == typeof (Ep2EncryptedDataElement<int>))
                        {
                            return new Ep2EncryptedDataElement<int>()
                            {
                                Ciphertext = ciphertext
                            };
                        }

                        if (dataElement.Property.PropertyType == typeof (Ep2EncryptedDataElement<byte[]>))
                        {
                            return new Ep2EncryptedDataElement<byte[]>()
                            {
                                Ciphertext = ciphertext
                            };
                        }
                        // Only string, byte, short, int and byte[] are handled for DoNotDecrypt;
                        // this ArgumentOutOfRangeException passes through the catch unchanged.
                        throw new ArgumentOutOfRangeException(string.Format("Unsupported Ep2EncryptedDataElement type '{0}'",dataElement.Property.PropertyType));
                    }
                    else
                    {
                        // Matches by the PropertyInfo that owns the decrypted value; if several
                        // items share the property, the first in the list is used. On this path
                        // the value comes from the item, not from the XML content.
                        encryptedItem = encryptedItems.FirstOrDefault(e => e.OwnerProperty == dataElement.Property);
                        if (encryptedItem == null)
                        {
                            throw new ArgumentOutOfRangeException(
                                $"Encypted data element {dataElement.Property.DeclaringType.FullName}.{dataElement.Property.Name} has no corresponding decrypted value");
                        }
                    }
                }

                // Plain strings are returned as the raw text, including any whitespace.
                if (dataElement.Property.PropertyType == typeof(string))
                {
                    return content;
                }
                
                // The plaintext bytes are rendered as hex and trailing 'F' characters removed,
                // e.g. a hex text of 12345FFF becomes 12345, the counterpart of the 'F' padding
                // StringByteGetter applies when writing.
                if (dataElement.Property.PropertyType == typeof (Ep2EncryptedDataElement<string>))
                {
                    return GetEncryptedDataElement(encryptedItem.Plaintext == null ? null :
                            encryptedItem.Plaintext.ToHexString(true).TrimEnd('F'),
                        encryptedItem);
                }

                #region byte

                // Byte.Parse uses the current culture and integer style, so "300" raises
                // OverflowException and "x" FormatException; both reach the caller as invalid
                // content through the catch.
                if (dataElement.Property.PropertyType == typeof (byte) ||
                    dataElement.Property.PropertyType.IsNullable<byte>())
                {
                    return Byte.Parse(content);
                }

                if (dataElement.Property.PropertyType == typeof (Ep2EncryptedDataElement<byte>))
                {
                    // Only the first plaintext byte is used. ByteByteGetter writes a byte as a
                    // two-byte short, which BitConverter on a little-endian machine lays out value
                    // first, e.g. 200 becomes C8 00.
                    return GetEncryptedDataElement(encryptedItem.Plaintext[0], encryptedItem);
                }

                #endregion

                #region short

                if (dataElement.Property.PropertyType == typeof (short) ||
                    dataElement.Property.PropertyType.IsNullable<short>())
                {
                    return Int16.Parse(content);
                }

                if (dataElement.Property.PropertyType == typeof (Ep2EncryptedDataElement<short>))
                {
                    // BitConverter reads from index 0 in the machine's byte order; a plaintext
                    // shorter than two bytes, or four for int below, throws an ArgumentException,
                    // which the catch does not convert.
                    return GetEncryptedDataElement(BitConverter.ToInt16(encryptedItem.Plaintext, 0),
                        encryptedItem);
                }

                #endregion

                #region int

                if (dataElement.Property.PropertyType == typeof (int) ||
                    dataElement.Property.PropertyType.IsNullable<int>())
                {
                    return Int32.Parse(content);
                }

                if (dataElement.Property.PropertyType == typeof (Ep2EncryptedDataElement<int>))
                {
                    return GetEncryptedDataElement(BitConverter.ToInt32(encryptedItem.Plaintext, 0),
                        encryptedItem);
                }

                #endregion

                #region long

                if (dataElement.Property.PropertyType == typeof (long) ||
                    dataElement.Property.PropertyType.IsNullable<long>())
                {
                    return Int64.Parse(content);
                }

                if (dataElement.Property.PropertyType == typeof (Ep2EncryptedDataElement<long?>))
                {
                    // The property type matched here is the nullable form
                    // Ep2EncryptedDataElement<long?>. The plaintext goes through
                    // ToCompressedNumeric and Int64.Parse; a null plaintext still yields an
                    // element carrying the item's ciphertext and key data.
                    return GetEncryptedDataElement(encryptedItem.Plaintext != null ? Int64.Parse(encryptedItem.Plaintext.ToCompressedNumeric()) : (long?)null,
                        encryptedItem);
                }

                #endregion

                #region byte[]

                // byte[] content is Base64 text; a malformed string ends in
                // InvalidDataElementException through the catch.
                if (dataElement.Property.PropertyType == typeof (byte[]))
                {
                    return Convert.FromBase64String(content);
                }

                if (dataElement.Property.PropertyType == typeof (Ep2EncryptedDataElement<byte[]>))
                {
                    return GetEncryptedDataElement(encryptedItem.Plaintext, encryptedItem);
                }

                #endregion

                #region decimal

                if (dataElement.Property.PropertyType == typeof (decimal) ||
                    dataElement.Property.PropertyType.IsNullable<decimal>())
                {
                    // Parsed with NumberStyles.Any and the invariant culture, so '.' is the
                    // decimal point whatever the thread culture, and group separators, signs and
                    // surrounding spaces are accepted, e.g. " 1,234.50 " gives 1234.50.
                    return Decimal.Parse(content, NumberStyles.Any, CultureInfo.InvariantCulture);
                }

                if (dataElement.Property.PropertyType == typeof (Ep2EncryptedDataElement<decimal?>))
                {
                    return GetEncryptedDataElement(encryptedItem.Plaintext != null ? Decimal.Parse(encryptedItem.Plaintext.ToCompressedNumeric(), NumberStyles.Any, CultureInfo.InvariantCulture) : (decimal?)null,
                        encryptedItem);
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Only parse failures are reported as invalid content, with the raw content and
                // XML name in the message; every other exception, including the
                // ArgumentOutOfRangeException cases above, propagates unchanged.
                if (ex is FormatException || ex is OverflowException)
                {
                    throw new InvalidDataElementException(
                        string.Format("'{0}' is invalid content for field {1}",
                            content, dataElement.XmlItem.Name), false);
                }
                throw;
            }

            // Reached only when no branch matched, e.g. a property of type float or DateTime.
            throw new ArgumentOutOfRangeException(
                string.Format("Type {0} not supported", dataElement.Property.PropertyType.FullName));
        }

        /// <summary>
        /// Returns the container held by the data element's property, read from the extension
        /// instance for extension properties. This method never creates an extension: an
        /// unregistered namespace gives null. A null property value or one that is not an
        /// Ep2Container also gives null.
        /// </summary>
        internal static Ep2Container GetPropertyAsEp2Container(this Ep2DataElement dataElement, Ep2Container container)
        {
            Ep2Container ep2Container;

            if (dataElement.IsExtension)
            {
                if (!container.Ep2Extensions.ContainsKey(dataElement.XmlItem.NamespaceString))
                {
                    return null;
                }

                var extension = container.Ep2Extensions[dataElement.XmlItem.NamespaceString];
                ep2Container = dataElement.Property.GetValue(extension.Instance) as Ep2Container;
            }
            else
            {
                ep2Container = dataElement.Property.GetValue(container) as Ep2Container;
            }

            return ep2Container;
        }

        /// <summary>
        /// Builds the XML node for one value data element, or returns null when nothing is to be
        /// written. For an extension element, the value and the outbound condition code both come
        /// from the extension instance, and an unregistered extension namespace skips the element
        /// entirely. For encrypted properties, SerializeItem also appends to encryptionItems.
        /// rootNode and isPartOfStreamSerializer only decide whether a namespace declaration is
        /// added to the root.
        /// </summary>
        internal static XObject SerializeDataElement(IEp2ModelLogger logger, Ep2Container container,
            IList<EncryptedDataElementExpanded> encryptionItems, Ep2DataElement dataElement, Deviations deviations, XElement rootNode = null, bool isPartOfStreamSerializer = false)
        {
            string serializedValue;
            Ep2ConditionCode conditionCode;

            if (dataElement.IsExtension)
            {
                if (!container.Ep2Extensions.ContainsKey(dataElement.XmlItem.NamespaceString))
                {
                    return null;
                }

                var extension = container.Ep2Extensions[dataElement.XmlItem.NamespaceString];
                serializedValue = SerializeItem(logger, extension.Instance, dataElement, encryptionItems);
                conditionCode = GetConditionCode(extension.Instance, dataElement, Direction.Out, deviations);
            }
            else
            {
                serializedValue = SerializeItem(logger, container, dataElement, encryptionItems);
                conditionCode = GetConditionCode(container, dataElement, Direction.Out, deviations);
            }

            // Declares the element's prefix once on the root so nodes in that namespace can be
            // written with it. For example, prefix abc with namespace urn:example adds
            // xmlns:abc="urn:example" to rootNode the first time, and later elements find it
            // already present. The ep2 prefix and stream serialization never add a declaration
            // here.
            if (!isPartOfStreamSerializer && rootNode != null && !string.IsNullOrEmpty(dataElement.XmlItem.NamespacePrefix) &&
                !rootNode.Attributes(XNamespace.Xmlns + dataElement.XmlItem.NamespacePrefix).Any() &&
                dataElement.XmlItem.NamespacePrefix != "ep2")
            {
                rootNode.Add(new XAttribute(XNamespace.Xmlns + dataElement.XmlItem.NamespacePrefix, dataElement.XmlItem.Namespace));
            }

            switch (dataElement.XmlItem.NodeType)
            {
                case XmlNodeType.Element:
                    // Only null counts as absent; an empty string, which the encrypted paths can
                    // return, still produces an element.
                    if (serializedValue == null)
                    {
                        switch (conditionCode)
                        {
                            case Ep2ConditionCode.Optional:
                                return null;

                            // A missing mandatory value is logged, but an empty element is still
                            // written. Any other condition code, including TagMandatory, writes
                            // the empty element without logging.
                            case Ep2ConditionCode.Mandatory:
                                logger.MandatoryElementMissingInSerialization(container.GetType().FullName, dataElement.XmlItem.Name);
                                break;
                        }
                    }
                    return new XElement(dataElement.XmlItem.Namespace + dataElement.XmlItem.Name, serializedValue);

                case XmlNodeType.Attribute:
                    if (serializedValue == null)
                    {
                        switch (conditionCode)
                        {
                            case Ep2ConditionCode.Optional:
                                return null;

                            case Ep2ConditionCode.Mandatory:
                            case Ep2ConditionCode.TagMandatory:
                                // For attributes TagMandatory is treated like Mandatory: the value
                                // becomes an empty string, so the attribute is written as name=""
                                // and the gap is logged.
                                serializedValue = string.Empty;
                                logger.MandatoryElementMissingInSerialization(container.GetType().FullName, dataElement.XmlItem.Name);
                                break;
                        }
                    }
                    return new XAttribute(dataElement.XmlItem.Namespace + dataElement.XmlItem.Name, serializedValue);
            }

            // Only Element and Attribute node types are supported for value data elements.
            throw new ArgumentOutOfRangeException(
                string.Format("XmlNodeType {0} not supported for values types",
                    dataElement.XmlItem.NodeType));
        }

        /// <summary>
        /// Creates a List&lt;T&gt; for a type known only at run time and returns it as the
        /// non-generic IList, e.g. modelType string gives a List&lt;string&gt;; adding an object of
        /// another type through IList.Add throws ArgumentException.
        /// </summary>
        internal static IList CreateGenericList(Type modelType)
        {
            return Activator.CreateInstance(typeof(List<>).MakeGenericType(modelType)) as IList;
        }

        /// <summary>
        /// Returns the extension entry for the data element's namespace on parentInstance, creating
        /// it on first use so later calls for the same namespace share one instance. The property's
        /// declaring type must carry the same XML namespace as the data element, otherwise
        /// ArgumentOutOfRangeException is thrown. A new extension instance is created from the
        /// declaring type through its parameterless constructor. It is registered under the
        /// namespace string, with the name, namespace and prefix taken from that type's
        /// Ep2XmlItemAttribute.
        /// </summary>
        internal static Ep2ExtensionElement GetEp2ExtensionElementForDataElementNamespace(this Ep2DataElement dataElement,
            Ep2Container parentInstance)
        {
            var containerXmlNamespace = dataElement.Property.DeclaringType.GetXmlItemAttribute<Ep2XmlItemAttribute>();

            if (containerXmlNamespace.NamespaceString != dataElement.XmlItem.NamespaceString)
            {
                throw new ArgumentOutOfRangeException(
                    $"Namespace missmatch. Property {dataElement.XmlItem.Name} of extension namepsace {dataElement.XmlItem.NamespaceString} is defined in container {containerXmlNamespace.Name} of extension namespace {containerXmlNamespace.NamespaceString}");
            }

            Ep2ExtensionElement extension;
            if (!parentInstance.Ep2Extensions.ContainsKey(dataElement.XmlItem.NamespaceString))
            {
                var instance = Activator.CreateInstance(dataElement.Property.DeclaringType) as Ep2Container;

                extension = new Ep2ExtensionElement
                {
                    Instance = instance,
                    XmlName = containerXmlNamespace.Name,
                    XmlNamespace = containerXmlNamespace.NamespaceString,
                    XmlNamespacePrefix = containerXmlNamespace.NamespacePrefix
                };

                parentInstance.Ep2Extensions.Add(dataElement.XmlItem.NamespaceString, extension);

            }
            else
            {
                extension = parentInstance.Ep2Extensions[dataElement.XmlItem.NamespaceString];
            }

            return extension;
        }

        /// <summary>
        /// Returns the first non-null code from the data element's conditions, in list order, whose
        /// direction includes the requested one. For example, take an input-only condition giving
        /// Mandatory, one for both directions giving null and an output-only one giving
        /// TagMandatory. Direction.Out skips the first, gets null from the second and returns
        /// TagMandatory. The fallback also applies when every applicable condition returns null.
        /// </summary>
        internal static Ep2ConditionCode GetConditionCode(this Ep2Container container, Ep2DataElement dataElement,
            Direction direction, Deviations deviations)
        {
            Ep2ConditionCode? ep2ConditionCode = null;
            foreach (var condition in dataElement.Conditions)
            {
                if (condition.GetDirection().HasFlag(direction))
                {
                    ep2ConditionCode = condition.GetConditionCode(container, deviations);
                    if (ep2ConditionCode != null)
                        break;
                }
            }

            return ep2ConditionCode ?? Ep2ConditionCode.Optional; // default condition code is 'O'
        }

        /// <summary>
        /// Returns the XML attribute describing the property's type, or the property's own XmlItem
        /// when the type's attribute is flagged NamedOnPropertyLevel.
        /// </summary>
        internal static Ep2XmlItemAttribute GetEp2XmlItemAttribute(this Ep2DataElement dataElement)
        {
            var ep2XmlItemAttribute = dataElement.Property.PropertyType.GetXmlItemAttribute<Ep2XmlItemAttribute>();
            // Check in case of list type extension whether the Ep2XmlItem attribute has been overridden at the property level.
            if (ep2XmlItemAttribute.NamedOnPropertyLevel) // update the namespace from Ep2Comon if there is override at property level
            {
                ep2XmlItemAttribute = dataElement.XmlItem;  // added to handle namespace associated with base(common) model
            }
            return ep2XmlItemAttribute;
        }

        /// <summary>
        /// Throws InvalidDataElementException when the state breaks the condition code. Mandatory
        /// needs content: Missing throws with the flag true and Empty with false. TagMandatory
        /// needs only the tag, so only Missing throws, with true. Every other code, such as
        /// Optional, accepts any state, and HasContent always passes.
        /// </summary>
        private static void ValidateCondition(Ep2DataElementState state, Ep2ConditionCode ep2ConditionCode,
            string itemName, string containerName)
        {
            switch (ep2ConditionCode)
            {
                case Ep2ConditionCode.Mandatory:
                    switch (state)
                    {
                        case Ep2DataElementState.Missing:
                            throw new InvalidDataElementException(
                                string.Format("Missing xml tag for '{0}' in '{1}'", itemName,
                                    containerName), true);
                        case Ep2DataElementState.Empty:
                            throw new InvalidDataElementException(
                                string.Format("Missing content for '{0}' in '{1}'", itemName,
                                    containerName), false);
                    }
                    break;
                case Ep2ConditionCode.TagMandatory:
                    switch (state)
                    {
                        case Ep2DataElementState.Missing:
                            throw new InvalidDataElementException(
                                string.Format("Missing xml tag '{0}' in '{1}'", itemName, containerName), true);
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads one value property and renders it as XML text, or null when there is no value to
        /// write. Plain types are formatted directly. Encrypted types go to the encryption helpers,
        /// which append an item to encryptionItems and return existing Base64 ciphertext, an empty
        /// string or null. FormatException and OverflowException are logged and turn the result
        /// into null, so SerializeDataElement treats the element as missing; other exceptions
        /// propagate.
        /// </summary>
        private static string SerializeItem(IEp2ModelLogger logger, Ep2Container container, Ep2DataElement dataElement,
            IList<EncryptedDataElementExpanded> encryptionItems)
        {
            string serializedValue;
            try
            {
                // both key index attribute types are supported
                var encryptionKeyIndex = GetEncryptionKeyIndex(dataElement.ReencryptionKeyIndexProperty, container);

                #region string

                if (dataElement.Property.PropertyType == typeof(string))
                {
                    serializedValue = dataElement.Property.GetValue(container) as string;
                }
                else if (dataElement.Property.PropertyType == typeof(Ep2EncryptedDataElement<string>))
                {
                    serializedValue = AddToEncryptedItemsAndReturnCiphertext(container, dataElement, encryptionItems,
                        encryptionKeyIndex, new StringByteGetter());
                }

                #endregion

                #region byte

                else if (dataElement.Property.PropertyType == typeof(byte))
                {
                    var value = dataElement.Property.GetValue(container);
                    // The boxed value is type-checked before unboxing, so a null value yields null
                    // and never an InvalidCastException. ToString("D") writes plain digits without
                    // padding, e.g. 7 becomes "7".
                    serializedValue = value is byte ? ((byte)value).ToString("D") : null;
                }
                else if (dataElement.Property.PropertyType.IsNullable<byte>())
                {
                    var value = dataElement.Property.GetValue(container);
                    serializedValue = value is byte ? ((byte?)value).Value.ToString("D") : null;
                }
                else if (dataElement.Property.PropertyType == typeof(Ep2EncryptedDataElement<byte>))
                {
                    serializedValue = AddToEncryptedItemsAndReturnCiphertextNullable(container, dataElement,
                        encryptionItems, encryptionKeyIndex, new ByteByteGetter());
                }

                #endregion

                #region short

                else if (dataElement.Property.PropertyType == typeof(short))
                {
                    // Non-nullable short, int, long and decimal are unboxed directly because such
                    // a property cannot hold null.
                    serializedValue =
                        ((short)dataElement.Property.GetValue(container)).ToString("D");
                }
                else if (dataElement.Property.PropertyType.IsNullable<short>())
                {
                    var value = dataElement.Property.GetValue(container);
                    serializedValue = value is short ? ((short?)value).Value.ToString("D") : null;
                }
                else if (dataElement.Property.PropertyType == typeof(Ep2EncryptedDataElement<short>))
                {
                    serializedValue = AddToEncryptedItemsAndReturnCiphertextNullable(container, dataElement,
                        encryptionItems, encryptionKeyIndex, new ShortByteGetter());
                }

                #endregion

                #region int

                else if (dataElement.Property.PropertyType == typeof(int))
                {
                    serializedValue = ((int)dataElement.Property.GetValue(container)).ToString("D");
                }
                else if (dataElement.Property.PropertyType.IsNullable<int>())
                {
                    var value = dataElement.Property.GetValue(container);
                    serializedValue = value is int ? ((int?)value).Value.ToString("D") : null;
                }
                else if (dataElement.Property.PropertyType == typeof(Ep2EncryptedDataElement<int>))
                {
                    serializedValue = AddToEncryptedItemsAndReturnCiphertextNullable(container, dataElement,
                        encryptionItems, encryptionKeyIndex, new IntByteGetter());
                }

                #endregion

                #region long

                else if (dataElement.Property.PropertyType == typeof(long))
                {
                    serializedValue = ((long)dataElement.Property.GetValue(container)).ToString("D");
                }
                else if (dataElement.Property.PropertyType.IsNullable<long>())
                {
                    var value = dataElement.Property.GetValue(container);
                    serializedValue = value is long ? ((long?)value).Value.ToString("D") : null;
                }
                else if (dataElement.Property.PropertyType == typeof(Ep2EncryptedDataElement<long>))
                {
                    serializedValue = AddToEncryptedItemsAndReturnCiphertextNullable(container, dataElement,
                        encryptionItems, encryptionKeyIndex, new LongByteGetter());
                }

                #endregion

                #region decimal

                else if (dataElement.Property.PropertyType == typeof (decimal))
                {
                    // "G" with the invariant culture keeps the decimal's scale and uses '.', e.g.
                    // 1234.50m becomes "1234.50", which the invariant Decimal.Parse on reading
                    // takes back.
                    serializedValue =
                        ((decimal) dataElement.Property.GetValue(container))
                            .ToString("G", CultureInfo.InvariantCulture);
                }
                else if (dataElement.Property.PropertyType.IsNullable<decimal>())
                {
                    var value = dataElement.Property.GetValue(container);
                    serializedValue = value is decimal ? ((decimal?) value).Value.ToString("G", CultureInfo.InvariantCulture) : null;
                }

                #endregion

                #region byte[]

                else if (dataElement.Property.PropertyType == typeof(byte[]))
                {
                    var value = dataElement.Property.GetValue(container) as byte[];
                    // A null array gives null, so the element is treated as absent.
                    serializedValue = value == null ? null : Convert.ToBase64String(value);
                }
                else if (dataElement.Property.PropertyType == typeof(Ep2EncryptedDataElement<byte[]>))
                {
                    serializedValue = AddToEncryptedItemsAndReturnCiphertext(container, dataElement, encryptionItems,
                        encryptionKeyIndex, new ByteArrayByteGetter());
                }

                #endregion

                else
                {
                    throw new ArgumentOutOfRangeException(
                        string.Format("Type {0} not supported by serialization",
                            dataElement.Property.PropertyType.FullName));
                }

            }
            catch (Exception ex)
            {
                if (ex is FormatException || ex is OverflowException)
                {
                    logger.FailedToSerializeDataElement(container.GetType(), dataElement.XmlItem.Name, ex);
                    serializedValue = null;
                }
                else
                {
                    throw;
                }
            }

            return serializedValue;
        }

        /// <summary>
        /// Reads the plaintext and existing ciphertext of a reference-typed encrypted property and
        /// decides what to write. With a plaintext present, or one of the static-key PAN receipt
        /// options set, it appends an item with the plaintext bytes and returns the existing
        /// ciphertext, or an empty string without one. With those options the item is added even
        /// when the property is null, with null plaintext bytes. Each call appends a new item, so
        /// serializing the same element twice adds two items.
        /// </summary>
        private static string AddToEncryptedItemsAndReturnCiphertext<T>(Ep2Container container,
            Ep2DataElement dataElement, IList<EncryptedDataElementExpanded> encryptionItems,
            byte? encryptionKeyIndex, ByteGetter<T> byteGetter) where T : class
        {
            var plaintextAndCiphertext = GetPlaintextAndCiphertext<T>(container, dataElement);
            var plaintext = plaintextAndCiphertext?.Item1;
            var ciphertext = plaintextAndCiphertext?.Item2;
            
            // StaticKeyPanReceipts or KeyPanReceiptTrm Encryption unspecified by the model.
            // TPC is responsible for reencryption, plaintext is not null
            // Plain P2PE Encryption by the model, ciphertext is not null
            if (plaintext != null || dataElement.EncryptionInfo.Options.HasFlag(EncryptionOption.StaticKeyPanReceipt) || dataElement.EncryptionInfo.Options.HasFlag(EncryptionOption.KeyPanReceiptTrm))
            {
                var identityMap = GetEncryptionItem(dataElement, byteGetter.GetBytes(plaintext), encryptionKeyIndex);
                encryptionItems.Add(identityMap);

                // Try setting the serialized value from the map, in case serialization has already occurred during Xml creation
                if (!string.IsNullOrEmpty(ciphertext))
                    return ciphertext;

                return string.Empty;
            }
            // The ChangedInIteration feature requires us to check whether we already have a ciphertext for our
            // non-nullable Ep2EncryptedDataElement field which we can use.
            // At this point the field contains null as plaintext, so reencryptionCiphertext would be overwritten by null.
            // Earlier, when IsRequestForReencrytion == true, the model reencrypted the data with the given key index,
            // so we need to preserve that ciphertext and just copy it to the ciphertext response attribute.
            return ciphertext;
        }

        /// <summary>
        /// Same decision as AddToEncryptedItemsAndReturnCiphertext for value-typed plaintext. The
        /// element's Plaintext is a T and only becomes nullable in the tuple, so a present element
        /// always has a plaintext, even 0, and always adds an item. Only a null property reaches
        /// the final return, where ciphertext is null.
        /// </summary>
        private static string AddToEncryptedItemsAndReturnCiphertextNullable<T>(Ep2Container container,
            Ep2DataElement dataElement, IList<EncryptedDataElementExpanded> encryptionItems,
            byte? encryptionKeyIndex, NullableByteGetter<T> byteGetter) where T : struct
        {
            var plaintextAndCiphertext = GetNullablePlaintextAndCiphertext<T>(container, dataElement);
            T? plaintext = plaintextAndCiphertext?.Item1;
            string ciphertext = plaintextAndCiphertext?.Item2;

            // StaticKeyPanReceipts or KeyPanReceiptTrm Encryption unspecified by the model.
            // TPC is responsible for reencryption, plaintext is not null
            // Plain P2PE Encryption by the model, ciphertext is not null
            if (plaintext != null || dataElement.EncryptionInfo.Options.HasFlag(EncryptionOption.StaticKeyPanReceipt) || dataElement.EncryptionInfo.Options.HasFlag(EncryptionOption.KeyPanReceiptTrm))
            {
                var encryptionItem = GetEncryptionItem(dataElement, byteGetter.GetBytes(plaintext), encryptionKeyIndex);
                encryptionItems.Add(encryptionItem);

                // Try setting the serialized value from the map, in case serialization has already occurred during Xml creation
                if (!string.IsNullOrEmpty(ciphertext))
                    return ciphertext;

                return string.Empty;
            }

            // The ChangedInIteration feature requires us to check whether we already have a ciphertext for our
            // non-nullable Ep2EncryptedDataElement field which we can use.
            // At this point the field contains null as plaintext, so reencryptionCiphertext would be overwritten by null.
            // Earlier, when IsRequestForReencrytion == true, the model reencrypted the data with the given key index,
            // so we need to preserve that ciphertext and just copy it to the ciphertext response attribute.
            return ciphertext;
        }

        /// <summary>
        /// Rebuilds the model's encrypted element from a decrypted item: the plaintext comes from
        /// the caller, already converted to T, and ciphertext, reencryption ciphertext, key index
        /// and key zone name are copied from the item.
        /// </summary>
        private static Ep2EncryptedDataElement<T> GetEncryptedDataElement<T>(T plainText, EncryptedDataElementExpanded encryptedItem)
        {
            return new Ep2EncryptedDataElement<T>()
            {
                Ciphertext = encryptedItem.Ciphertext,
                Plaintext = plainText,
                ReencryptionCiphertext = encryptedItem.ReencryptionCiphertext,
                KeyIndex = encryptedItem.ReencryptionKeyIndex,
                KeyZoneName = encryptedItem.ReencryptionKeyZoneName
            };
        }

        /// <summary>
        /// Returns null when the property holds no Ep2EncryptedDataElement&lt;T&gt;; otherwise
        /// pairs the plaintext with the ciphertext encoded as Base64, or with null when the element
        /// has no ciphertext bytes.
        /// </summary>
        private static Tuple<T?, string> GetNullablePlaintextAndCiphertext<T>(Ep2Container container,
            Ep2DataElement dataElement) where T : struct
        {
            var propertyValue = dataElement.Property.GetValue(container) as Ep2EncryptedDataElement<T>;
            
            // Cast to Ep2EncyptedDataElement
            if (propertyValue != null)
            {
                return new Tuple<T?, string>(propertyValue.Plaintext,
                    propertyValue.Ciphertext == null ? null : Convert.ToBase64String(propertyValue.Ciphertext));
            }

            return null;
        }

        /// <summary>
        /// Reference-type counterpart of GetNullablePlaintextAndCiphertext, used for string and
        /// byte[] plaintext; here the plaintext itself may be null.
        /// </summary>
        private static Tuple<T, string> GetPlaintextAndCiphertext<T>(Ep2Container container,
            Ep2DataElement dataElement) where T : class
        {
            var propertyValue = dataElement.Property.GetValue(container) as Ep2EncryptedDataElement<T>;

            // Cast to Ep2EncyptedDataElement
            if (propertyValue != null)
            {
                return new Tuple<T, string>(propertyValue.Plaintext,
                    propertyValue.Ciphertext == null ? null : Convert.ToBase64String(propertyValue.Ciphertext));
            }

            return null;
        }

        /// <summary>
        /// Reads the key index from an optional property whose value is a byte or a byte array. A
        /// byte array contributes its first element, e.g. {5, 9} gives 5; a null property, null
        /// value, empty array or any other value type gives null.
        /// </summary>
        private static byte? GetEncryptionKeyIndex(System.Reflection.PropertyInfo property, object o)
        {
            if (property == null) return null;
            var value = property.GetValue(o);
            if (value == null) return null;
            if (value is byte) return (byte)value;
            var arr = value as byte[];
            if (arr == null) return null;
            if (arr.Length == 0) return null;
            return arr[0];
        }

        /// <summary>
        /// Builds the item appended to encryptionItems during serialization from the property, the
        /// element's encryption settings, the key index and the plaintext bytes; no ciphertext is
        /// set here.
        /// </summary>
        private static EncryptedDataElementExpanded GetEncryptionItem(Ep2DataElement dataElement, byte[] plaintext, byte? reencryptionKeyIndex)
        {
            return new EncryptedDataElementExpanded()
            {
                OwnerProperty = dataElement.Property,
                ReencryptionKeyType = dataElement.EncryptionInfo.ReencryptionKeyType,
                Options = dataElement.EncryptionInfo.Options,
                ReencryptionKeyIndex = reencryptionKeyIndex,
                Plaintext = plaintext,
                DoNotDecrypt = dataElement.EncryptionInfo.DoNotDecrypt
            };
        }

        /// <summary>
        /// Returns the object that holds the data element's property value: the extension instance
        /// for extension properties, otherwise the container. An unregistered extension namespace
        /// gives null, and nothing is created.
        /// </summary>
        public static Ep2Container SelfOrExtension(this Ep2DataElement dataElement, Ep2Container container)
        {
            if (dataElement.IsExtension)
            {
                if (!container.Ep2Extensions.ContainsKey(dataElement.XmlItem.NamespaceString))
                {
                    return null;
                }

                var extension = container.Ep2Extensions[dataElement.XmlItem.NamespaceString];
                return extension.Instance;
            }
            return container;
        }
        
        /// <summary>
        /// Turns a nullable value-typed plaintext into bytes so
        /// AddToEncryptedItemsAndReturnCiphertextNullable can stay generic; each subclass returns
        /// null for a null value.
        /// </summary>
        private abstract class NullableByteGetter<T> where T : struct
        {
            public abstract byte[] GetBytes(T? value);
        }

        private class ByteByteGetter : NullableByteGetter<byte>
        {
            public override byte[] GetBytes(byte? value)
            {
                // A byte is widened to short before conversion, so it becomes two bytes in machine
                // order, e.g. 200 gives C8 00 on a little-endian machine; DeserializeItem reads
                // back only the first byte.
                return value.HasValue ? BitConverter.GetBytes((short) value.Value) : null;
            }
        }

        private class IntByteGetter : NullableByteGetter<int>
        {
            public override byte[] GetBytes(int? value)
            {
                // BitConverter gives 4 bytes for int, and the long and short getters below give 8
                // and 2, all in the machine's byte order.
                return value.HasValue ? BitConverter.GetBytes(value.Value) : null;
            }
        }

        private class LongByteGetter : NullableByteGetter<long>
        {
            public override byte[] GetBytes(long? value)
            {
                return value.HasValue ? BitConverter.GetBytes(value.Value) : null;
            }
        }

        private class ShortByteGetter : NullableByteGetter<short>
        {
            public override byte[] GetBytes(short? value)
            {
                return value.HasValue ? BitConverter.GetBytes(value.Value) : null;
            }
        }
        
        /// <summary>
        /// Reference-type counterpart of NullableByteGetter, used by
        /// AddToEncryptedItemsAndReturnCiphertext; a null value passes through as null.
        /// </summary>
        private abstract class ByteGetter<T> where T : class
        {
            public abstract byte[] GetBytes(T value);
        }

        private class ByteArrayByteGetter : ByteGetter<byte[]>
        {
            public override byte[] GetBytes(byte[] value)
            {
                // Returns the given array itself without copying.
                return value;
            }
        }

        private class StringByteGetter : ByteGetter<string>
        {
            public override byte[] GetBytes(string value)
            {
                // Converts a hex string to bytes and pads a trailing 'F' where needed, so this is
                // the counterpart of the hex read on deserialization, which trims trailing 'F'
                // nibbles. A null string gives null.
                return value?.ConvertHexStringToByteArray(true, 'F');
            }
        }

    }
}
