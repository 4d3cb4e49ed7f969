/*
 * Declares an empty dictionary type that adds no members to PrimitiveDictionary.
 */
using ibex4.collections;
using ibex4.destinations.pdf.primitives;

using ibex4.imaging;

using ibex4.destinations.pdf;

namespace ibex4.destinations.pdf
{
   class PDFGroupEntry : PrimitiveDictionary
   {
   }
}
