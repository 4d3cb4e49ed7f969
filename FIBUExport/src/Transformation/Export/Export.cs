using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using FIBUExport.Transformation.Import;
using FIBUExport.Common;

namespace FIBUExport.Transformation.Export
{
    /**
     * <summary>Base class for all Exports</summary>
     */
    [ExportInfo(false, "NOT_IMPL", "NOT_IMPL", "NOT_IMPL", FIBUExport.Configuration.ExportGroup.All, FIBUExport.Configuration.VATExportType.None)]
    [ExportSpeciality]
    public abstract class Export : IComparable
    {
        protected FIBUExport.Transformation.Import.ImportStrategy strategy;

        /**
         * <summary>Executes an Export</summary>
         *  
         * <param name="filename">Name of the file where the export will be written to</param>
         */
        public abstract void run(string filename, bool saveFile, List<MessageObject> resultMessages);

        /// <summary>
        /// Keyed by element index; two attributes naming the same index make the constructor throw
        /// ArgumentException.
        /// </summary>
        protected Dictionary<int, ElementInfo> elements = new Dictionary<int, ElementInfo>();

        /**
         * <summary>Predefined Constructor, also reads the ElementsAttributes and puts them into the Elements</summary>
         */
        public Export()
        {
            // Mandatory attributes are read first, then optional, then free, each with
            // inheritance.
            List<object> allAtts = new List<object>();

            allAtts.AddRange(GetType().GetCustomAttributes(typeof(MandatoryElements), true));
            allAtts.AddRange(GetType().GetCustomAttributes(typeof(OptionalElements), true));
            allAtts.AddRange(GetType().GetCustomAttributes(typeof(FreeElements), true));

            foreach (object o in allAtts)
            {
                foreach (ElementInfo i in ((ElementsAttribute)o).Elements)
                {
                    elements.Add(i.Index, i);
                }
            }
        }

        /**
         * <summary>The value for the Get-Propertie ExportInfo attribute</summary>
         */ 
        protected ExportInfo ExportInfo
        {
            get
            {
                // Inherit is false, so a subclass without its own ExportInfo throws
                // IndexOutOfRangeException here, and ToString, sorting and file names with it.
                return (ExportInfo)GetType().GetCustomAttributes(typeof(ExportInfo), false)[0];
            }
        }

        /**
         * <summary>The value for the Get-Propertie ExportSpecialities attribute</summary>
         */ 
        protected ExportSpeciality ExportSpecialities
        {
            get
            {
                return (ExportSpeciality)GetType().GetCustomAttributes(typeof(ExportSpeciality), false)[0];
            }
        }

        /**
         * <summary>The value for the Get/Set-Propertie ImportStrategy</summary>
         */ 
        public FIBUExport.Transformation.Import.ImportStrategy ImportStrategy
        {
            get { return strategy; }
            set { strategy = value; }
        }

        /**
         * <summary>Prints the ExportInfo DisplayName</summary>
         *  
         * <returns>Export.ExportInfo.Displayname as String</returns>
         */ 
        public override string ToString()
        {
            return ExportInfo.DisplayName;
        }

        /**
         * <summary>The value for the Get/Set-Propertie Guid</summary>
         */ 
        public string Guid
        {
            get
            {
                return ExportInfo.Guid;
            }
        }

        /**
         * <summary>The value for the Get/Set-Propertie FileNameExtension</summary>
         */ 
        public string FileNameExtension
        {
            get
            {
                return ExportInfo.FileNameExtension;
            }
        }

        /**
         * <summary>The value for the Get/Set-Propertie ExportGroup</summary>
         */
        public FIBUExport.Configuration.ExportGroup Group
        {
            get
            {
                return ExportInfo.ExportGroup;
            }
        }

        /**
         * <summary>The value for the Get/Set-Propertie UserSelectable</summary>
         */
        public bool UserSelectable
        {
            get
            {
                return ExportInfo.UserSelectable;
            }
        }

        /**
         * <summary>The value for the Get/Set-Propertie VATSupportType</summary>
         */
        public FIBUExport.Configuration.VATExportType VATSupportType
        {
            get
            {
                return ExportInfo.VATSupportType;
            }
        }

        /**
         * <summary>The value for the Get/Set-Propertie FCRateRequired</summary>
         */ 
        public bool IsFCRateRequired
        {
            get { return ExportSpecialities.IsFCurrRateRequired; }
        }

        public bool IsVatAccountRequired
        {
            get { return ExportSpecialities.IsVatAccountRequired; }
        }

        /**
         * <summary>The value for the Get/Set-Propertie SingelCurrRequired</summary>
         */ 
        public bool IsSingelCurrRequired
        {
            get { return ExportSpecialities.IsSingelCurrRequired; }
        }

        /**
         * <summary>The value for the Get/Set-Propertie ErpLoaderRequired</summary>
         */ 
        public bool IsErpLoaderRequired
        {
            get { return ExportSpecialities.IsErpLoaderRequired; }
        }

        /**
         * <summary>The value for the Get/Set-Propertie ClientIdSupport</summary>
         */ 
        public bool IsClientIdSupport
        {
            get { return ExportSpecialities.IsClientIdSupport; }
        }

        /**
         * <summary>The value for the Get/Set-Propertie Dictionary Elements</summary>
         */ 
        public Dictionary< int, ElementInfo> Elements
        {
            get { return elements; }
        }

        /**
         * <summary>Retrievs an ElementInfo element for a specific element-index</summary>
         *  
         * <param name="index">int as index</param>
         */ 
        public ElementInfo GetElementInfo(int index)
        {
            if (elements.ContainsKey(index))
            {
                return elements[index];
            }
            // Null means the format does not use this element.
            return null;
        }


        public ElementInfo GetElementInfo(Element e)
        {
            // Relies on Element values equalling the element indexes used in the attributes.
            return GetElementInfo((int)e);
        }

        public virtual string FileNameWithoutExtension
        {
            get
            {
                // Second-resolution timestamp, e.g. "PREFIX20240131235959"; two exports within the
                // same second get the same name.
                return ImportStrategy.FileNamePrefix + System.DateTime.Now.ToString("yyyyMMddHHmmss");
            }
        }

        /**
         * <summary>Retrievs an FileName</summary>
         */ 
        public virtual string FileName
        {
            get
            {
                return FileNameWithoutExtension + FileNameExtension;
            }
        }

        /// <summary>
        /// Accepts every name; subclasses override to reject one and explain why in message.
        /// </summary>
        public virtual bool validateFilename(string filename, out string message)
        {
            message = string.Empty;
            return true;
        }


        public virtual int CompareTo(object obj)
        {
            // Sorts by display name; obj must be an Export or the cast throws.
            return ToString().CompareTo(((Export)obj).ToString());
        }
    }
}
