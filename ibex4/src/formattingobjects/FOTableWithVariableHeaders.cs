using ibex4.collections;
using ibex4.layout;
using ibex4.logging;
using ibex4.renderer;

namespace ibex4.formattingobjects {
/*
 * Variable-header tables are ones where you have two bodies of rows, the first the already possibly
 * fragmented bodies from the attempt to lay-out the table. The second is a new body with a header
 * or footer probe to lay-out the header or footer. This untidy way of doing things means that you
 * don't know (a) if there's a header, (b) where the header is, until you've been through the
 * rows.
 */
abstract class FOTableWithVariableHeaders : FOTable
{
	#region Fields

	/// <summary>
	/// Zero means the table has no header, and getHeader returns null without searching the rows.
	/// </summary>
	private long _header_byte_offset;
	private GenericMap _header_attributes;

	private long _footer_byte_offset;
	private GenericMap _footer_attributes;
	#endregion

	public FOTableWithVariableHeaders(RenderingContext rc) : base(rc)
	{
	} // ctor

	#region Public methods
	public override bool getHeadersAndFootersAreDynamic()
	{
		return true;
	}

	/// <summary>
	/// Returns null when the table is empty, has no header offset, or has no last body. Otherwise
	/// the header comes from the last body's last row and is reparented to the table.
	/// </summary>
	public override FOTableHeader getHeader()
	{
		if (empty()) {
			return null;
		}
		if (_header_byte_offset == 0) {
			return null;
		}

		// stick a safety catch in for generated tables - but only one!
		FOTableBody safety = (FOTableBody)getLastChild();
		if (safety == null) {
			return null;
		}

		FOTableHeader h = safety.getHeaderFromLastRow();
		if (h != null) {
			h.setParent(safety.getParent());
		}

		return h;
	}

	/// <summary>
	/// Same rules as getHeader, but the footer is returned without being reparented.
	/// </summary>
	public override FOTableFooter getFooter()
	{
		if (empty()) {
			return null;
		}
		if (_footer_byte_offset == 0) {
			return null;
		}

		FOTableBody safety = (FOTableBody)getLastChild();
		if (safety == null) {
			return null;
		}

		return safety.getFooterFromLastRow();
	}

	/// <summary>
	/// Returns this so the offset setters can be chained.
	/// </summary>
	public FOTableWithVariableHeaders setHeaderByteOffset(long off)
	{
		_header_byte_offset = off;
		return this;
	}

	public long getHeaderByteOffset()
	{
		return _header_byte_offset;
	}

	public FOTableWithVariableHeaders setFooterByteOffset(long off)
	{
		_footer_byte_offset = off;
		return this;
	}

	#endregion

	#region Getters and Setters

	public void setFooterAttributes(GenericMap attrs)
	{
		_footer_attributes = attrs;
	}

	public void setHeaderAttributes(GenericMap attrs)
	{
		_header_attributes = attrs;
	}

	public GenericMap getFooterAttributes()
	{
		return _footer_attributes;
	}

	public GenericMap getHeaderAttributes()
	{
		return _header_attributes;
	}

	public long getFooterByteOffset()
	{
		return _footer_byte_offset;
	}
	#endregion

	/// <summary>
	/// Each row records its own header and footer, because they can change from row to row in a
	/// variable table.
	/// </summary>
	protected override FOTableHeader getHeaderWhichAppliesToThisRowImpl(FOTableRow row)
	{
		return row.getApplicableHeader();
	}

	protected override ibex4.formattingobjects.FOTableFooter getFooterWhichAppliesToThisRowImpl(FOTableRow row)
	{
		return row.getApplicableFooter();
	}

	/// <summary>
	/// Lays out a header or footer without any height limit and without discarding overflow, so it
	/// always takes its full size. A null part is skipped.
	/// </summary>
	private void format(RenderingContext rc, AreaStack stack, FOTableHeaderOrFooter part)
	{
		if (part != null) {
			part.calcTraits();

			LayoutManager.positionChildBlock(rc, stack, part, cumulative_block_progression_dimension);

			part.positionChildBlocks(rc, stack, int.MaxValue, false, new Spacing(false));
		}
	}

	public override FOTableHeader getHeaderForBorderCollapse()
	{
		return getHeader();
	}

	public override bool positionChildElementsImpl(
		RenderingContext rc, AreaStack stack,
		int blockProgressionDimensionLimit,
		bool discardOverflow,
		Spacing spacing)
	{
		if (empty()) {
			return false;
		}

		calculateColumnWidthsIfRequired(rc);

		// Reset before each pass so the bodies stack from the table's top.
		cumulative_block_progression_dimension = 0;

		if (getDoesHeaderApplyToThisFragment()) {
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

			LayoutManager.positionChildBlock(rc, stack, currentBody, cumulative_block_progression_dimension);

			childSpacing = spacing.spawnChild(currentBody);
			currentBlockProgressionDimensionLimit = currentBody.getBlockProgressionDimensionLimit();
			childDiscardOverflow = currentBody.getDiscardOverflow(rc);
			success =
				success && currentBody.positionChildBlocks(
					rc, stack, currentBlockProgressionDimensionLimit, childDiscardOverflow, childSpacing);

			spacing.absorbSpaceAfterFromLastChild(rc, childSpacing, currentBody);
			cumulative_block_progression_dimension += currentBody.allocation_block_progression_dimension;
		}

		// don't care if it'll fit or not, 'cos the last line or body will be replaced.
		// the ispacing.getAbsorbInFull() bit percolates up from a row, through the parent body
		// to this object, the table geometry object.
		if (getDoesFooterApplyToThisFragment()) {
			// The footer is placed at the running offset, which is below the last body.
			positionFooter(rc, stack);
		}

		/*
		 * Since the area may still change, the attempt to format the children caused PROBLEMATIC
		 * but still sought to indicate the scope of the problem to the parent by indicating the
		 * true widths of the children, we can't keep the true widths of the children here, because
		 * we'll get to BOXTOOTALL and then we won't be indicate the true widths. We therefore need
		 * to force each child to support the area we've just been laid out in arrangeChildrenInRowSpan().
		 */
		resetRowWidths(rc, stack);
		// Height is recomputed unconditionally, unlike the fixed table.
		recalcOwnBPD(rc);

		return success;
	} // positionChildElements

}

}
