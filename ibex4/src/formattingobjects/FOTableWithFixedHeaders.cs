using ibex4.collections;
using ibex4.layout;
using ibex4.renderer;
using ibex4.utils;

namespace ibex4.formattingobjects {
/*
 * Fixed-header tables are ones where the header is just a table header object, or
 * a header within a table body which is the first object and marked as the header. In either case
 * you know where the header will be in the object hierarchy as soon as you see the header, so you
 * don't have to statefully remember what the header was to reformat the header.
 *
 * Of course, this might have changed, if we have a body with the XSL extension 'keep-together' turned
 * on and the body takes more than a page to render, but this is rare.
 */
abstract class FOTableWithFixedHeaders : FOTable
{
	/// <summary>
	/// Set once the header or footer object is seen; a fixed table never searches its rows for
	/// them.
	/// </summary>
	protected FOTableFooter _footer;
	protected FOTableHeader _header;

	public FOTableWithFixedHeaders(RenderingContext rc) : base(rc)
	{
	} // ctor

	/// <summary>
	/// Every row in a fixed-header table shares the one header and footer, so the row argument is
	/// not consulted.
	/// </summary>
	protected override FOTableHeader getHeaderWhichAppliesToThisRowImpl(FOTableRow row)
	{
		return getHeader();
	}

	protected override FOTableFooter getFooterWhichAppliesToThisRowImpl(FOTableRow row)
	{
		return getFooter();
	}

	public void setHeader(FOTableHeader header) 
	{
		_header = header;
	}

	public void setFooter(FOTableFooter footer) 
	{
		_footer = footer;
	}

	public override FOTableHeader getHeaderForBorderCollapse()
	{
		return _header;
	}

	public override FOTableFooter getFooterForBorderCollapse()
	{
		return _footer;
	}

	public override FOTableHeader getHeader() 
	{
		return _header;
	}

	public override FOTableFooter getFooter() 
	{
		return _footer;
	}

	/**
	 * This code is common to both fixed header, collapsed border and fixed header, separate border.
	 */
	public override bool positionChildElementsImpl(
		RenderingContext rc, AreaStack stack,
		int blockProgressionDimensionLimit, bool discardOverflow,
		Spacing spacing)
	{
		// An empty table positions nothing and reports failure to the caller.
		if (empty()) {
			return false;
		}

		calculateColumnWidthsIfRequired(rc);

		// Reset on every pass: this running total is the block offset for the header, each body in
		// turn, and the footer.
		cumulative_block_progression_dimension = 0;

		if (getDoesHeaderApplyToThisFragment()) {
			// The header is positioned first so that the bodies stack below the height it adds to
			// the running offset.
			positionHeader(rc, stack);
		}

		bool success = true;

		FOTableBody currentBody;
		int currentBlockProgressionDimensionLimit;

		/*
		 * Here, we calculate the traits, then position the block,
		 * then set the spacing for each block (table body), then lay it out. Note that
		 * we pass in the position in the stack at which the block should be laid out.
		 * This means that fo:table needs to add up the cumulative block progression
		 * dimension of all the previous table bodies sequentially. That way, it
		 * gets the widths of the positioned stuff right.
		 *
		 * It goes input solution -> spacing -> region -> space allocation.
		 */
		Spacing childSpacing;
		bool childDiscardOverflow;

		for (int i = 0; i < _children.size(); ++i) {
			currentBody = (FOTableBody)_children.elementAt(i);
			currentBody.calcTraits();

			/*
			 * I think this must come before the calculation, 'cos we just added a whole pile of object
			 * dimensions, and we don't know where they'll end up. If I'm wrong, move the call.
			 */
			LayoutManager.positionChildBlock(rc, stack, currentBody, cumulative_block_progression_dimension);

			childSpacing = spacing.spawnChild(currentBody);
			currentBlockProgressionDimensionLimit = currentBody.getBlockProgressionDimensionLimit();
			childDiscardOverflow = currentBody.getDiscardOverflow(rc);
			// Once one body fails, later bodies are still positioned but are not asked to lay out
			// their rows, and the whole call reports failure.
			success =
				success && currentBody.positionChildBlocks(
					rc, stack, currentBlockProgressionDimensionLimit, childDiscardOverflow, childSpacing);

			spacing.absorbSpaceAfterFromLastChild(rc, childSpacing, currentBody);
			// Example: bodies of 300 and 200 leave the footer at offset 500, plus any header
			// height.
			cumulative_block_progression_dimension += currentBody.allocation_block_progression_dimension;
		}

		if (getDoesFooterApplyToThisFragment()) {
			// The footer goes after the loop so that it lands below the last body.
			positionFooter(rc, stack);
		}

		if (success) {
			recalcOwnBPD(rc);
		}

		/*
		 * Since the area may still change, the attempt to format the children caused PROBLEMATIC
		 * but still sought to indicate the scope of the problem to the parent by indicating the
		 * true widths of the children, we can't keep the true widths of the children here, because
		 * we'll get to BOXTOOTALL and then we won't be indicate the true widths. We therefore need
		 * to force each child to support the area we've just been laid out in arrangeChildrenInRowSpan().
		 */

		resetRowWidths(rc, stack);
		// Height is recomputed again after the row widths are reset, because the reset may change
		// row sizes even when layout succeeded.
		recalcOwnBPD(rc);

		return success;
	} // positionChildElements

} // class

}
