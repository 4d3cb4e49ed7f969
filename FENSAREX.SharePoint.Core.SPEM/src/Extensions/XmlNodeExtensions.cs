/*
 * Writes child elements and attributes onto an XmlNode and reads attributes back as typed values.
 * Every writer creates its node through the receiver's OwnerDocument, so the receiver must be a
 * node inside a document, not the XmlDocument itself. Every reader wraps the lookup and conversion
 * in a try block, so a missing attribute and text that will not convert end in the same fallback.
 * That fallback is -1 for signed numbers, 0 for ulong, false or a given default for bool, "" for
 * strings, DateTime.MinValue, Guid.Empty, EmptyMask, or each enum's Unknown member.
 */
using System;
using System.Xml;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class XmlNodeExtensions
    {
        /// <summary>
        /// Wraps the value as a CDATA section inside a new child element named name. GetTextValue
        /// reads only a plain text first child, so it returns "" for an element made here.
        /// </summary>
        public static void AddCDataNode(this XmlNode xmlNode, string name, string value)
        {
            XmlElement xmlCDataElement = xmlNode.OwnerDocument.CreateElement(name);
            xmlNode.AppendChild(xmlCDataElement);
            XmlCDataSection xmlCDataSection = xmlNode.OwnerDocument.CreateCDataSection(value);
            xmlCDataElement.AppendChild(xmlCDataSection);
        }

        /// <summary>
        /// Adds a child element named name whose only content is a text node, which GetTextValue
        /// and GetNodeStringValue can read back.
        /// </summary>
        public static void AddTextNode(this XmlNode xmlNode, string name, string value)
        {
            XmlElement xmlTextElement = xmlNode.OwnerDocument.CreateElement(name);
            xmlNode.AppendChild(xmlTextElement);
            XmlText xmlText = xmlNode.OwnerDocument.CreateTextNode(value);
            xmlTextElement.AppendChild(xmlText);
        }

        /// <summary>
        /// A null or empty value is written as an empty attribute, so the attribute is present
        /// either way.
        /// </summary>
        public static void AppendAttribute(this XmlNode xmlNode, string name, string value)
        {
            XmlAttribute xmlAttribute = xmlNode.OwnerDocument.CreateAttribute(name);
            if (!string.IsNullOrEmpty(value))
            {
                xmlAttribute.Value = value;
            }
            else
            {
                xmlAttribute.Value = "";
            }
            // XmlAttributeCollection.Append removes any existing attribute of the same name before
            // adding this one, so repeated calls overwrite rather than duplicate.
            xmlNode.Attributes.Append(xmlAttribute);
        }

        /// <summary>
        /// bool.ToString writes "True" or "False", which GetAttributeBoolValue reads back.
        /// </summary>
        public static void AppendAttribute(this XmlNode xmlNode, string name, bool value)
        {
            XmlAttribute xmlAttribute = xmlNode.OwnerDocument.CreateAttribute(name);
            xmlAttribute.Value = value.ToString();
            xmlNode.Attributes.Append(xmlAttribute);
        }

        public static void AppendAttribute(this XmlNode xmlNode, string name, int value)
        {
            XmlAttribute xmlAttribute = xmlNode.OwnerDocument.CreateAttribute(name);
            xmlAttribute.Value = value.ToString();
            xmlNode.Attributes.Append(xmlAttribute);
        }

        /// <summary>
        /// double.ToString uses the current culture, so a machine with ',' as its decimal separator
        /// writes 1.5 as "1,5". GetAttributeDoubleValue parses with the reading machine's culture.
        /// </summary>
        public static void AppendAttribute(this XmlNode xmlNode, string name, double value)
        {
            XmlAttribute xmlAttribute = xmlNode.OwnerDocument.CreateAttribute(name);
            xmlAttribute.Value = value.ToString();
            xmlNode.Attributes.Append(xmlAttribute);
        }

        public static void AppendAttribute(this XmlNode xmlNode, string name, long value)
        {
            XmlAttribute xmlAttribute = xmlNode.OwnerDocument.CreateAttribute(name);
            xmlAttribute.Value = value.ToString();
            xmlNode.Attributes.Append(xmlAttribute);
        }

        public static void AppendAttribute(this XmlNode xmlNode, string name, short value)
        {
            XmlAttribute xmlAttribute = xmlNode.OwnerDocument.CreateAttribute(name);
            xmlAttribute.Value = value.ToString();
            xmlNode.Attributes.Append(xmlAttribute);
        }

        public static void AppendAttribute(this XmlNode xmlNode, string name, ulong value)
        {
            XmlAttribute xmlAttribute = xmlNode.OwnerDocument.CreateAttribute(name);
            xmlAttribute.Value = value.ToString();
            xmlNode.Attributes.Append(xmlAttribute);
        }

        /// <summary>
        /// Writes the Guid in uppercase braces form, unlike GuidExtensions.GetStringValue.
        /// GetAttributeGuidValue accepts either case.
        /// </summary>
        public static void AppendAttribute(this XmlNode xmlNode, string name, Guid value)
        {
            XmlAttribute xmlAttribute = xmlNode.OwnerDocument.CreateAttribute(name);
            xmlAttribute.Value = value.ToString("B").ToUpper();
            xmlNode.Attributes.Append(xmlAttribute);
        }

        /// <summary>
        /// A null value becomes an empty attribute, and anything else is written with its own
        /// ToString.
        /// </summary>
        public static void AppendAttribute(this XmlNode xmlNode, string name, object value)
        {
            XmlAttribute xmlAttribute = xmlNode.OwnerDocument.CreateAttribute(name);
            if (value != null)
            {
                xmlAttribute.Value = value.ToString();
            }
            else
            {
                xmlAttribute.Value = "";
            }
            xmlNode.Attributes.Append(xmlAttribute);
        }

        /// <summary>
        /// Enum.Parse takes a member name, a comma-separated list of names such as "ViewListItems,
        /// AddListItems", or a number, and its name matching is case-sensitive.
        /// </summary>
        public static SPBasePermissions GetAttributeBasePermissionsValue(this XmlNode xmlNode, string name)
        {
            try
            {
                return (SPBasePermissions)Enum.Parse(typeof(SPBasePermissions), xmlNode.Attributes[name].Value);
            }
            catch
            {
                return SPBasePermissions.EmptyMask;
            }
        }

        public static bool GetAttributeBoolValue(this XmlNode xmlNode, string name)
        {
            return GetAttributeBoolValue(xmlNode, name, false);
        }

        /// <summary>
        /// Convert.ToBoolean accepts "true" or "false" in any case, with surrounding spaces. Text
        /// such as "1" or "yes" throws and gives defaultValue, as does a missing attribute.
        /// </summary>
        public static bool GetAttributeBoolValue(this XmlNode xmlNode, string name, bool defaultValue)
        {
            try
            {
                return (Convert.ToBoolean(xmlNode.Attributes[name].Value));
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// DateTime.Parse follows the current culture, so day-first text can read differently on
        /// another machine. Failures give DateTime.MinValue, not the SqlDateTime.MinValue used by
        /// DataRowExtensions.
        /// </summary>
        public static DateTime GetAttributeDateTimeValue(this XmlNode xmlNode, string name)
        {
            try
            {
                return (DateTime.Parse(xmlNode.Attributes[name].Value));
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        public static double GetAttributeDoubleValue(this XmlNode xmlNode, string name)
        {
            try
            {
                return (Convert.ToDouble(xmlNode.Attributes[name].Value));
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// new Guid accepts the braces form written by AppendAttribute as well as the plain
        /// 32-digit and hyphenated forms.
        /// </summary>
        public static Guid GetAttributeGuidValue(this XmlNode xmlNode, string name)
        {
            try
            {
                return new Guid(xmlNode.Attributes[name].Value);
            }
            catch
            {
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Convert.ToInt32 parses the text with the current culture: "12" gives 12, while "12.5",
        /// "abc" or an absent attribute give -1.
        /// </summary>
        public static int GetAttributeIntValue(this XmlNode xmlNode, string name)
        {
            try
            {
                return (Convert.ToInt32(xmlNode.Attributes[name].Value));
            }
            catch
            {
                return -1;
            }
        }

        public static long GetAttributeLongValue(this XmlNode xmlNode, string name)
        {
            try
            {
                return (Convert.ToInt64(xmlNode.Attributes[name].Value));
            }
            catch
            {
                return -1;
            }
        }

        public static short GetAttributeShortValue(this XmlNode xmlNode, string name)
        {
            try
            {
                return (Convert.ToInt16(xmlNode.Attributes[name].Value));
            }
            catch
            {
                return -1;
            }
        }

        public static string GetAttributeStringValue(this XmlNode xmlNode, string name)
        {
            try
            {
                return (xmlNode.Attributes[name].Value);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// ulong cannot hold -1, so failures return 0 here, and negative text such as "-5" also
        /// lands in the catch through OverflowException.
        /// </summary>
        public static ulong GetAttributeULongValue(this XmlNode xmlNode, string name)
        {
            try
            {
                return (Convert.ToUInt64(xmlNode.Attributes[name].Value));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Parses the attribute as a MemberType name or number, and any failure gives
        /// MemberType.Unknown.
        /// </summary>
        public static MemberType GetAttributeMemberTypeValue(this XmlNode xmlNode, string name)
        {
            try
            {
                return (MemberType)Enum.Parse(typeof(MemberType), xmlNode.Attributes[name].Value);
            }
            catch
            {
                return MemberType.Unknown;
            }
        }

        /// <summary>
        /// Parses the attribute as an ObjectType name or number, and any failure gives
        /// ObjectType.Unknown.
        /// </summary>
        public static ObjectType GetAttributeObjectTypeValue(this XmlNode xmlNode, string name)
        {
            try
            {
                return (ObjectType)Enum.Parse(typeof(ObjectType), xmlNode.Attributes[name].Value);
            }
            catch
            {
                return ObjectType.Unknown;
            }
        }

        /// <summary>
        /// Unlike the attribute readers, this checks for a null node before the try block. Its
        /// content rules match those of XmlDocumentExtensions.GetNodeStringValue.
        /// </summary>
        public static string GetTextValue(this XmlNode xmlNode)
        {
            if (xmlNode != null)
            {
                try
                {
                    XmlText xmlText = (XmlText)xmlNode.ChildNodes[0];
                    return xmlText.Value;
                }
                catch
                {
                    return "";
                }
            }
            return "";
        }

        /// <summary>
        /// Renders the node as start tag, attributes, inner XML and end tag, such as &lt;item
        /// id="1"&gt;text&lt;/item&gt;. A null node gives "".
        /// </summary>
        public static string Contents(this XmlNode xmlNode)
        {
            string contents = "";
            try
            {
                if (xmlNode != null)
                {
                    contents = string.Format("<{0}", xmlNode.Name);
                    // Attributes is null for nodes other than elements, such as text nodes. The
                    // loop then throws, and that exception's message becomes the result.
                    foreach (XmlAttribute xmlAttrib in xmlNode.Attributes)
                    {
                        contents += (" " + xmlAttrib.Name + "=\"" + xmlAttrib.Value + "\"");
                    }

                    contents += ">";
                    contents += xmlNode.InnerXml;
                    contents += "</" + xmlNode.Name + ">";
                }
            }
            catch (Exception ex)
            {
                contents = ex.Message;
            }
            return contents;
        }
    }
}
