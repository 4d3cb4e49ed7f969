/*
 * Declares an empty PDFDictionaryWithStream subclass whose constructor passes 0 to its base.
 */
using ibex4.destinations.pdf;

namespace ibex4.destinations.pdf
{
   class PDFICCProfileStream : PDFDictionaryWithStream
   {
        public PDFICCProfileStream () : base (0)
        {
        }
   }
}
