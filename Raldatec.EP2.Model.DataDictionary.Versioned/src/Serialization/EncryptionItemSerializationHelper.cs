/*
 * Moves encrypted fields between XML and the security model in both directions. For reading, the
 * model repository lists the encrypted elements of a model type; each one's ciphertext is pulled
 * from the XML by its XPath and wrapped with its owner property and options, plus re-encryption
 * key details when requested. For writing, each encrypted field of a serialization response is
 * written back into the response XML at the XPath taken from its property's
 * Ep2EncryptedDataElementAttribute.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Common;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.Security;
using System.Xml.Linq;
using System;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.Reflection;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Serialization
{
    public class EncryptionItemSerializationHelper
    {
        public static IList<Security.EncryptedDataElementExpanded> GetDataElementsForDecryption(Type model, XDocument xml, IKeyInfoProvider keyInfoProvider, IEp2ModelRepositorySerializer modelRepo)
        {
            var encryptedDataElements = new List<Security.EncryptedDataElementExpanded>();
            foreach (var encryptedElement in modelRepo.GetEncryptedDataElements(model))
            {
                byte[] cipherData = GenericEp2Serializer.DeserializeEncryptedElement(xml, encryptedElement.EncryptionInfo.XPath, encryptedElement.EncryptionInfo.Namespace, encryptedElement.EncryptionInfo.NamespacePrefix);
                var dataElement = new Security.EncryptedDataElementExpanded
                {
                    Ciphertext = cipherData,
                    OwnerProperty = encryptedElement.Property,
                    Options = encryptedElement.EncryptionInfo.Options,
                    DoNotDecrypt = encryptedElement.EncryptionInfo.DoNotDecrypt
                };
                // ReencryptionKeyType is set first because the three key provider calls below read
                // it from dataElement; elements without Reencrypt leave all re-encryption fields
                // at their defaults.
                if (encryptedElement.EncryptionInfo.Reencrypt)
                {
                    dataElement.ReencryptionKeyType = encryptedElement.EncryptionInfo.ReencryptionKeyType;
                    dataElement.ReencryptionKeyIndex = keyInfoProvider.GetKeyIndex(dataElement.ReencryptionKeyType);
                    dataElement.ReencryptionKeyZoneName = keyInfoProvider.GetReencryptionZoneName(dataElement.ReencryptionKeyType);
                    dataElement.AdditionalInformation = keyInfoProvider.GetReencryptionAdditionalInformation(dataElement.ReencryptionKeyType);
                }
                // The returned list follows the repository's order, with one entry per encrypted
                // element.
                encryptedDataElements.Add(dataElement);
            }

            return encryptedDataElements;
        }

        public static void SerializeEncryptedDataElements(SerializationResponse response, IEp2ModelLogger logger)
        {
            foreach (var encryptedItem in response.EncryptedFields)
            {
                // Each field is handled in its own try block, so a failure is logged with the
                // property's declaring type and name and the remaining fields are still written;
                // exceptions from this work never leave the method.
                try
                {
                    Ep2EncryptedDataElementAttribute encryptedElement = encryptedItem.OwnerProperty.GetCustomAttribute<Ep2EncryptedDataElementAttribute>();
                    GenericEp2Serializer.SerializeEncryptedElement(logger, response.Xml, encryptedElement.XPath, encryptedElement.Namespace, encryptedElement.NamespacePrefix, encryptedItem);
                }
                catch (Exception e)
                {
                    logger.FailedToSetEncryptedItem(encryptedItem.OwnerProperty.DeclaringType, encryptedItem.OwnerProperty.Name, e);
                }
            }
        }
    }
}
