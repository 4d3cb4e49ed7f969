/*
 * Formatting object for a color profile, created by ColorProfileTag, that holds only what
 * ObjectWithAttributes provides.
 */
using ibex4.renderer;
using ibex4.logical;

namespace ibex4.formattingobjects
{
   class FOColorProfile : ObjectWithAttributes
   {
      public FOColorProfile (RenderingContext rc) : base (rc)
      {
         
      }
   }
}
