using ibex4.collections;
using ibex4.layout;
using ibex4.regions;
using ibex4.renderer;
using ibex4.utils.borderresolvers;


namespace ibex4.formattingobjects {
/*
 * Variable-header tables are ones where you have two bodies of rows, the first the already possibly
 * fragmented bodies from the attempt to lay-out the table. The second is a new body with a header
 * or footer probe to lay-out the header or footer. This untidy way of doing things means that you
 * don't know (a) if there's a header, (b) where the header is, until you've been through the
 * rows.
 */
class FOTableWithVariableHeaders_Collapsed_Borders : FOTableWithVariableHeaders
{
	#region Constructors

	public FOTableWithVariableHeaders_Collapsed_Borders(RenderingContext rc) : base(rc)
	{
	}
	#endregion

	#region Public methods
	/// <summary>
	/// Only the footer is border-collapsed here; the header is positioned with whatever borders it
	/// already has.
	/// </summary>
	public override void positionFooter(RenderingContext rc, AreaStack stack)
	{
		FOTableFooter footer = getFooter();
		if (footer != null) {
			collapseFooterBorders(this, footer);
		}

		position(rc, stack, footer);
	}

	public override void positionHeader(RenderingContext rc, AreaStack stack)
	{
		position(rc, stack, getHeader());
	}

	public override void getPartialSolutionsImpl(RenderingContext rc, AreaStack stack, ibex4.layout.Solution sol, GetAreaContext context)
	{
		SolutionHelperAdaptor helperAdaptor = new SolutionHelperAdaptor_FOTable_Variable_Collapsed(this);
		SolutionHelper helpMe = new SolutionHelper();
		helpMe.createPartialSolutionsForVerticalLayout(rc, stack, sol, context, helperAdaptor);
	}

	public override BlockLevelNode splitImpl(
		RenderingContext rc, AreaStack stack, FORegion region, ibex4.layout.Solution best, GenericList regionUnpositionedBlocks)	{
		// With no rows in any body, null is returned and no remainder is made.
		if (getRowCountInAllBodies() == 0) {
			return null;
		}

		SolutionHelper helpMe = new SolutionHelper();

		/*
		 * here, get an adaptor to deal with fo:table/fo:table-row specifics for collapsed borders
		 */
		SolutionHelperAdaptor helperAdaptor = new SolutionHelperAdaptor_FOTable_Variable_Collapsed(this);

		return helpMe.splitForVerticalLayout(rc, stack, region, best, helperAdaptor, regionUnpositionedBlocks);
	}

	/// <summary>
	/// An empty footer takes no part in border collapsing; null is returned instead so neighbouring
	/// borders resolve without it.
	/// </summary>
	public override FOTableFooter getFooterForBorderCollapse()
	{
		FOTableFooter footer = getFooter();
		if (footer != null && !footer.empty()) {
			return footer;
		}
		return null;
	}
	#endregion

} // class FOTableWithVariableHeaders_Collapsed_Borders

}
