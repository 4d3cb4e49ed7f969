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
class InlineEndMarker : InlineStartOrEndMarker, IPDFWritable
{
	#region Constructors

	public InlineEndMarker(RenderingContext rc, FOInline owner) : base(rc, owner)
	{
	}
	#endregion

	/// <summary>
	/// End markers write nothing themselves; they only reserve width.
	/// </summary>
	public IPDFWriter getWriter()
	{
		return ibex4.destinations.pdf.writers.NullWriter.getInstance();
	}

	protected override bool getAlwaysRetainEndBorder()
	{
		return true;
	}

	/// <summary>
	/// Width is the end padding plus the owner's end border, which this class always retains.
	/// </summary>
	public override void calculateWidth(RenderingContext rc, InlineLevelNode previousOnLine)
	{
		allocation_inline_progression_dimension = padding_end;

		if (_retain_end_border) {
			allocation_inline_progression_dimension += _owner.getBorderWidthEnd();
		}
		content_inline_progression_dimension = allocation_inline_progression_dimension;
	}

} // class InlineEndMarker
}
