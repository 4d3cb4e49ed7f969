/*
 * Groups a named set of PatternDataField entries, held in a PatternDataFieldPool, under a Guid, a
 * name and a description. The lookup methods search the pool's DataFields by field Id or data type
 * Guid, and assigning DataFieldPool links each contained field back to this template through
 * Parent. Templates sort by Name, and GetHTMLOverview renders the template data followed by a
 * table of its fields.
 */
using FIBUExport.Common;
using FIBUExport.Configuration.DataType;
using FIBUExport.Resources;
using FIBUExport.Transformation.Import;
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.TemplateFolder
{
    [Serializable]
    public class PatternTemplate : IComparable, IHTMLOverview
    {
        /// <summary>
        /// Each new template gets its own Guid; the Id attribute from XML replaces it on load.
        /// </summary>
        Guid id = Guid.NewGuid();
        private string name = string.Empty;
        private string description = string.Empty;
        private PatternDataFieldPool dataFieldPool;

        public PatternTemplate()
        {
            // Starts with an empty pool so the lookups work before any pool is assigned; this
            // assignment bypasses the DataFieldPool setter.
            dataFieldPool = new PatternDataFieldPool();
        }

        /// <summary>
        /// Returns the first field with that Id, or null.
        /// </summary>
        public PatternDataField GetDataField(Guid dataFieldId)
        {
            return (from dataField in dataFieldPool.DataFields
                    where dataField.Id == dataFieldId
                    select dataField).FirstOrDefault();
        }

        /// <summary>
        /// Returns every field bound to the given data type, in pool order, or an empty array.
        /// </summary>
        public PatternDataField[] GetFieldRules(DataTypeStrategy datatype)
        {
            return (from dataField in dataFieldPool.DataFields
                    where dataField.DataTypeGuid.Equals(datatype.Guid)
                    select dataField).ToArray();
        }

        public bool ContainsDataField(Guid fieldRuleId)
        {
            // Compares the string forms of the Guids, which gives the same result as comparing the
            // Guids themselves.
            return (from dataField in dataFieldPool.DataFields
                    where dataField.Id.ToString() == fieldRuleId.ToString()
                    select dataField).Any();
        }

        [XmlAttribute("Id")]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlElement("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement("Description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [XmlElement("DataFieldPool")]
        public PatternDataFieldPool DataFieldPool
        {
            get { return dataFieldPool; }
            set
            {
                // Assigning a pool sets Parent on every field it holds at that moment, which is
                // how fields read from XML find their template; fields added to the pool
                // afterwards get no Parent from here, and the value must not be null or the loop
                // throws.
                dataFieldPool = value;
                foreach (PatternDataField dataField in dataFieldPool.DataFields)
                {
                    dataField.Parent = this;
                }
            }
        }
        public string GetHTMLOverview()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("<div class=header>{0}</div>", Resource.GetString("S876")));
            stringBuilder.AppendLine(@"<table>");
            stringBuilder.AppendLine(String.Format("<tr><td class=left>" + Resource.GetString("S130") + "</td><td>{0}</td></tr>", Name));
            stringBuilder.AppendLine(String.Format("<tr><td class=left>" +  Resource.GetString("S190") + "</td><td>{0}</td></tr>", Description));
            stringBuilder.AppendLine(@"</table>");
            stringBuilder.AppendLine("<div class=header>" + Resource.GetString("S881") + "</div>");
            stringBuilder.AppendLine(@"<table>");
            stringBuilder.AppendLine(@"<tr>");
            stringBuilder.AppendLine(@"<th>" + Resource.GetString("S549") + @"</th><th>" + Resource.GetString("S985") + @"</th><th>" + Resource.GetString("S551") + @"</th><th>" + Resource.GetString("S552") + @"</th><th>" +  Resource.GetString("S174") + @"</th><th>" + Resource.GetString("S870") + "</th>");
            stringBuilder.AppendLine(@"</tr>");

            // Each row fills the columns in header order: alias, placeholder, data type name,
            // pattern, property display name and regex.
            foreach (PatternDataField i in DataFieldPool.DataFields)
            {
                stringBuilder.AppendLine(@"<tr>");
                stringBuilder.AppendLine(@"<td class=row1>" + i.Alias + @"</td>");
                stringBuilder.AppendLine(@"<td>" + i.PlaceHolder + @"</td>");
                stringBuilder.AppendLine(@"<td>" + i.DataTypeStrategy.Name + @"</td>");
                stringBuilder.AppendLine(@"<td>" + i.Pattern + @"</td>");
                stringBuilder.AppendLine(@"<td>" + i.PropertyInfo.DisplayName + @"</td>");
                // '<' in the regex is written as &#x3C; so it shows as text; null shows as empty.
                stringBuilder.AppendLine(@"<td>" + (i.RegExValue ?? string.Empty).Replace("<", "&#x3C;") + @"</td>");
                stringBuilder.AppendLine(@"</tr>");
            }

            stringBuilder.AppendLine(@"</table>");
            return stringBuilder.ToString();
        }

        public virtual int CompareTo(object obj)
        {
            // Culture-sensitive comparison of Name, which TemplatePool relies on through
            // List.Sort; obj must be a non-null PatternTemplate and Name must not be null.
            return this.Name.CompareTo(((PatternTemplate)obj).Name);
        }
    }
}
