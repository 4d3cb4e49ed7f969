/*
 * Declares a property named xmlns:fo and leaves initialisation to the base Property class.
 */
using ibex4.constants;
using ibex4.renderer;

namespace ibex4.properties.special
{
	internal class xmlns_fo_Property : Property
	{
		public xmlns_fo_Property(RenderingContext rc)
			: base(rc)
		{
		}

		public static string getPropertyName()
		{
			return "xmlns:fo";
		}
		public override string getName()
		{
			return getPropertyName();
		}
	}
}
