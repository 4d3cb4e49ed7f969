using ibex4.collections;
using ibex4.layout;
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
class FOTableWithFixedHeaders_Separate_Borders : FOTableWithFixedHeaders
{
	#region Constructors

	public FOTableWithFixedHeaders_Separate_Borders(RenderingContext rc) : base(rc)
	{
	}
	#endregion

	#region Public methods

	/// <summary>
	/// With separate borders the header keeps its own borders, so it is positioned without any
	/// border resolution.
	/// </summary>
	public override void positionHeader(RenderingContext rc, AreaStack stack)
	{
		position(rc, stack, _header);
	}

	public override void positionFooter(RenderingContext rc, AreaStack stack)
	{
		position(rc, stack, _footer);
	}

	public override void getPartialSolutionsImpl(RenderingContext rc, AreaStack stack, ibex4.layout.Solution sol, GetAreaContext context)
	{
		// A fresh adaptor for each call ties the split helper to this table and to the
		// separate-border post-split rules.
		SolutionHelperAdaptor helperAdaptor = new SolutionHelperAdaptor_FOTable_Fixed_Separate(this);
		SolutionHelper helpMe = new SolutionHelper();
		helpMe.createPartialSolutionsForVerticalLayout(rc, stack, sol, context, helperAdaptor);
	}

	public override BlockLevelNode splitImpl(RenderingContext rc, AreaStack stack, FORegion region, 
		ibex4.layout.Solution best, GenericList regionUnpositionedBlocks)
	{
		// A table with no rows in any body cannot be split; null tells the caller that no
		// remainder exists.
		if (getRowCountInAllBodies() == 0) {
			return null;
		}

		SolutionHelper helpMe = new SolutionHelper();
		SolutionHelperAdaptor helperAdaptor = new SolutionHelperAdaptor_FOTable_Fixed_Separate(this);
		return helpMe.splitForVerticalLayout(rc, stack, region, best, helperAdaptor, regionUnpositionedBlocks);
	}
	#endregion

} // class FOTableWithFixedHeaders_Separate_Borders

}
