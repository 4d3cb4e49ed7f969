/*
 * Static entry points for turning EP2 XML into model objects and back. The typed DOM Deserialize
 * runs the deserializer and then the validator, gathering every data-element error from both
 * before failing once. The Type-based overload reaches that method through reflection. The stream
 * overload hands out items as they are parsed. Serialize returns the XML together with the
 * encrypted fields. The last two methods read or write one encrypted element addressed by XPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Serialization
{
	public class GenericEp2Serializer
	{
		/// <summary>
		/// Captures the generic method definition from an expression tree. The null as XDocument
		/// cast selects the DOM overload at compile time.
		/// </summary>
		private static readonly MethodInfo domDeserializationMethod =
			((MethodCallExpression)((Expression<Action>)(() => Deserialize<Ep2Container>(null, null, null as XDocument, null))).Body).Method;

		public static T Deserialize<T>(IEp2ModelLogger logger, IEp2ModelRepositorySerializer modelRepository, XDocument message, IList<EncryptedDataElementExpanded> encryptedItems) where T : Ep2Container
		{
			if (modelRepository == null)
			{
				throw new ArgumentNullException(nameof(modelRepository));
			}

			if (message == null)
			{
				throw new ArgumentNullException(nameof(message));
			}

			// Errors are collected rather than thrown, so deserialization and validation both
			// report through one exception.
			var exceptions = new List<InvalidDataElementException>();
			var deserializer = new Ep2XmlDeserializer(modelRepository);
			var result = deserializer.Deserialize<T>(message, encryptedItems, ref exceptions);
			// The log uses the local name of the root's first child element. A root with no child
			// element makes First throw.
			logger.DeserializedEp2Message(message.Root.Elements().First().Name.LocalName, result.GetType());

			GenericEp2Validator.Validate(result, ref exceptions, new object[] { modelRepository.Deviations });
			logger.ValidatedEp2Message(message.Root.Elements().First().Name.LocalName, result.GetType());

			if (exceptions.Any())
			{
				throw Ep2ErrorExceptionHelper.GetEp2ErrorExceptionFromInvalidDataElementExceptions(exceptions);
			}

			return result;
		}

		public static Ep2Container Deserialize(IEp2ModelLogger logger, IEp2ModelRepositorySerializer modelRepository, Type model, XDocument message, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// A model type that is not an Ep2Container fails the generic constraint, and
			// MakeGenericMethod throws ArgumentException.
			var method = domDeserializationMethod.GetGenericMethodDefinition().MakeGenericMethod(model);
			var parameters = new object[] { logger, modelRepository, message, encryptedItems };
			try
			{
				return method.Invoke(null, parameters) as Ep2Container;
			}
			catch (TargetInvocationException ex)
			{
				// Rethrows the inner error instead of the reflection wrapper, so callers see the
				// same exceptions as from the generic overload.
				if (ex.InnerException != null)
				{
					throw ex.InnerException;
				}

				throw;
			}
		}

		/// <summary>
		/// Because this is an iterator, its arguments are checked only when enumeration starts, not
		/// when the method is called.
		/// </summary>
		public static IEnumerable<Ep2StreamParsingResult> Deserialize(IEp2ModelLogger logger, IEp2ModelRepositorySerializer modelRepository, Type rootModel, Stream stream)
		{
			if (modelRepository == null)
			{
				throw new ArgumentNullException(nameof(modelRepository));
			}

			if (rootModel == null)
			{
				throw new ArgumentNullException(nameof(rootModel));
			}

			if (stream == null)
			{
				throw new ArgumentNullException(nameof(stream));
			}

			var deserializer = new Ep2XmlStreamDeserializer(modelRepository, logger);
			logger.StartingToDeserializeEp2MessageStream(rootModel);
			foreach (var parsingResult in deserializer.Deserialize(rootModel, stream))
			{
				logger.DeserializedEp2MessageStreamItem(parsingResult.Container);
				yield return parsingResult;
			}
		}

		public static SerializationResponse Serialize(IEp2ModelLogger logger, IEp2ModelRepositorySerializer modelRepository, Ep2Container message)
		{
			if (modelRepository == null)
			{
				throw new ArgumentNullException(nameof(modelRepository));
			}

			if (message == null)
			{
				throw new ArgumentNullException(nameof(message));
			}

			var serializer = new Ep2XmlSerializer(modelRepository, logger, false);
			IList<EncryptedDataElementExpanded> encryptedFields;
			var xml = serializer.Serialize(message, out encryptedFields);
			logger.SerializedEp2Message(message.GetType());

			return new SerializationResponse { Xml = xml, EncryptedFields = encryptedFields };
		}

		public static SerializationResponse Serialize<T>(IEp2ModelLogger logger, IEp2ModelRepositorySerializer modelRepository, T message) where T : Ep2Container
		{
			return Serialize(logger, modelRepository, (Ep2Container)message);
		}

		public static byte[] DeserializeEncryptedElement(XDocument xml, string xPath, XNamespace @namespace, string namespacePrefix)
		{
			try
			{
				return Ep2XmlDeserializer.DeserializeEncryptedElement(xml, xPath, @namespace, namespacePrefix);
			}
			catch (InvalidDataElementException ex)
			{
				// Format errors become an Ep2ErrorException carrying the text-value-format code.
				throw new Ep2ErrorException(ErrorCode.InvalidDataElementTextValueFormat, ex);
			}
		}

		public static void SerializeEncryptedElement(IEp2ModelLogger logger, XDocument xml, string xPath, XNamespace @namespace, string namespacePrefix, EncryptedDataElementExpanded encryptedDataElementExpanded)
		{
			try
			{
				Ep2XmlSerializer.SerializeEncryptedElement(xml, xPath, @namespace, namespacePrefix, encryptedDataElementExpanded);
			}
			catch (InvalidDataElementException ex)
			{
				// Failures are logged and not rethrown, so the caller carries on.
				logger.FailedToSerializeEncryptionItem(encryptedDataElementExpanded.OwnerProperty.DeclaringType, encryptedDataElementExpanded.OwnerProperty.Name, ex);
			}
		}
	}
}
