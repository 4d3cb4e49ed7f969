using ibex4.collections;
using ibex4.constants;
using ibex4.destinations.pdf.writers;
using ibex4.exceptions;
using ibex4.i18n;
using ibex4.interfaces;
using ibex4.properties;
using ibex4.properties.generated;
using ibex4.renderer;
using ibex4.utils;
using ibex4.visitors;
namespace ibex4.formattingobjects.inline
{
    /// <summary>
    /// Represents an inline area (an <inline> element, such as an inline border around text; or some
    /// compound element formed with <format> and <link>)... consists of several parts, for layout. 
    ///
    /// This class represents the beginning of an inline formatting region.
    /// </summary>
    class InlineStartMarker : InlineStartOrContinueMarker, IPDFWritable
    {
	/// <summary>
	/// Attributes are copied here only when the owner has property 216 or 225. A null owner copies
	/// nothing.
	/// </summary>
	public InlineStartMarker(RenderingContext rc, FOInline owner) : base(rc, owner) {
		if(owner != null) {
			if(owner.getHasProperty((short)216)
				|| owner.getHasProperty((short)225)
			) {
				appendAttributesFrom(owner);
			}
		} // null check
	} // ctor
	/// <summary>
	/// Same order as the end marker: copy attributes, strip the space start and recalculate traits,
	/// then measure.
	/// </summary>
	public static InlineStartMarker create(RenderingContext rc, BlockLevelNode parent, FOInline the_inline) {
		InlineStartMarker marker_start = new InlineStartMarker(rc, the_inline);
		marker_start.setParent(parent);
// copy into this area those attributes (background traits,
// border start, and space start) which are relevant to the
// start marker.
		marker_start.appendAttributesFrom(the_inline);
// make sure that the marker does not retain the space start.
		marker_start.removeSpaceStartAttributes().calcTraits();
		marker_start.calculateWidth(rc, null);
		return marker_start;
	}
	protected override bool getAlwaysRetainStartBorder() { return true; }
	/// <summary>
	/// This mirrors the end marker: start padding plus the start border when it is retained. For
	/// example, 1000 + 250 gives 1250.
	/// </summary>
	public override void calculateWidth(RenderingContext rc, InlineLevelNode previousOnLine) {
            allocation_inline_progression_dimension = padding_left;
            if (_retain_start_border) {
                allocation_inline_progression_dimension += getBorderStartWidth();
            }
            content_inline_progression_dimension = allocation_inline_progression_dimension;
        }
	/// <summary>
	/// Unlike the end marker, the start marker has a real writer.
	/// </summary>
	public virtual IPDFWriter getWriter() {
		return WriterFactory.inlineStartMarkerWriter;
        } // getWriter
    }// EOC InlineStartMarker
}// EON ibex4.formattingobjects.inline
