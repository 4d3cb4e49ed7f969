/*
 * Handles a color-profile element. It accepts only the names rgb and cmyk, builds an
 * FOColorProfile from the attributes and registers it on the rendering context under that name.
 * For cmyk it also switches the document to a CMYK color space.
 */
using ibex4.collections;
using ibex4.formattingobjects;
using ibex4.logging;
using ibex4.renderer;
using ibex4.xml;

namespace ibex4.xml.tags
{
   class ColorProfileTag : Tag
   {
      public override void start (RenderingContext rc, XMLContext context, GenericMap attrs)
      {
         string name = attrs.getString("color-profile-name");
         if (name == null || name.Length == 0)
         {
            Logger.getLogger().warning("found a color-profile with no color-profile-name attribute");
            return;
         }

         // The comparison is exact, so any other name, including a different letter case, is
         // logged and ignored.
         if (! "rgb".Equals(name) && ! "cmyk".Equals(name)) {
            Logger.getLogger().warning("the only color-profile-name values supported are 'rgb' and 'cmyk'");
            return;
         }

         FOColorProfile obj = new FOColorProfile(rc);

         obj.createProperties(context,attrs);
 
         rc.addColorProfile (name, obj);

         if ("cmyk".Equals(name)) {
             context.document.setColorSpaceCMYK();
         }

      }

      /// <summary>
      /// Nothing happens when the element closes.
      /// </summary>
      public override void end (RenderingContext rc, XMLContext context)
      {
      }
   }
}
