using ibex4.collections;
using ibex4.constants;
using ibex4.destinations.pdf.writers;
using ibex4.exceptions;
using ibex4.formattingobjects.inline;
using ibex4.i18n;
using ibex4.interfaces;
using ibex4.logical;
using ibex4.properties;
using ibex4.properties.generated;
using ibex4.renderer;
using ibex4.utils;
using ibex4.visitors;
using ibex4.xml;
namespace ibex4.formattingobjects.inline
{
/// <summary>
/// Represents an inline area (an <inline> element, such as an inline border around text; or some
/// compound element formed with <format> and <link>)... consists of several parts, for layout. 
///
/// This class represents the final marker representing the end of an inline formatting region.
/// </summary>
    class InlineEndMarker : InlineMarker, IPDFWritable
    {
	public InlineEndMarker(RenderingContext rc, FOInline owner) : base(rc, owner){}
	/// <summary>
	/// Attributes are copied, the space end is stripped and traits are recalculated before
	/// calculateWidth runs, because the width is read from the recalculated padding and border.
	/// </summary>
	public static InlineEndMarker create(RenderingContext rc, BlockLevelNode parent, FOInline the_inline) {
		InlineEndMarker marker_end = new InlineEndMarker(rc, the_inline);
		marker_end.setParent(parent);
// copy into this area those attributes (background traits,
// space end, border end) which are relevant to the end
// border.
		marker_end.appendAttributesFrom(the_inline);
// make sure that the marker does not retain the space end.
		marker_end.removeSpaceEndAttributes().calcTraits();
		marker_end.calculateWidth(rc, null);
		return marker_end;
	}
	/// <summary>
	/// The end marker draws nothing of its own, so it returns the null writer to still meet
	/// IPDFWritable.
	/// </summary>
	public IPDFWriter getWriter() {
		return NullWriter.getInstance();
        } // getWriter
	/// <summary>
	/// The end marker always asks to keep its end border.
	/// </summary>
	protected override bool getAlwaysRetainEndBorder() { return true; }
	/// <summary>
	/// The width is only the end padding, plus the end border when it is retained, and content
	/// equals allocation. For example, padding 2000 and border 500 give 2500. previousOnLine is not
	/// used.
	/// </summary>
	public override void calculateWidth(RenderingContext rc, InlineLevelNode previousOnLine) {
            allocation_inline_progression_dimension = padding_right;
            if (_retain_end_border) {
                allocation_inline_progression_dimension += getBorderWidthEnd();
            }
            content_inline_progression_dimension = allocation_inline_progression_dimension;
        }
    }// EOC InlineEndMarker
}// EON ibex4.formattingobjects.inline
