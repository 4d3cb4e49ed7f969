/*
 * Describes one folder of a tree that is stored through XML serialization. Each folder has its own
 * Guid and points to its parent through ParentGuid, which stays Guid.Empty when the parameterless
 * constructor is used. Names and descriptions are trimmed on assignment. NameUp gives the
 * uppercased name for case-insensitive lookups such as FolderPool.GetFolderByName.
 */
using System;
using System.Xml.Serialization;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.FolderFolder
{
    public class Folder
    {
        private Guid guid = Guid.Empty;
        private Guid parentGuid = Guid.Empty;
        private String name = String.Empty;
        private String description = String.Empty;
        private bool expand;
        private bool childContentVisible;

        #region constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public Folder()
        {
            // XmlSerializer uses this constructor and then replaces the new Guid with the one read
            // from the Guid attribute, when that attribute is present.
            this.guid = Guid.NewGuid();
        }
        public Folder(Guid parentGuid)
        {
            this.guid = Guid.NewGuid();
            this.parentGuid = parentGuid;
        }

        #endregion constructor

        [XmlAttribute("Guid")]
        public Guid Guid
        {
            get { return guid; }
            set { this.guid = value; }
        }

        [XmlAttribute("ParentGuid")]
        public Guid ParentGuid
        {
            get { return parentGuid; }
            set { this.parentGuid = value; }
        }

        [XmlAttribute("Name")]
        public String Name
        {
            get { return this.name; }
            // Trimmed on set, so NameUp and name lookups never see surrounding spaces.
            set { this.name = value.Trim(); }
        }

        /// <summary>
        /// Not serialized; it is computed from the stored name on every read.
        /// </summary>
        [XmlIgnore]
        public String NameUp
        {
            get { return this.name.ToUpper(); }
        }

        [XmlAttribute("Description")]
        public String Description
        {
            get { return this.description; }
            set { this.description = value.Trim(); }
        }

        [XmlAttribute("Expand")]
        public bool Expand
        {
            get { return this.expand; }
            set { this.expand = value; }
        }

        [XmlAttribute("ChildContentVisible")]
        public bool ChildContentVisible
        {
            get { return this.childContentVisible; }
            set { this.childContentVisible = value; }
        }
    }

}
