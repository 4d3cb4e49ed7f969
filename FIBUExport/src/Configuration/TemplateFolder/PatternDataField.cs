/*
 * Describes one data field of a pattern template: an alias, a placeholder, the Guid of a data
 * type, a pattern, a property name and a regex value, all serialized as XML elements. RegExValue
 * can carry a regex and its replacement in one string, split at a '#' placed before the first
 * unescaped '$'; RegexPattern and RegexReplacement cut it apart through RegexReplacementIndex. The
 * data type and property info objects are not stored but looked up on each read, and Parent points
 * back to the owning PatternTemplate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using FIBUExport.Configuration.DataType;
using FIBUExport.Common;
using System.Text;
using FIBUExport.Resources;
using System.Text.RegularExpressions;
using FIBUExport.Transformation.Import;


namespace FIBUExport.Configuration.TemplateFolder
{
    [Serializable()]
    public class PatternDataField : IComparable, IHTMLOverview
    {
        private Guid id;
        private String @alias = string.Empty;
        private String placeHolder = string.Empty;
        private Guid dataTypeGuid;
        private String pattern = string.Empty;
        private String propertyName;
        /// <summary>
        /// Left null by every constructor; RegexReplacementIndex calls Contains on it, so it must
        /// be set before RegexPattern or RegexReplacement is read.
        /// </summary>
        private String regExVal;
        private String culture;

        /// <summary>
        /// Needed by XmlSerializer as well as for new fields; an Id read from XML replaces the
        /// generated Guid.
        /// </summary>
        public PatternDataField()
        {
            id = Guid.NewGuid();
        }

        public PatternDataField(Guid guid, PatternTemplate parent)
        {
            id = guid;
            this.Parent = parent;
        }

        /// <summary>
        /// Leaves Parent null, so FullNameAlias cannot be read until a PatternTemplate assigns it.
        /// </summary>
        public PatternDataField(DataTypeStrategy dataType, Guid guid)
        {
            id = guid;
            dataTypeGuid = dataType.Guid;
        }

        [XmlElement("Id")]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlElement("Alias")]
        public String Alias
        {
            get { return @alias; }
            set { @alias = value; }
        }

        [XmlElement("PlaceHolder")]
        public String PlaceHolder
        {
            get { return placeHolder; }
            set { placeHolder = value; }
        }

        [XmlElement("DataTypeGuid")]
        public Guid DataTypeGuid
        {
            get { return dataTypeGuid; }
            set { dataTypeGuid = value; }
        }

        [XmlElement("Pattern")]
        public String Pattern
        {
            get { return pattern; }
            set { pattern = value; }
        }

        [XmlElement("Property")]
        public String Property
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        [XmlElement("RegExValue")]
        public String RegExValue
        {
            get { return regExVal; }
            set { regExVal = value; }
        }

        [XmlElement("Culture")]
        public String Culture
        {
            get
            {
                return culture;
            }
            set
            {
                culture = value;
            }
        }

        protected int RegexReplacementIndex
        {
            get
            {
                if (RegExValue.Contains("$") && RegExValue.Contains("#"))
                {
                    // The pattern matches one non-backslash character followed by '$', so the
                    // match index points at the character before the first unescaped '$'; a '$' at
                    // position 0 is never found.
                    MatchCollection dollars = System.Text.RegularExpressions.Regex.Matches(RegExValue, "[^\\\\]\\$");
                    if (dollars.Count > 0)
                    {
                        int dol = dollars[0].Index;
                        // Scans '#' from right to left and returns the first at or before that
                        // index, i.e. the last '#' in front of the '$'. For "(\d+)-(\d+)#$2.$1"
                        // the '$' match starts at the '#' at index 11, so 11 is returned.
                        dollars = System.Text.RegularExpressions.Regex.Matches(RegExValue, "#", System.Text.RegularExpressions.RegexOptions.RightToLeft);
                        foreach (Match d in dollars)
                        {
                            if (d.Success)
                            {
                                if (d.Index <= dol)
                                {
                                    return d.Index;
                                }
                            }
                        }
                    }
                }
                // -1 when there is no '$' or '#', or when no '#' precedes the first unescaped '$'.
                return -1;
            }
        }
        public String RegexReplacement
        {
            get
            {
                int index = RegexReplacementIndex;
                // Index 0 also counts as no split, so a value starting with '#' has no
                // replacement; in the example above this returns "$2.$1".
                if (index > 0)
                    return RegExValue.Substring(index + 1);
                else
                    return null;
            }
        }

        public String RegexPattern
        {
            get
            {
                int index = RegexReplacementIndex;
                // Without a split the whole value is the pattern; in the example it returns
                // "(\d+)-(\d+)".
                if (index > 0)
                    return RegExValue.Remove(index);
                else
                    return RegExValue;
            }
        }



        [XmlIgnore()]
        public DataTypeStrategy DataTypeStrategy
        {
            get
            {
                // Looked up from the stored Guid on every read, so changing DataTypeGuid changes
                // the strategy at once.
                return DataTypeHelper.Instance.GetDataTypeInstance(this.dataTypeGuid);
            }
        }

        [XmlIgnore()]
        public DisplayPropertyInfo PropertyInfo
        {
            get
            {
                return SwiftUmsatz.DisplayPropertyInfo(propertyName);
            }
        }

        /// <summary>
        /// Not serialized; set by the two-argument constructor or by the
        /// PatternTemplate.DataFieldPool setter, which is how fields read from XML get it back.
        /// </summary>
        [XmlIgnore()]
        public PatternTemplate Parent { get; set; }

        [XmlIgnore()]
        public String FullNameAlias
        {
            get
            {
                // Needs Parent: template "Bank" with alias "IBAN" gives "Bank - IBAN".
                return String.Format("{0} - {1}", Parent.Name, this.Alias);
            }
        }

        public string GetHTMLOverview()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("<div class=header>{0}</div>", Resource.GetString("S880")));
            stringBuilder.AppendLine(@"<table>");
            stringBuilder.AppendLine(String.Format("<tr><td class=left>" + Resource.GetString("S549") + "</td><td>{0}</td></tr>", alias));
            stringBuilder.AppendLine(String.Format("<tr><td class=left>" + Resource.GetString("S551") + "</td><td>{0}</td></tr>", DataTypeStrategy.Name));
            stringBuilder.AppendLine(String.Format("<tr><td class=left>" + Resource.GetString("S552") + "</td><td>{0}</td></tr>", pattern));
            stringBuilder.AppendLine(String.Format("<tr><td class=left>" + Resource.GetString("S174") + "</td><td>{0}</td></tr>", PropertyInfo.DisplayName));
            // Each '<' becomes &#x3C; so the browser shows it as text instead of starting a tag; a
            // null regex shows as empty.
            stringBuilder.AppendLine(String.Format("<tr><td class=left>" + Resource.GetString("S870") + "</td><td>{0}</td></tr>", (regExVal ?? string.Empty).Replace("<", "&#x3C;")));
            stringBuilder.AppendLine(@"</table>");
            return stringBuilder.ToString();
        }

        int IComparable.CompareTo(object obj)
        {
            // Orders by Guid, so sorted fields follow their Ids, not aliases or placeholders.
            return this.id.CompareTo(((PatternDataField) obj).id);
        }
    }
}
