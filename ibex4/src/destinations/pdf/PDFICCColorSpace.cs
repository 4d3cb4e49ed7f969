/*
 * Declares an empty PDFDictionary subclass whose constructor passes 0 to its base.
 */
using ibex4.destinations.pdf;

namespace ibex4.destinations.pdf
{
   class PDFICCColorSpace : PDFDictionary
   {
        public PDFICCColorSpace () : base (0)
        {
        }
   }
}
