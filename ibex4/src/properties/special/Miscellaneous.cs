/*
 * Defines four simple properties. Each returns its name through a static getPropertyName that
 * getName uses, and each sets its default by passing a string to setSpecified in initialise. Apart
 * from the priority property's type setting, they differ only in name and default string.
 */
using ibex4.constants;
using ibex4.renderer;

namespace ibex4.properties.special
{
	internal class PriorityProperty : Property
	{
		public PriorityProperty(RenderingContext rc)
			: base(rc)
		{
			// Only the priority property sets its type here; the other three keep the type that
			// Property gives them.
			_type = ePropertyType.number;
		}

		public static string getPropertyName()
		{
			return "priority";
		}
		public override string getName()
		{
			return getPropertyName();
		}
		public override void initialise(RenderingContext rc)
		{
			setSpecified(rc, "0");
		}
	}

	internal class HyperlinknumberProperty : Property
	{
		public HyperlinknumberProperty(RenderingContext rc)
			: base(rc)
		{
		}

		public static string getPropertyName()
		{
			return "hyperlinknumber";
		}
		public override string getName()
		{
			return getPropertyName();
		}
		public override void initialise(RenderingContext rc)
		{
			setSpecified(rc, "0");
		}
	}


	internal class UnderlineHeightProperty : Property
	{
		public UnderlineHeightProperty(RenderingContext rc)
			: base(rc)
		{
		}
		public static string getPropertyName()
		{
			return "underline-height";
		}
		public override string getName()
		{
			return getPropertyName();
		}
		public override void initialise(RenderingContext rc)
		{
			setSpecified(rc, "100");
		}
	}


	internal class UnderlineOffsetProperty : Property

	{
		public UnderlineOffsetProperty(RenderingContext rc)
			: base(rc)
		{
		}
		public static string getPropertyName()
		{
			return "underline-offset";
		}
		public override string getName()
		{
			return getPropertyName();
		}
		public override void initialise(RenderingContext rc)
		{
			setSpecified(rc, "600");
		}
	}

}
