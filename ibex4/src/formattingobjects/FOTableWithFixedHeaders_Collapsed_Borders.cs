using ibex4.collections;
using ibex4.layout;
using ibex4.logging;
using ibex4.regions;
using ibex4.renderer;
using ibex4.utils;

namespace ibex4.formattingobjects {
/*
* Fixed-header tables are ones where the header is just a table header object, or
* a header within a table body which is the first object and marked as the header. In either case
* you know where the header will be in the object hierarchy as soon as you see the header, so you
* don't have to statefully remember what the header was to reformat the header.
*/
class FOTableWithFixedHeaders_Collapsed_Borders : FOTableWithFixedHeaders
{
	#region Constructors

	public FOTableWithFixedHeaders_Collapsed_Borders(RenderingContext rc) : base(rc)
	{
	}
	#endregion

	#region Public methods

	/// <summary>
	/// Header borders are collapsed against the table before positioning, because the collapsed
	/// widths change the header's size.
	/// </summary>
	public override void positionHeader(RenderingContext rc, AreaStack stack)
	{
		if (_header != null) {
			collapseHeaderBorders(this, _header);
		}

		position(rc, stack, _header);
	}

	/// <summary>
	/// Same as for the header: resolve shared borders first, then place the footer using the
	/// resolved sizes.
	/// </summary>
	public override void positionFooter(RenderingContext rc, AreaStack stack)
	{
		if (_footer != null) {
			collapseFooterBorders(this, _footer);
		}

		position(rc, stack, _footer);
	}

	public override void getPartialSolutionsImpl(RenderingContext rc, AreaStack stack, ibex4.layout.Solution sol, GetAreaContext context)
	{
		SolutionHelperAdaptor helperAdaptor = new SolutionHelperAdaptor_FOTable_Fixed_Collapsed(this);
		SolutionHelper helpMe = new SolutionHelper();
		helpMe.createPartialSolutionsForVerticalLayout(rc, stack, sol, context, helperAdaptor);
	}

	public override BlockLevelNode splitImpl(RenderingContext rc, AreaStack stack, FORegion region, 
		ibex4.layout.Solution best, GenericList regionUnpositionedBlocks)
	{
		// No rows means nothing to split; null reports that no remainder was produced.
		if (getRowCountInAllBodies() == 0) {
			return null;
		}

		SolutionHelper helpMe = new SolutionHelper();
		// The collapsed adaptor recollapses the last border after a split.
		SolutionHelperAdaptor helperAdaptor = new SolutionHelperAdaptor_FOTable_Fixed_Collapsed(this);
		return helpMe.splitForVerticalLayout(rc, stack, region, best, helperAdaptor, regionUnpositionedBlocks);
	}
	#endregion

} // class
}
