/*
 * Implements every IEp2ModelLogger callback as an empty method, so the model repository can report
 * events without any output or side effects.
 */
using System;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Client.GenericClientInterface
{
   public class ModelLoggerLogNothing : IEp2ModelLogger
   {
      public void ConvertToFourLengthByteArrayOverflow(long value)
      {
      }

      public void DeserializedEp2Message(string messageName, Type messageModel)
      {
      }

      public void DeserializedEp2MessageStreamItem(object model)
      {
      }

      public void FailedToConvertAuthorisationResult(short authorisationResult)
      {
      }

      /// <summary>
      /// The passed exception is neither recorded nor rethrown, so failures reported through this
      /// method and the two after it vanish here.
      /// </summary>
      public void FailedToSerializeDataElement(Type containerType, string elementName, Exception ex)
      {
      }

      public void FailedToSerializeEncryptionItem(Type containerType, string elementName, Exception ex)
      {
      }

      public void FailedToSetEncryptedItem(Type containerType, string elementName, Exception ex)
      {
      }

      public void FoundContainerInXmlStream(object parentContainer, object container)
      {
      }

      public void IgnoringXmlTagInStream(Type model, string tagName)
      {
      }

      /// <summary>
      /// Nothing is recorded for missing mandatory elements either; any handling has to happen in
      /// the caller.
      /// </summary>
      public void MandatoryElementMissingInSerialization(string container, string elementName)
      {
      }

      public void SerializedEp2Message(Type messageModel)
      {
      }

      public void StartingToDeserializeEp2MessageStream(Type model)
      {
      }

      /// <summary>
      /// Reports of unsupported elements, with their type and EP2 version, are also discarded.
      /// </summary>
      public void UnsupportedEp2Element(string type, string ep2Version)
      {
      }

      public void ValidatedEp2Message(string messageName, Type messageModel)
      {
      }
   }
}
