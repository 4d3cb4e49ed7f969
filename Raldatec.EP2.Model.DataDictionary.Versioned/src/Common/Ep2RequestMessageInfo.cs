/*
 * Describes one EP2 request message type: its model type, name, interface, version, and the
 * encoding and streaming settings from its Ep2RequestMessageAttribute. The constructor validates
 * the type through ValidateMessageRoot before setting anything. An instance therefore exists only
 * for an Ep2Container type that carries that attribute. AcquirerPublicKeyIndex is the only setting
 * left for callers to assign.
 */
using Raldatec.EP2.Model.DataDictionary.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.Reflection;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common
{
    public class Ep2RequestMessageInfo
    {
        public Ep2Interface Ep2Interface { get; set; }
        public string Ep2Version { get; set; }
        public Ep2EncodingInformation ExpectedEncodingInformation { get; set; }
        public Type Model { get; set; }
        public string MessageName { get; set; }
        public bool ProcessRequestAsStream { get; set; }
        public bool ProcessResponseAsStream { get; set; }
        
        /// <summary>
        /// Not set by the constructor, so it stays 0 until assigned.
        /// </summary>
        public byte AcquirerPublicKeyIndex { get; set; }

        public Ep2RequestMessageInfo(Type model, string messageName, Ep2Interface ep2Interface, string ep2Version)
        {
            // Throws ArgumentOutOfRangeException before any property is set when the type is not
            // an Ep2Container or lacks the attribute.
            Ep2RequestMessageAttribute requestAttribute = ValidateMessageRoot(model);

            this.Model = model;
            MessageName = messageName;
            Ep2Interface = ep2Interface;
            Ep2Version = ep2Version;
            ExpectedEncodingInformation = requestAttribute.EncodingInformation;
            ProcessRequestAsStream = requestAttribute.ProcessRequestAsStream;
            ProcessResponseAsStream = requestAttribute.ProcessResponseAsStream;
        }

        private static Ep2RequestMessageAttribute ValidateMessageRoot(Type requestMessageType)
        {
            if (!typeof(Ep2Container).IsAssignableFrom(requestMessageType))
            {
                throw new ArgumentOutOfRangeException(
                    $"The type {requestMessageType.FullName} is not a valid ep2 request message (No {typeof(Ep2Container).FullName}).");
            }

            // The attribute allows only one use per class, so the lookup returns at most one
            // attribute; null means the class is not marked.
            Ep2RequestMessageAttribute attribute = requestMessageType.GetCustomAttribute(typeof(Ep2RequestMessageAttribute)) as Ep2RequestMessageAttribute;
            if (attribute == null)
            {
                throw new ArgumentOutOfRangeException($"The type {requestMessageType.FullName} is not a valid ep2 request message (Missing {typeof(Ep2RequestMessageAttribute).FullName}).");
            }

            return attribute;
        }
    }
}
