using System;
using System.Text;
using System.Xml.Serialization;
using System.Drawing;
using FIBUExport.Resources;
using FIBUExport.Common;

namespace FIBUExport.Configuration.ItemLabelFolder
{
    /// <summary>
    /// Representation of a item label to be shown if the item is processed.<br />
    /// </summary>
    public class ItemLabel : IComparable, IHTMLOverview
    {
        private Guid guid = Guid.Empty;
        private String name = String.Empty;
        private String description = String.Empty;
        private Color itemLabelColor = Color.White;
        private bool invertFontColor;

        #region constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public ItemLabel()
        {
            // Each new label gets a fresh Guid. XmlSerializer then overwrites it through the Guid
            // setter, so loaded labels keep their stored identity.
            this.guid = Guid.NewGuid();
        }
        #endregion constructor

        #region serializable properties

        /// <summary>
        /// Unique identifier of item label
        /// </summary>
        [XmlAttribute("Guid")]
        public Guid Guid
        {
            get { return guid; }
            set { this.guid = value; }
        }

        /// <summary>
        /// Name of item label
        /// </summary>
        [XmlAttribute("Name")]
        public String Name
        {
            get { return this.name; }
            // Trimmed on every set, deserialization included. A null value throws.
            set { this.name = value.Trim(); }
        }

        /// <summary>
        /// Uppercase name of item label
        /// </summary>
        [XmlIgnore]
        public String NameUp
        {
            // Upper-cased form used by ItemLabelPool for case-insensitive name lookup and
            // uniqueness checks.
            get { return this.name.ToUpper(); }
        }

        /// <summary>
        /// Description of item label
        /// </summary>
        [XmlAttribute("Description")]
        public String Description
        {
            get { return this.description; }
            set { this.description = value.Trim(); }
        }

        /// <summary>
        /// Gets and sets item label color of argb value
        /// </summary>
        [XmlAttribute("Color")]
        public int ItemLabelColorARGB
        {
            // The colour is persisted as one ARGB integer because XmlSerializer cannot write a
            // Color. Color.FromArgb keeps the channels but not a named colour.
            get { return ItemLabelColor.ToArgb(); }
            set { this.itemLabelColor = Color.FromArgb(value); }
        }

        #endregion serializable properties

        #region non serializable properties

        /// <summary>
        /// Gets and sets item label color
        /// </summary>
        [XmlIgnore]
        public Color ItemLabelColor
        {
            get { return this.itemLabelColor; }
            set { this.itemLabelColor = value; }
        }
        #endregion non serializable properties

        /// <summary>
        /// Gets and sets status of font color in item label list
        /// </summary>
        [XmlAttribute("InvertFontColor")]
        public bool InvertFontColor
        {
            get { return this.invertFontColor; }
            set { this.invertFontColor = value; }
        }

        #region IHTMLOverview Members

        public string GetHTMLOverview()
        {
            StringBuilder html = new StringBuilder();

            html.AppendLine(String.Format("<div class=header>{0}</div>",
                                          Resource.GetString("S835")));

            html.AppendLine("<table>"); // start table
            html.AppendLine(String.Format("<tr><td class=left>" + Resource.GetString("S130") + "</td><td>{0}</td></tr>",
                                           Name));
            html.AppendLine(String.Format("<tr><td class=left>" + Resource.GetString("S190") + "</td><td>{0}</td></tr>",
                                           Description));

            // Only the RGB channels are rendered, so alpha is dropped.
            html.AppendLine(
                String.Format("<tr><td class=left>" + Resource.GetString("S803") + "</td><td style='background-color:rgb({0}, {1}, {2})'>&nbsp;&nbsp;</td></tr>",
                ItemLabelColor.R, ItemLabelColor.G, ItemLabelColor.B));
            html.AppendLine("</table>"); // end table

            return html.ToString();
        }

        #endregion

        #region IComparable Members

        public virtual int CompareTo(object obj)
        {
            // Orders by name, case-sensitive under the current culture. obj must be an ItemLabel,
            // or the cast throws InvalidCastException.
            return this.name.CompareTo(((ItemLabel)obj).name);
        }

        #endregion
    }
}
