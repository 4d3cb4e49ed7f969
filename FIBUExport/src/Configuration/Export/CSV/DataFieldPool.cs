using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.Export.CSV
{
    /// <summary>
    /// The imported columns of a CSV configuration, kept sorted by column number. A parsed row
    /// holds one value per field in that order, so a field's array index is its position here.
    /// </summary>
    public class DataFieldPool
    {
        private List<DataField> dataFields;

        public DataFieldPool()
        {
            this.dataFields = new List<DataField>();
        }

        [XmlElement("DataField", Type = typeof(DataField))]
        public List<DataField> DataFields
        {
            get { return dataFields; }
            set
            {
                this.dataFields = value;
                this.dataFields.Sort();
            }
        }

        /// <summary>
        /// Column numbers in row order (ascending).
        /// </summary>
        public List<int> GetAllColumnIds()
        {
            List<int> columnIds = new List<int>();
            foreach (DataField dataField in this.dataFields)
            {
                columnIds.Add(dataField.Id);
            }
            columnIds.Sort();
            return columnIds;
        }

        /// <summary>
        /// Returns null when no field has this Guid.
        /// </summary>
        public DataField GetDataField(Guid guid)
        {
            return this.dataFields.Find(x => x.Guid == guid);
        }

        /// <summary>
        /// The Guid as text, as rules store it; null for an empty or unknown text.
        /// </summary>
        public DataField GetDataField(string guid)
        {
            Guid parsed;
            return Guid.TryParse(guid, out parsed) ? GetDataField(parsed) : null;
        }

        public DataField GetDataFieldByColumnNo(int column)
        {
            return this.dataFields.Find(x => x.Id == column);
        }

        public DataField GetDataFieldByArrayIndex(int index)
        {
            return this.dataFields[index];
        }

        /// <summary>
        /// Position of the field in a parsed row; -1 for an unknown field.
        /// </summary>
        public int GetArrayIndex(Guid guid)
        {
            return this.dataFields.FindIndex(x => x.Guid == guid);
        }
    }
}
