/*
 * Represents the initial-property-set element as an attribute-holding object with no behaviour of
 * its own beyond passing the context to ObjectWithAttributes.
 */
using ibex4.renderer;
using ibex4.collections;
using ibex4.logical;
using ibex4.constants;
using ibex4.layout;
using ibex4.utils;

using ibex4.interfaces;
using ibex4.destinations.pdf;
using ibex4.destinations.pdf.writers;

namespace ibex4.formattingobjects {
/// <summary>
///     <name>initial-property-set</name>
/// </summary>
internal class FOInitialPropertySet : ObjectWithAttributes {

	public FOInitialPropertySet(RenderingContext rc) : base(rc) {
	}
}//class
}//pkg
