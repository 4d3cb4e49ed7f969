namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Contains logo parameters to be printed on the receipt.
    /// </summary>
    public class InfoItem
    {
        /// <summary>
        /// Skippable. If true, the information item may be skipped by the user.
        /// </summary>
        public bool? InfoItemBypasFlag { get; set; }

        /// <summary>
        /// length a field should have, is implemented based on the textcode as defined in the specifications (e.g. printlist,header,callforhelp,dialogmodstring).
        /// </summary>
        public string InfoItemFormat { get; set; }

        /// <summary>
        /// Length of InfoItemValue.
        /// </summary>
        public short InfoItemLength { get; set; }

        /// <summary>
        /// Minimum length of InfoItemValue. Must be less then field length.
        /// </summary>
        public short? InfoItemMinLength { get; set; }

        /// <summary>
        /// Textcode from EP2. If a textcode is given, then InfoItemValue shall be the ASCII-representation of a textcode.
        /// </summary>
        public short? InfoItemTextcode { get; set; }

        /// <summary>
        /// Containing either text to be displayed or alternative ASCII representation of textcodes.
        /// </summary>
        public string InfoItemValue { get; set; }
    }
}
