/*
 * Class-level attribute that describes one export: its display name, guid, file-name extension,
 * whether users may select it, its export group and its VAT support type, all fixed in the
 * constructor and exposed read-only. The Export base class reads it by reflection with inheritance
 * off, so each concrete export class needs its own ExportInfo.
 */
using System;
using System.Windows.Forms;

namespace FIBUExport.Transformation.Export
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ExportInfo : Attribute
    {
        string displayName;
        string guid;
        string fileNameExtension;

        bool userSelectable;

        FIBUExport.Configuration.ExportGroup exportGroup;
        FIBUExport.Configuration.VATExportType vatSupport;

        /// <summary>
        /// Parameter order differs from field order: userSelectable comes first, as in the
        /// ExportInfo usage on Export.
        /// </summary>
        public ExportInfo(bool userSelectable, string displayName, string guid, string fileNameExtension, FIBUExport.Configuration.ExportGroup exportGroup, FIBUExport.Configuration.VATExportType vatSupport)
        {
            this.displayName = displayName;
            this.guid = guid;
            this.fileNameExtension = fileNameExtension;
            this.userSelectable = userSelectable;

            this.exportGroup = exportGroup;

            this.vatSupport = vatSupport;
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        public string Guid
        {
            get { return guid; }
        }

        public string FileNameExtension
        {
            get { return fileNameExtension; }
        }

        public bool UserSelectable
        {
            get { return userSelectable; }
        }

        public FIBUExport.Configuration.ExportGroup ExportGroup
        {
            get { return exportGroup; }
        }

        public FIBUExport.Configuration.VATExportType VATSupportType
        {
            get { return vatSupport; }
        }
    }
}
