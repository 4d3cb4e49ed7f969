/*
 * Holds one filter condition (property name, value, operator) that XmlSerializer reads from and
 * writes to attributes. ApplyFilter fetches the named property from a booking object via
 * Common.Util.GetPropertyValue. It then passes that value and the stored string to the operator
 * that OperatorHelper returns for the operator key.
 */
using FIBUExport.Configuration.OperatorFolder;
using System;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.Export.Swift
{
    public class SwiftBookingFilter : ICloneable
    {
        // Settings
        private string propertyName;
        private string val;
        private string op;

        public SwiftBookingFilter()
        {
        }

        public SwiftBookingFilter(string propertyName, string val, string op)
        {
            this.propertyName = propertyName;
            this.val = val;
            this.op = op;
        }

        #region XML Settings

        [XmlAttribute("PropertyName")]
        public string PropertyName
        {
            get { return this.propertyName; }
            // A configured "Valuta" is redirected to "FormattedValuta" when set through this
            // property, which includes XML loading. The three-argument constructor stores the name
            // as given.
            set { this.propertyName = value == "Valuta" ? "FormattedValuta" : value; }
        }

        [XmlAttribute("Value")]
        public string Value
        {
            get { return this.val; }
            set { this.val = value; }
        }

        [XmlAttribute("Operator")]
        public string Operator
        {
            get { return this.op; }
            set { this.op = value; }
        }

        #endregion XML Settings

        #region Function for filtering

        public bool ApplyFilter(object obj)
        {
            object val = Common.Util.GetPropertyValue(obj, this.propertyName, true);
            // The property value must implement IComparable, otherwise the cast throws
            // InvalidCastException. A null value passes the cast as null.
            return OperatorHelper.Instance.getOperatorInstance(this.op).Compare((IComparable)val, this.val);
        }

        #endregion Function for filtering

        #region ICloneable

        public object Clone()
        {
            // String.Clone returns the same instance; a null Value is copied as null.
            var valueCopy = this.val == null ? null : ((ICloneable)(this.val)).Clone();
            return new SwiftBookingFilter(this.propertyName, (string)valueCopy, this.Operator);
        }

        #endregion ICloneable
    }
}
