/*
 * Holds one flag per record type, which AdunoEVG checks before appending a row for a line of that
 * type; by default only types 04, 07 and 08 produce rows.
 */
namespace FIBUExport.Transformation.Import
{
    public class TransformationExtension
    {
        public TransformationExtension() 
        {
            this.EVR01 = false;
            this.EVR02 = false;
            this.EVR03 = false;
            this.EVR04 = true;
            this.EVR06 = false;
            this.EVR07 = true;
            this.EVR30 = false;
            this.EVR31 = false;
            this.EVR08 = true;
            this.EVR99 = false;
        }
        
        /// <summary>
        /// Turning this on gives 01 lines rows whose own block is empty, because EVR01Record prints
        /// no specific fields.
        /// </summary>
        public bool EVR01 { get; set; }
        public bool EVR02 { get; set; }
        public bool EVR03 { get; set; }
        public bool EVR04 { get; set; }
        public bool EVR06 { get; set; }
        public bool EVR07 { get; set; }
        public bool EVR30 { get; set; }
        public bool EVR31 { get; set; }
        public bool EVR08 { get; set; }
        public bool EVR99{ get; set; }
    }
}
