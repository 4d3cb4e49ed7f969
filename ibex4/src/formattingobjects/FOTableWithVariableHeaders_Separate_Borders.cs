using ibex4.collections;
using ibex4.layout;
using ibex4.regions;
using ibex4.renderer;

namespace ibex4.formattingobjects {
/*
 * Variable-header tables are ones where you have two bodies of rows, the first the already possibly
 * fragmented bodies from the attempt to lay-out the table. The second is a new body with a header
 * or footer probe to lay-out the header or footer. This untidy way of doing things means that you
 * don't know (a) if there's a header, (b) where the header is, until you've been through the
 * rows.
 */
class FOTableWithVariableHeaders_Separate_Borders : FOTableWithVariableHeaders
{
	#region Constructors

	public FOTableWithVariableHeaders_Separate_Borders(RenderingContext rc) : base(rc)
	{
	}
	#endregion

	#region Public methods
	/// <summary>
	/// getFooter is called each time because a variable footer is found through the last row.
	/// </summary>
	public override void positionFooter(RenderingContext rc, AreaStack stack)
	{
		position(rc, stack, getFooter());
	}

	public override void positionHeader(RenderingContext rc, AreaStack stack)
	{
		position(rc, stack, getHeader());
	}

	/// <summary>
	/// The adaptor supplies the separate-border rules: the split edge is stripped of its after and
	/// before borders.
	/// </summary>
	public override void getPartialSolutionsImpl(RenderingContext rc, AreaStack stack, ibex4.layout.Solution sol, GetAreaContext context)
	{
		SolutionHelperAdaptor helperAdaptor = new SolutionHelperAdaptor_FOTable_Variable_Separate(this);
		SolutionHelper helpMe = new SolutionHelper();
		helpMe.createPartialSolutionsForVerticalLayout(rc, stack, sol, context, helperAdaptor);
	}

	public override BlockLevelNode splitImpl(
		RenderingContext rc, AreaStack stack, FORegion region, ibex4.layout.Solution best, GenericList regionUnpositionedBlocks)
	{
		// No rows means there is nothing to split, so no remainder is returned.
		if (getRowCountInAllBodies() == 0) {
			return null;
		}

		SolutionHelper helpMe = new SolutionHelper();
		SolutionHelperAdaptor helperAdaptor = new SolutionHelperAdaptor_FOTable_Variable_Separate(this);
		return helpMe.splitForVerticalLayout(rc, stack, region, best, helperAdaptor, regionUnpositionedBlocks);
	}
	#endregion

} // class FOTableWithVariableHeaders_Separate_Borders
}
