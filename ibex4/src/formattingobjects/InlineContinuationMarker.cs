using ibex4.destinations.pdf.writers;
using ibex4.interfaces;
using ibex4.renderer;

namespace ibex4.formattingobjects {
/*
 * Inlines produce start and end markers either side of their content. There are 2 sorts of
 * start and end markers: those which are a start (or end) of where the border and padding is drawn,
 * and those which are not (containers). When the containing inline is broken across lines, containers
 * produce continuations (new border and padding), whereas the one marking the real beginning of the
 * inline continuing does not repeat the border and padding. So to model this, we have two sorts of
 * marks - those which are the start (or end) of a border drawn marker, and those which are not.
 */
class InlineContinuationMarker : InlineStartOrEndMarker, IPDFWritable
{
	#region Constructors
	public InlineContinuationMarker(RenderingContext rc, FOInline owner) :   base(rc, owner) 
	{
	}
	#endregion

	/// <summary>
	/// Continuations take only the start padding unless the owner's start border is set to retain,
	/// so a line break does not repeat the border by default.
	/// </summary>
	public override void calculateWidth(RenderingContext rc, InlineLevelNode previousOnLine)
	{
		allocation_inline_progression_dimension = padding_start;

		if (_retain_start_border) {
			allocation_inline_progression_dimension += _owner.getBorderStartWidth();
		}
		content_inline_progression_dimension = allocation_inline_progression_dimension;
	}

	public IPDFWriter getWriter()
	{
		return ibex4.destinations.pdf.writers.WriterFactory.continuationStartMarkerWriter;
	}
} // class InlineContinuationMarker
}
