using System;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.Export.CSV
{
    /// <summary>
    /// How one kind of CSV file is read: encoding, separators, the first row with data, the
    /// culture numbers and dates are written in, and the imported columns.
    /// </summary>
    public class CSVConfig
    {
        private Guid guid;
        private string importName = string.Empty;
        private int encodingCodePage = 1252;
        private char fieldSeperator = ';';
        private char stringChar = '"';
        private int startRow = 1;
        private string cultureInfo = "de-CH";
        private Guid currencyField = Guid.Empty;
        private DataFieldPool dataFieldPool;

        public CSVConfig()
        {
            guid = Guid.NewGuid();
            dataFieldPool = new DataFieldPool();
        }

        [XmlAttribute("Guid")]
        public Guid Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        [XmlAttribute("ImportName")]
        public string ImportName
        {
            get { return importName; }
            set { importName = value; }
        }

        [XmlAttribute("EncodingCodePage")]
        public int EncodingCodePage
        {
            get { return encodingCodePage; }
            set { encodingCodePage = value; }
        }

        [XmlIgnore]
        public char FieldSeperator
        {
            get { return fieldSeperator; }
            set { fieldSeperator = value; }
        }

        [XmlAttribute("FieldSeperator")]
        public string FieldSeperatorText
        {
            get { return fieldSeperator.ToString(); }
            set { fieldSeperator = value == "\\t" ? '\t' : value[0]; }
        }

        [XmlIgnore]
        public char StringChar
        {
            get { return stringChar; }
            set { stringChar = value; }
        }

        [XmlAttribute("StringChar")]
        public string StringCharText
        {
            get { return stringChar.ToString(); }
            set { stringChar = value[0]; }
        }

        /// <summary>
        /// First row (counted from 1) that holds data; rows above it are headers.
        /// </summary>
        [XmlAttribute("StartRow")]
        public int StartRow
        {
            get { return startRow; }
            set { startRow = value; }
        }

        [XmlAttribute("CultureInfo")]
        public string CultureInfo
        {
            get { return cultureInfo; }
            set { cultureInfo = value; }
        }

        /// <summary>
        /// The field holding each row's currency code; empty when the rule gives the currency.
        /// </summary>
        [XmlAttribute("CurrencyField")]
        public Guid CurrencyField
        {
            get { return currencyField; }
            set { currencyField = value; }
        }

        [XmlElement("DataFieldPool")]
        public DataFieldPool DataFieldPool
        {
            get { return dataFieldPool; }
            set { dataFieldPool = value; }
        }

        public DataField GetDataField(Guid fieldGuid)
        {
            return dataFieldPool.GetDataField(fieldGuid);
        }

        /// <summary>
        /// Position of the currency column in a parsed row, -1 when there is none.
        /// </summary>
        public int GetCurrencyRowIndex()
        {
            return currencyField == Guid.Empty ? -1 : dataFieldPool.GetArrayIndex(currencyField);
        }

        public override string ToString()
        {
            return importName;
        }
    }
}
