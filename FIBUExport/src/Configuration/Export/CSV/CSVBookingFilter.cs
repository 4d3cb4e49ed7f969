/*
 * Holds one filter condition of a CSV booking rule: a data field, an operator and a comparison
 * value, the first two identified by GUIDs and all three serialized as XML attributes. ApplyFilter
 * evaluates it against a single cell value by resolving the field and the operator, converting the
 * stored text to the field's data type and handing both values to the operator.
 */
using System;
using System.Xml.Serialization;
using FIBUExport.Configuration.DataType;
using FIBUExport.Configuration.OperatorFolder;
using System.Globalization;

namespace FIBUExport.Configuration.Export.CSV
{
    public class CSVBookingFilter : ICloneable
    {
        #region Members
        Guid fieldGuid = Guid.Empty;
        Guid operatorGuid = Guid.Empty;
        string value = string.Empty;
        #endregion

        #region Constructors
        private CSVBookingFilter() { }

        public CSVBookingFilter(Guid fieldGuid, Guid operatorGuid, string value)
        {
            this.fieldGuid = fieldGuid;
            this.operatorGuid = operatorGuid;
            this.value = value;
        }
        #endregion

        #region Methods
        public bool ApplyFilter(object dataFieldValue, int index, CSVConfig csvConfig)
        {
            // The field is looked up by GUID in the configuration's pool and the operator by the
            // upper-cased GUID string; both are checked for null below.
            DataField dataField = csvConfig.DataFieldPool.GetDataField(fieldGuid);
            Operator myOperator = OperatorHelper.Instance.getOperatorInstance(OperatorGuid.ToString().ToUpper());
            IComparable comparedValue = null;

            if(dataField == null)
            {
                throw new Exception(string.Format("Can't find data field '{0}' in '{1}'.", fieldGuid, dataFieldValue != null ? dataFieldValue.GetType().ToString() : string.Empty));
            }

            if (myOperator == null) 
            {
                throw new Exception(string.Format("Can't find Operator '{0}'.", operatorGuid));
            }

            // Operators that need no value compare the cell against null.
            if (myOperator.ValueRequired)
            {
                if(this.value == "") 
                { 
                    throw new Exception(string.Format("No Filter Value for Operator '{0}'.", myOperator.DisplayName));
                }
                // The stored text is converted with the field's data type, its pattern and the
                // configuration's culture, so a filter value is parsed the same way as the
                // column's cells.
                comparedValue = (IComparable)DataTypeHelper.Instance.GetDataTypeInstance(csvConfig.DataFieldPool.GetDataField(fieldGuid).DataTypeGuid).Convert(this.value,csvConfig.DataFieldPool.GetDataField(this.fieldGuid).Pattern,CultureInfo.GetCultureInfo(csvConfig.CultureInfo));
            }
            // The cell value is cast to IComparable, so a non-null cell of a type without that
            // interface throws here.
            return myOperator.CompareCSV((IComparable)dataFieldValue, (IComparable)comparedValue);
        }

        public object Clone()
        {
            // Produces a new filter with the same field, operator and value, so copied rules get
            // filter objects of their own.
            object tmp = value.Clone();
            return new CSVBookingFilter(fieldGuid, operatorGuid, (String)tmp);
        }
        #endregion

        #region Properties
        [XmlAttribute("FieldGuid")]
        public Guid FieldGuid
        {
            get { return fieldGuid; }
            set { fieldGuid = value; }
        }

        [XmlAttribute("OperatorGuid")]
        public Guid OperatorGuid
        {
            get { return operatorGuid; }
            set { operatorGuid = value; }
        }

        [XmlAttribute("Value")]
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
        #endregion
    }
}
