using System;
using System.Xml.Serialization;
using FIBUExport.Configuration.DataType;

namespace FIBUExport.Configuration.Export.CSV
{
    /// <summary>
    /// One imported column of a CSV file: its column number (Id, counted from 1), a display
    /// alias, and the data type and pattern its text is converted with. Fields sort by column.
    /// </summary>
    public class DataField : IComparable
    {
        private Guid guid;
        private int id;
        private string alias = string.Empty;
        private Guid dataTypeGuid;
        private string pattern = string.Empty;

        public DataField()
        {
            guid = Guid.NewGuid();
        }

        [XmlAttribute("Guid")]
        public Guid Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        [XmlAttribute("Column")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute("Alias")]
        public string Alias
        {
            get { return alias; }
            set { alias = value; }
        }

        [XmlAttribute("DataTypeGuid")]
        public Guid DataTypeGuid
        {
            get { return dataTypeGuid; }
            set { dataTypeGuid = value; }
        }

        [XmlAttribute("Pattern")]
        public string Pattern
        {
            get { return pattern; }
            set { pattern = value; }
        }

        [XmlIgnore]
        public DataTypeStrategy DataTypeStrategy
        {
            get { return DataTypeHelper.Instance.GetDataTypeInstance(this.dataTypeGuid); }
        }

        public int CompareTo(object obj)
        {
            return this.id.CompareTo(((DataField)obj).id);
        }
    }
}
