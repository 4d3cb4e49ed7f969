/*
 * Holds the flat list of folders serialized under FolderPool and finds them by Guid or by name.
 * Parent-child links live only in each Folder's ParentGuid.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.FolderFolder
{
    /// <summary>
    /// Pool of folders.
    /// </summary>
    [XmlRoot("FolderPool")]
    public class FolderPool
    {
        private List<Folder> folders;

        #region constructor

        /// <summary>
        /// default constructor
        /// </summary>
        public FolderPool()
        {
            folders = new List<Folder>();
        }

        #endregion constructor

        public Folder GetFolderByGuid(Guid guid)
        {
            foreach (Folder folder in this.folders)
            {
                // Linear scan where the first match wins; null means no folder has this Guid.
                if (folder.Guid.Equals(guid))
                {
                    return folder;
                }
            }
            return null;
        }
        public Folder GetFolderByName(String name)
        {
            foreach (Folder folder in this.folders)
            {
                // The argument is uppercased and trimmed to line up with NameUp, so "  Archive"
                // finds a folder named "archive". Returns null when nothing matches.
                if (folder.NameUp.Equals(name.ToUpper().Trim()))
                {
                    return folder;
                }
            }
            return null;
        }

        public void Remove(Folder folder)
        {
            this.folders.Remove(folder);
        }

        public void Remove(Guid guid)
        {
            // An unknown guid yields null, for which List.Remove finds nothing, so the list stays
            // unchanged.
            this.Remove(this.GetFolderByGuid(guid));
        }

        /// <summary>
        /// Folders
        /// </summary>
        [XmlElement("Folders", Type = typeof(Folder))]
        public List<Folder> Folders
        {
            get { return folders; }
            set { this.folders = value; }
        }

    }

}
