using ibex4.collections;
using ibex4.destinations.pdf.writers;
using ibex4.formattingobjects;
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
class InlineStartMarker : InlineStartOrEndMarker, IPDFWritable
{
	private const short FORMAT_BACKGROUND_COLOR = 216;
	private const short FORMAT_BACKGROUND = 225;

	#region Constructors
	/// <summary>
	/// owner is dereferenced here, so this marker needs a non-null owner.
	/// </summary>
	public InlineStartMarker(RenderingContext rc, FOInline owner) : base(rc, owner)
	{
		/*
		 * Pass style attributes from owner to this node. We care
		 * about background colors and backgrounds.
		 */
		if (owner.getHasProperty(FORMAT_BACKGROUND_COLOR) ||
			owner.getHasProperty(FORMAT_BACKGROUND)) {
			// The owner's attributes are copied only when it has a background colour or
			// background, so the marker can paint them.
			appendAttributesFrom(owner);
		}
	}
	#endregion

	protected override bool getAlwaysRetainStartBorder()
	{
		return true;
	}

	/// <summary>
	/// Width equals start padding plus the owner's start border when retained. Example: padding 2
	/// and border 1 give a width of 3.
	/// </summary>
	public override void calculateWidth(
		RenderingContext rc, InlineLevelNode previousOnLine)
	{
		allocation_inline_progression_dimension = padding_start;

		/*
		 * No room for these anymore 'cos the markers are taking up all the
		 * available space around the continuations.
		 */
		if (_retain_start_border) {
			allocation_inline_progression_dimension += _owner.getBorderStartWidth();
		}
		content_inline_progression_dimension = allocation_inline_progression_dimension;
	}

	public virtual IPDFWriter getWriter()
	{
		return WriterFactory.inlineStartMarkerWriter;
	}
} // class InlineStartMarker

class InlineStartMarkerFootnoteAnchor : InlineStartMarker
{
	#region Constructors
	public InlineStartMarkerFootnoteAnchor(RenderingContext rc, FOInline owner) : base(rc, owner)
	{
	}
	#endregion

	/**
	 * Standard accessor for the footnote number, which is what is
	 * required for the footnote book-keeping to work.
	 */
	public int getFootnoteNumber()
	{
		// Returns 0 when the owner is not a footnote anchor.
		if (!(_owner is FOInlineFootnoteAnchor)) {
			return 0;
		}
		FOInlineFootnoteAnchor anchor = (FOInlineFootnoteAnchor)_owner;
		return anchor.getFootnoteNumber();
	}
} // class InlineStartMarkerFootnoteAnchor

class InlineStartMarkerMarginaliaAnchor : InlineStartMarker
{
	#region Constructors
	public InlineStartMarkerMarginaliaAnchor(RenderingContext rc, FOInline owner) : base(rc, owner)
	{
	}
	#endregion

	/**
	 * Standard accessor for the marginalia number, which is what is
	 * required for the marginalia book-keeping to work.
	 */
	public int getMarginaliaNumber()
	{
		// Returns 0 when the owner is not a marginalia anchor.
		if (!(_owner is FOInlineMarginaliaAnchor)) {
			return 0;
		}
		FOInlineMarginaliaAnchor anchor = (FOInlineMarginaliaAnchor)_owner;
		return anchor.getMarginaliaNumber();
	}
} // class InlineStartMarkerMarginaliaAnchor
}
