using System;
using System.Text;

namespace FIBUExport.Transformation.Export
{
    /**
     * <summary>Holds the Info for an Element</summary>
     */
    public class ElementInfo
    {
        /// <summary>
        /// Element position within the export format; also used as the key in Export.Elements.
        /// </summary>
        private int index;
        private bool isMandatory;
        /// <summary>
        /// An empty resource id means the generic name built from the index is shown.
        /// </summary>
        private string nameId = string.Empty;
        private string shortNameId = string.Empty;

        /**
         * <summary>ElementInfo Constructor with only the Index and if it is mandatory</summary>
         *  
         * <param name="index">Index as int</param>
         * <param name="isMandatory">bool if the field is mandatory</param>
         */
        public ElementInfo(int index, bool isMandatory)
        {
            this.index = index;
            this.isMandatory = isMandatory;
        }

        /**
         * <summary>ElementInfo Constructor with the Index, if it is mandatory and the ResourceID</summary>
         *  
         * <param name="index">Index as int</param>
         * <param name="isMandatory">bool if the field is mandatory</param>
         * <param name="nameId">Resource-ID for the Name</param>
         */
        public ElementInfo(int index, bool isMandatory, string nameId)
        {
            this.index = index;
            this.isMandatory = isMandatory;
            this.nameId = nameId;
        }

        /**
         * <summary>ElementInfo Constructor with the Index, if it is mandatory, the ResourceID for Name and Shortname</summary>
         *  
         * <param name="index">Index as int</param>
         * <param name="isMandatory">bool if the field is mandatory</param>
         * <param name="nameId">Resource-ID for the Name</param>
         * <param name="shortNameId">Resource-ID for the Name</param>
         */
        public ElementInfo(int index, bool isMandatory, string nameId, string shortNameId)
        {
            this.index = index;
            this.isMandatory = isMandatory;
            this.nameId = nameId;
            this.shortNameId = shortNameId;
        }

        /// <summary>
        /// Fallback display name, e.g. index 3 gives the S560 resource text followed by " 3".
        /// </summary>
        protected string GenericName
        {
            get
            {
                return string.Format("{0} {1}", FIBUExport.Resources.Resource.GetString("S560"), index);
            }
        }

        protected string GenericShortName
        {
            get
            {
                // Fallback short name, e.g. index 3 gives "E3".
                return string.Format("E{0}", index);
            }
        }

        /**
         * <summary>The value for the Get/Set-Propertie Name</summary>
         */
        public string Name
        {
            get
            {
                // A null nameId throws here; the constructors only default it to empty when not
                // passed.
                if (nameId.Length > 0) return FIBUExport.Resources.Resource.GetString(nameId);
                return GenericName;
            }
        }

        /**
         * <summary>The value for the Get/Set-Propertie Shortname</summary>
         */
        public string ShortName
        {
            get
            {
                if (shortNameId.Length > 0) return FIBUExport.Resources.Resource.GetString(shortNameId);
                return GenericShortName;
            }
        }

        /**
         * <summary>The value for the Get/Set-Propertie IsMandatory</summary>
         */
        public bool IsMandatory
        {
            get
            {
                return isMandatory;
            }
        }

        /**
         * <summary>The value for the Get/Set-Propertie Index</summary>
         */
        public int Index
        {
            get
            {
                return index;
            }
        }
    }

}
