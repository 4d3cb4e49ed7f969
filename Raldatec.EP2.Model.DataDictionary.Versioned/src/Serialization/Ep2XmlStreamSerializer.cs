/*
 * Writes an EP2 message to a stream in pieces, so that repeated child items marked for separate
 * streaming can be supplied one at a time. Serialize is a paused iterator. It walks the model
 * depth first using a stack of DataElementContext objects, writing attributes, plain elements and
 * nested containers straight to the XmlWriter. It yields whenever a container holds properties to
 * be streamed separately. Callers must call StartSerialization, then WriteItem for each item of
 * the announced type, then WriteToNextStreamItemOrEnd, and repeat the last two until it returns
 * null. At that point the document has been ended and the writer closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Serialization
{
	public class Ep2XmlStreamSerializer : IDisposable
	{
		private readonly IEp2ModelRepositorySerializer modelRepository;
		private readonly IEp2ModelLogger logger;
		/// <summary>
		/// Per model type, the repository's data elements wrapped in working contexts. The list is
		/// built once per type and reused for every instance of that type.
		/// </summary>
		private readonly Dictionary<Type, IReadOnlyCollection<Ep2DataElementWorkingContext>> dataElementWorkingContext;
		private XmlWriter writer;
		/// <summary>
		/// Top of the context stack: the container whose content is being written. Parent
		/// containers are reached through PreviousContext.
		/// </summary>
		private DataElementContext currentContext;
		/// <summary>
		/// Encrypted elements met while serializing. The list is passed by ref to every
		/// Ep2XmlSerializer call, so all of them accumulate in one list.
		/// </summary>
		private IList<EncryptedDataElementExpanded> encryptionItems;
		/// <summary>
		/// The paused Serialize iterator. Each MoveNext runs until the next stream item type or
		/// until the final null.
		/// </summary>
		private IEnumerator<Type> modelEnumerator;

		public Ep2XmlStreamSerializer(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			dataElementWorkingContext = new Dictionary<Type, IReadOnlyCollection<Ep2DataElementWorkingContext>>();
			encryptionItems = new List<EncryptedDataElementExpanded>();
		}

		public Type StartSerialization(Ep2Container rootModel, Stream message)
		{
			// No byte-order mark is written. CloseOutput false leaves the caller's stream open
			// after the writer closes.
			var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = false };
			writer = XmlWriter.Create(message, settings);

			var xmlItem = ExtensionMethods.GetXmlItemAttribute<Ep2XmlItemAttribute>(rootModel.GetType());
			// With XmlWriter.Create, this call writes the XML declaration itself.
			writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
			writer.WriteStartElement(xmlItem.NamespacePrefix, xmlItem.Name, xmlItem.Namespace.ToString());

			// Extra namespaces are declared on the root start tag as xmlns:prefix attributes,
			// before any content is written.
			foreach (var additionalNamespace in modelRepository.GetAdditionalXmlNamespacesForMessage(rootModel.GetType()))
			{
				writer.WriteAttributeString("xmlns", additionalNamespace.Item1, null, additionalNamespace.Item2.ToString());
			}

			currentContext = new DataElementContext { Container = rootModel, DataElements = GetDataElementsForModel(rootModel) };
			// Serialize is an iterator, so none of its body runs until MoveNext. The first call
			// writes up to the first pending stream item, or up to the root's end tag if there are
			// none.
			modelEnumerator = Serialize().GetEnumerator();

			var hasNext = modelEnumerator.MoveNext();
			writer.Flush();

			// The iterator ends with a null yield, so null here means the whole model was written
			// without stream items. WriteToNextStreamItemOrEnd must still be called to end the
			// document and close the writer.
			if (hasNext)
			{
				return modelEnumerator.Current;
			}

			return null;
		}

		public void WriteItem(Ep2Container item)
		{
			// A null item is ignored and leaves the pending stream item unmarked.
			if (item == null)
			{
				return;
			}

			if (currentContext == null)
			{
				throw new InvalidOperationException("No serialization context");
			}

			if (!currentContext.StreamItems.Any())
			{
				throw new InvalidOperationException("Stream serializerServerSide is not expecting to serialize an item.");
			}

			// List-typed stream items match on their element type, and others on the exact
			// property type, so a subclass instance does not match. When nothing matches,
			// FirstOrDefault returns a default tuple whose Item1 is null.
			var streamItem = currentContext.StreamItems.FirstOrDefault(x => ExtensionMethods.IsEp2ContainerList(x.Item1.Property.PropertyType)
				? ExtensionMethods.GetListType(x.Item1.Property.PropertyType) == item.GetType()
				: x.Item1.Property.PropertyType == item.GetType());

			if (streamItem.Item1 == null)
			{
				throw new InvalidOperationException("Stream serializerServerSide is now expecting an item of type "
					+ string.Join(" or ", currentContext.StreamItems.Select(x => x.Item1.Property.PropertyType.FullName).ToArray())
					+ ", but received an item of type " + item.GetType().FullName + ".");
			}

			// Each item is built as an in-memory XElement named from its own type's XML attribute,
			// then copied to the writer.
			var element = new XElement(Ep2XmlSerializerHelper.QualifiedName(ExtensionMethods.GetXmlItemAttribute<Ep2XmlItemAttribute>(item.GetType())));
			var serializer = new Ep2XmlSerializer(modelRepository, logger, true);
			serializer.Serialize(element, element, item, ref encryptionItems);
			element.WriteTo(writer);

			// ValueTuple equality locates the entry, and marking it true suppresses the
			// missing-mandatory log later. Several items of one type may be written, each as its
			// own element.
			var streamItemIndex = currentContext.StreamItems.IndexOf(streamItem);
			currentContext.StreamItems[streamItemIndex] = (streamItem.Item1, true);
			writer.Flush();
		}

		public Type WriteToNextStreamItemOrEnd()
		{
			if (modelEnumerator == null)
			{
				throw new InvalidOperationException("Stream serializerServerSide has not started.");
			}

			// Any stream item still unwritten is checked against its condition code and logged if
			// mandatory or tag-mandatory. Writing continues either way.
			foreach (var streamItem in currentContext.StreamItems)
			{
				if (!streamItem.Item2)
				{
					var conditionCode = Ep2XmlSerializerHelper.GetConditionCode(currentContext.Container, streamItem.Item1, Direction.Out, modelRepository.Deviations);
					if (conditionCode == Ep2ConditionCode.Mandatory || conditionCode == Ep2ConditionCode.TagMandatory)
					{
						logger.MandatoryElementMissingInSerialization(currentContext.Container.GetType().FullName, streamItem.Item1.XmlItem.Name);
					}
				}
			}

			// Resumes Serialize after its last yield. A non-null result is the next stream item
			// type to supply.
			if (modelEnumerator.MoveNext() && modelEnumerator.Current != null)
			{
				writer.Flush();
				return modelEnumerator.Current;
			}

			// Reached after the final null, or once the iterator has finished. WriteEndDocument
			// closes any still-open elements before the writer is closed.
			writer.WriteEndDocument();
			writer.Flush();
			writer.Close();
			return null;
		}

		private IEnumerable<Type> Serialize()
		{
			if (currentContext == null)
			{
				throw new InvalidOperationException("No serialization context");
			}

			// Each pass handles the context on top of the stack and ends in one of three ways. It
			// yields for stream items, descends into a child, or closes the current element and
			// pops back to the parent. The loop stops once the root has been popped.
			do
			{
				// Extensions are added once per context, the root's and each child's, even though
				// the loop may resume a context several times.
				if (!currentContext.AdditionalExtensionsWritten)
				{
					foreach (var frontendMapper in modelRepository.GetEp2ExtensionFrontendMappersForAdditionalSerialization(currentContext.Container.GetType()))
					{
						frontendMapper.SetAdditionalExtensionsForSerialization(currentContext.Container);
					}

					currentContext.AdditionalExtensionsWritten = true;
				}

				// Attributes must directly follow the start tag, so they are written before any
				// child content and only on the first pass.
				if (!currentContext.AttributesWritten)
				{
					foreach (var attributeElement in currentContext.DataElements.Where(d => d.XmlItem != null && d.XmlItem.NodeType == XmlNodeType.Attribute))
					{
						var attribute = Ep2XmlSerializerHelper.SerializeDataElement(logger, currentContext.Container, encryptionItems, attributeElement, modelRepository.Deviations, null, false) as XAttribute;
						if (attribute != null)
						{
							writer.WriteAttributeString(attribute.Name.LocalName, attribute.Name.NamespaceName, attribute.Value);
						}
					}

					currentContext.AttributesWritten = true;
				}

				var childContextStarted = false;
				foreach (var dataElement in currentContext.DataElements.Where(d => d.XmlItem == null || d.XmlItem.NodeType != XmlNodeType.Attribute))
				{
					// On resume the loop starts again from the first element. Elements up to and
					// including the last stream item are skipped, and reaching that item clears
					// the handled stream items so that later elements are written normally.
					if (currentContext.LastStreamItemDataElement != null)
					{
						if (ReferenceEquals(dataElement, currentContext.LastStreamItemDataElement))
						{
							currentContext.StreamItems.Clear();
							currentContext.LastStreamItemDataElement = null;
						}
					}
					else if (currentContext.CurrentlyProcessingChild != null)
					{
						if (ReferenceEquals(dataElement, currentContext.CurrentlyProcessingChild))
						{
							currentContext.CurrentlyProcessingChild = null;
						}
					}
					else
					{
						try
						{
							if (ExtensionMethods.IsEp2Container(dataElement.Property.PropertyType))
							{
								// Containers marked for separate serialization are only collected
								// here. Their content arrives later through WriteItem.
								if (ExtensionMethods.SerializeAsSeperateItem(dataElement.Property.PropertyType))
								{
									currentContext.StreamItems.Add((dataElement, false));
									continue;
								}

								// DOM-treated containers are serialized in memory as a whole, then
								// copied to the writer.
								if (ExtensionMethods.TreatAsDom(dataElement.Property.PropertyType))
								{
									SerializeDataElementAsDom(dataElement);
									continue;
								}

								if (!typeof(Ep2Container).IsAssignableFrom(dataElement.Property.PropertyType))
								{
									throw new InvalidOperationException(string.Format("Property {0}.{1}: Property type {2} is not supported for stream based deserialization. If this is a list, the containers in the list must be annotated with {3}",
										currentContext.Container.GetType().FullName, dataElement.Property.Name, dataElement.Property.PropertyType, typeof(Ep2StreamItemAttribute).FullName));
								}

								var xmlItem = Ep2XmlSerializerHelper.GetEp2XmlItemAttribute(dataElement);
								var childContainer = Ep2XmlSerializerHelper.GetPropertyAsEp2Container(dataElement, currentContext.Container);
								var conditionCode = Ep2XmlSerializerHelper.GetConditionCode(currentContext.Container, dataElement, Direction.Out, modelRepository.Deviations);

								// A missing optional child is left out entirely. A missing child
								// with any other condition code becomes an empty element, which is
								// logged first when mandatory or tag-mandatory.
								if (childContainer == null)
								{
									if (conditionCode == Ep2ConditionCode.Optional)
									{
										continue;
									}

									if (conditionCode == Ep2ConditionCode.Mandatory || conditionCode == Ep2ConditionCode.TagMandatory)
									{
										logger.MandatoryElementMissingInSerialization(currentContext.Container.GetType().FullName, xmlItem.Name);
									}
								}

								writer.WriteStartElement(xmlItem.NamespacePrefix, xmlItem.Name, xmlItem.Namespace.ToString());

								if (childContainer == null)
								{
									writer.WriteEndElement();
									continue;
								}

								// Records where to resume in the parent, then pushes a context for
								// the child. It leaves the loop so the next pass writes the
								// child's attributes right after its start tag.
								currentContext.CurrentlyProcessingChild = dataElement;
								currentContext = new DataElementContext { Container = childContainer, DataElements = GetDataElementsForModel(childContainer), PreviousContext = currentContext };
								childContextStarted = true;
								break;
							}

							// Plain values go through the shared helper. A null result means
							// nothing is written for this property.
							var element = Ep2XmlSerializerHelper.SerializeDataElement(logger, currentContext.Container, encryptionItems, dataElement, modelRepository.Deviations, null, false) as XElement;
							if (element == null)
							{
								continue;
							}

							element.WriteTo(writer);
						}
						catch (Exception ex)
						{
							// Any failure, including the unsupported-type error above, is
							// rewrapped together with the property name.
							throw new ArgumentOutOfRangeException("Ep2XmlSerializerError on Property " + dataElement.Property.Name, ex);
						}
					}
				}

				// Only the last collected item's container type is reported, though WriteItem
				// accepts any pending one. LastStreamItemDataElement marks where the next pass
				// resumes.
				if (currentContext.StreamItems.Any())
				{
					currentContext.LastStreamItemDataElement = currentContext.StreamItems.Last().Item1;
					yield return ExtensionMethods.GetEp2ContainerType(currentContext.LastStreamItemDataElement.Property.PropertyType);
				}
				else if (!childContextStarted)
				{
					// With no stream items and no child started, this container is complete, so
					// its element is closed and the parent resumes. Popping the root ends the
					// loop.
					writer.WriteEndElement();
					currentContext = currentContext.PreviousContext;
				}
			}
			while (currentContext != null);

			yield return null;
		}

		private void SerializeDataElementAsDom(Ep2DataElementWorkingContext dataElement)
		{
			// Lists are serialized into a throwaway wrapper, and only its child nodes are written,
			// so the wrapper itself never reaches the output. A single container gets an element
			// named from the property's XML attribute.
			var serializer = new Ep2XmlSerializer(modelRepository, logger, false);
			var temporaryElement = new XElement("temporary");

			if (ExtensionMethods.IsEp2ContainerList(dataElement.Property.PropertyType))
			{
				serializer.SerializeList(temporaryElement, dataElement, temporaryElement, currentContext.Container, ref encryptionItems);
			}
			else
			{
				var container = Ep2XmlSerializerHelper.GetPropertyAsEp2Container(dataElement, currentContext.Container);
				var element = new XElement(Ep2XmlSerializerHelper.QualifiedName(Ep2XmlSerializerHelper.GetEp2XmlItemAttribute(dataElement)));
				serializer.Serialize(element, element, container, ref encryptionItems);
				temporaryElement.Add(element);
			}

			foreach (var node in temporaryElement.Nodes())
			{
				node.WriteTo(writer);
			}
		}

		/// <summary>
		/// Returns the cached element list for the container's type, building it from the model
		/// repository on first use. It then marks every element Missing for this instance. The
		/// state is keyed by the instance's GetHashCode, so instances of one type share the list
		/// but keep separate state.
		/// </summary>
		private IReadOnlyCollection<Ep2DataElementWorkingContext> GetDataElementsForModel(Ep2Container currentContainer)
		{
			IReadOnlyCollection<Ep2DataElementWorkingContext> dataElements;
			if (!dataElementWorkingContext.ContainsKey(currentContainer.GetType()))
			{
				dataElements = modelRepository.GetDataElements(currentContainer.GetType()).Select(p => new Ep2DataElementWorkingContext(p)).ToList();
				dataElementWorkingContext.Add(currentContainer.GetType(), dataElements);
			}
			else
			{
				dataElements = dataElementWorkingContext[currentContainer.GetType()];
			}

			dataElements.ToList().ForEach(d => d.SetState(currentContainer.GetHashCode(), Ep2DataElementState.Missing));
			return dataElements;
		}

		/// <summary>
		/// Closes the writer if the caller stopped before the end. The underlying stream stays open
		/// because CloseOutput is false.
		/// </summary>
		public void Dispose()
		{
			if (writer != null)
			{
				if (writer.WriteState != WriteState.Closed)
				{
					writer.Close();
				}

				writer.Dispose();
			}
		}

		/// <summary>
		/// Writing state for one container. The flags make one-time steps run only once even when
		/// the context is resumed several times, and PreviousContext links to the parent.
		/// </summary>
		private class DataElementContext
		{
			public bool AdditionalExtensionsWritten { get; set; }

			public bool AttributesWritten { get; set; }

			public Ep2Container Container { get; set; }

			public Ep2DataElement LastStreamItemDataElement { get; set; }

			/// <summary>
			/// Each pending stream property, paired with a flag that turns true once WriteItem has
			/// written an item for it.
			/// </summary>
			public IList<(Ep2DataElement, bool)> StreamItems { get; set; }

			public Ep2DataElement CurrentlyProcessingChild { get; set; }

			public IReadOnlyCollection<Ep2DataElementWorkingContext> DataElements { get; set; }

			public DataElementContext PreviousContext { get; set; }

			public DataElementContext()
			{
				DataElements = new List<Ep2DataElementWorkingContext>();
				StreamItems = new List<(Ep2DataElement, bool)>();
			}
		}
	}
}
