/*
 * Reflection and XML helpers used by the ep2 serialization code. Type predicates decide how a
 * model member is handled: as an additional primitive, as an Ep2Container or list of them, as an
 * encrypted data element, or as a stream item whose Ep2StreamItemAttribute asks for separate or
 * DOM serialization. The attribute lookups here throw when the attribute is absent, while the
 * stream-item checks return false instead. The XML helpers build prefixed names such as
 * "ep2:Amount" and compare them with element names and namespaces. One helper turns a 64-bit count
 * into four big-endian bytes.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned
{
    /// <summary>
    /// Collection of extension methods around the <see cref="Ep2Container">ep2 datamodels</see>
    /// </summary>
    public static class ExtensionMethods
    {
        #region DataModel

        /// <summary>
        /// Converts a <see cref="Int64"/> to a <see cref="byte[]"/> of length 4
        /// </summary>
        /// <param name="value">the 64bit value to convert</param>
        /// <returns></returns>
        public static byte[] ConvertToFourLengthByteArray(this long value, IEp2ModelLogger logger)
        {
            // Values above UInt32.MaxValue are logged and clamped, so 5000000000 becomes
            // 4294967295 and yields FF FF FF FF; negative values go to Convert.ToUInt32, which
            // throws OverflowException.
            uint converted;
            if (value > UInt32.MaxValue)
            {
                logger.ConvertToFourLengthByteArrayOverflow(value);
                converted = UInt32.MaxValue;
            }
            else
            {
                converted = Convert.ToUInt32(value);
            }
            // HostToNetworkOrder makes the eight bytes from BitConverter big-endian on any host,
            // and Skip(4) drops the four high bytes, which are zero after the uint clamp. Example:
            // 258 gives 00 00 00 00 00 00 01 02, then 00 00 01 02.
            return BitConverter.GetBytes(IPAddress.HostToNetworkOrder((long)converted)).Skip(4).ToArray();
        }

        /// <summary>
        /// Returns null if <paramref name="ep2Interface"/> is null, otherwise <paramref name="ep2Interface"/>.ToString()
        /// </summary>
        /// <param name="ep2Interface"></param>
        /// <returns></returns>
        public static string GetAsString(this Ep2Interface ep2Interface)
        {
            return ep2Interface != null ? ep2Interface.ToString() : null;
        }

        /// <summary>
        /// Returns the element type of <paramref name="type"/> if it is a <see cref="List{Ep2Element}"/>, otherwise <code>null</code>
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Type GetListType(this Type type)
        {
            // Only the count of generic arguments is checked, so any one-argument generic type
            // such as Nullable<int> returns its argument (int); non-generic types and types like
            // Dictionary<K,V> return null.
            if (!type.IsGenericType)
                return null;
            // check for exactly one generic argument - otherwise it is not a list
            var genericArguments = type.GetGenericArguments();
            if ((genericArguments.Length == 1))
                return genericArguments[0];
            return null;
        }

        /// <summary>
        /// Typed wrapper over GetCustomAttribute below, so it throws the same way when the type
        /// lacks the attribute.
        /// </summary>
        public static T GetXmlItemAttribute<T>(this Type containerType) where T : Ep2XmlItemAttribute
        {
            return containerType.GetCustomAttribute<T>();
        }

        public static T GetCustomAttribute<T>(this Type containerType) where T : Attribute
        {
            // Attribute.GetCustomAttribute also searches base classes; a missing attribute throws
            // ArgumentOutOfRangeException instead of returning null, which is why the stream-item
            // checks below call Attribute.GetCustomAttribute directly.
            var containerAttribute = Attribute.GetCustomAttribute(containerType, typeof(T)) as T;
            if (containerAttribute == null)
            {
                throw new ArgumentOutOfRangeException(
                    string.Format("Type {0} is not annotated with an {1}.", containerType.FullName,
                        typeof(T).FullName));
            }
            return containerAttribute;
        }

        public static bool IsAdditionalPrimitiveType(this Type type)
        {
            // Any type whose assembly-qualified name contains System.Collections.Generic.List is
            // accepted, whatever its element type, alongside the listed scalar, string, byte array
            // and nullable integer types.
            return type == typeof(decimal) || type == typeof(string) || type == typeof(DateTime) ||
                   type == typeof(TimeSpan) || type == typeof(DateTimeOffset) || type == typeof(byte[]) || type.IsNullable<Byte>() || type.IsNullable<Int16>() || 
                    type.IsNullable<Int32>() || type.IsNullable<byte[]>() || type.IsNullable<Int64>() ||
                    type.IsNullable<string>() ||
                   (type.AssemblyQualifiedName != null && type.AssemblyQualifiedName.Contains("System.Collections.Generic.List"));
        }

        public static bool IsEp2ContainerList(this Type type)
        {
            return type.IsIList<string>() || type.IsIList<byte[]>() || type.IsIList<Ep2Container>();
        }

        public static bool IsEp2Container(this Type type)
        {
            // A type counts as a container when it is one of the three list forms or is
            // Ep2Container or derives from it.
            return type.IsEp2ContainerList() || typeof(Ep2Container).IsAssignableFrom(type);
        }

        public static bool IsEp2EncryptedDataElement(this Type type)
        {
            if (!type.IsGenericType)
                return false;
            if (type.GetGenericTypeDefinition() != typeof(Ep2EncryptedDataElement<>))
                return false;
            return true;
        }

        public static bool IsNullable<T>(this Type type)
        {
            if (!type.IsGenericType)
                return false;
            if (type.GetGenericTypeDefinition() != typeof(Nullable<>))
                return false;
            var genericArguments = type.GetGenericArguments();
            if (genericArguments.Length != 1)
                return false;
            // The argument must be exactly T, so Nullable<int> matches IsNullable<int>() but not
            // IsNullable<long>().
            return genericArguments[0] == typeof(T);
        }

        /// <summary>
        /// Indicates if an item should be serialized by using special handling
        /// </summary>
        /// <param name="type">type to check</param>
        /// <returns></returns>
        public static bool SerializeAsSeperateItem(this Type type)
        {
            // Non-container types never get separate serialization; for lists the attribute is
            // read from the element type, and a missing attribute means false.
            if (!type.IsEp2Container())
            {
                return false;
            }
            var realType = type;
            if (type.IsIList<Ep2Container>())
            {
                // GetGenericListType throws if the list type does not have exactly one generic
                // argument.
                realType = type.GetGenericListType();
            }
            var streamItem =
                Attribute.GetCustomAttribute(realType, typeof(Ep2StreamItemAttribute)) as Ep2StreamItemAttribute;
            return streamItem != null && streamItem.SerializeAsSeperateItem;
        }

        /// <summary>
        /// Indicates if an item should be serialized by using the normal dom serialization although it has been marked for <see cref="SerializeAsSeperateItem"/>
        /// </summary>
        /// <param name="type">type to check</param>
        /// <returns></returns>
        public static bool TreatAsDom(this Type type)
        {
            // Same lookup as SerializeAsSeperateItem but reads the TreatAsDom flag; both flags
            // live on one attribute and are read independently.
            if (!type.IsEp2Container())
            {
                return false;
            }
            var realType = type;
            if (type.IsIList<Ep2Container>())
            {
                realType = type.GetGenericListType();
            }
            var streamItem =
                Attribute.GetCustomAttribute(realType, typeof(Ep2StreamItemAttribute)) as Ep2StreamItemAttribute;
            return streamItem != null && streamItem.TreatAsDom;
        }

        public static Type GetGenericListType(this Type type)
        {
            var genericArguments = type.GetGenericArguments();
            // Unlike GetListType, which returns null, this throws ArgumentOutOfRangeException for
            // zero or several generic arguments, including every non-generic type.
            if ((genericArguments.Length != 1))
                throw new ArgumentOutOfRangeException(
                    string.Format("Type {0} has mutliple or no generic arguments.", type.FullName));
            return genericArguments[0];
        }

        /// <summary>
        /// Returns the element type of <paramref name="type"/> if it is either a <see cref="List{Ep2Element}"/> or a <see cref="Ep2Element"/>, otherwise <code>null</code>
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Type GetEp2ContainerType(this Type type)
        {
            // The list check runs first so a list of containers reports its element type rather
            // than the list type; any other type gives null.
            if (type.IsIList<Ep2Container>())
            {
                return type.GetGenericListType();
            }
            if (typeof(Ep2Container).IsAssignableFrom(type))
            {
                return type;
            }
            return null;
        }

        /// <summary>
        /// Returns the fully qualified name of <paramref name="propertyInfo"/> in the format Namespace.Class.Methodname.
        /// </summary>
        /// <param name="propertyInfo"></param>
        /// <returns></returns>
        public static string GetFullQualifiedName(this PropertyInfo propertyInfo)
        {
            // A null DeclaringType leaves the part before the dot empty, giving for example
            // ".Amount".
            return string.Format("{0}.{1}", propertyInfo.DeclaringType == null ? null : propertyInfo.DeclaringType.FullName, propertyInfo.Name);
        }
        #endregion

        #region Xml serialization

        public static void AddIfNotAlreadyAdded(this System.Xml.XmlNamespaceManager ns, string prefix, string url)
        {
            // Only an unknown prefix is added; a prefix already present keeps its existing URL
            // even when url differs.
            if (!ns.HasNamespace(prefix))
            {
                ns.AddNamespace(prefix, url);
            }
        }

        public static bool IsNameOfXmlItem(this Ep2XmlItemAttribute xmlItem, string name, string @namespace)
        {
            // Both the prefixed name, e.g. "ep2:Amount" for prefix ep2 and name Amount, and the
            // namespace must match; the string is converted to XNamespace to compare with the
            // attribute's Namespace.
            return xmlItem.GetNameWithNamespacePrefix() == name && xmlItem.Namespace == (XNamespace)@namespace;
        }
        public static string GetNameWithNamespacePrefix(this Ep2XmlItemAttribute xmlItem)
        {
            // Without a prefix the bare name is returned, so an item with a prefix never matches
            // an unprefixed element name.
            if (!string.IsNullOrEmpty(xmlItem.NamespacePrefix))
            {
                return string.Format("{0}:{1}", xmlItem.NamespacePrefix, xmlItem.Name);
            }
            return xmlItem.Name;
        }

        public static bool IsNameOfXmlItem(this StreamedXmlItemInfo xmlItem, string name, string @namespace)
        {
            // Same rule as the attribute overload, but the namespace is compared without
            // conversion.
            return xmlItem.GetNameWithNamespacePrefix() == name && xmlItem.Namespace == @namespace;
        }

        public static string GetNameWithNamespacePrefix(this StreamedXmlItemInfo xmlItem)
        {
            if (!string.IsNullOrEmpty(xmlItem.NamespacePrefix))
            {
                return string.Format("{0}:{1}", xmlItem.NamespacePrefix, xmlItem.Name);
            }
            return xmlItem.Name;
        }
        #endregion

    }
}
