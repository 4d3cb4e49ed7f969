namespace FIBUExport.Configuration.Export.CSV
{
    /// <summary>
    /// Counter side of a CSV booking rule; its account may come from a CSV column
    /// (Element1FieldId).
    /// </summary>
    public class CSVDetailRule : DetailRule
    {
        public CSVDetailRule()
        {
        }

        public CSVDetailRule(string defaultBookingText) : base(defaultBookingText)
        {
        }

        public override object Clone()
        {
            CSVDetailRule clonedObject = new CSVDetailRule(this.BookingText);
            clonedObject.currency = this.currency;
            clonedObject.Element1 = this.Element1;
            clonedObject.Element2 = this.Element2;
            clonedObject.Element3 = this.Element3;
            clonedObject.Element4 = this.Element4;
            clonedObject.Element5 = this.Element5;
            clonedObject.VATCode = this.VATCode;
            clonedObject.VATExclusive = this.VATExclusive;
            clonedObject.Element1FieldId = this.Element1FieldId;
            clonedObject.VATCodeFieldId = this.VATCodeFieldId;
            return clonedObject;
        }
    }
}
