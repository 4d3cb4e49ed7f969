/*
 * Adapts table splitting for variable headers with collapsed borders; after a split it points the
 * head fragment's header and footer back at that fragment.
 */
using ibex4.collections;
using ibex4.layout;
using ibex4.logging;
using ibex4.regions;
using ibex4.renderer;


namespace ibex4.formattingobjects {
/**
 * <p><code>SolutionHelperAdaptor_FOTable_Variable_Collapsed</code> contains the implementation of the
 * <code>SolutionHelperAdaptor</code> interface for a fo:table with variable headers and
 * collapsed borders.</p>
 */
class SolutionHelperAdaptor_FOTable_Variable_Collapsed : SolutionHelperAdaptor_FOTable_Variable
{
	#region Constructors
	public SolutionHelperAdaptor_FOTable_Variable_Collapsed(FOTableWithVariableHeaders block) : base(block)
	{
	}
	#endregion

	public override void postSplitProcessing(RenderingContext rc, AreaStack stack, FORegion region, 
		BlockLevelNode head, bool didSplitLastRow)
	{
		FOTableWithVariableHeaders table = (FOTableWithVariableHeaders)head;
		FOTableHeader header = table.getHeader();
		// getHeader already reparents the header to the last body's parent, and getFooter
		// reparents nothing, so both are set to this table here. A null from either, as for an
		// empty table or a zero byte offset, is skipped.
		if (header != null) {
			header.setParent(table);
		}

		FOTableFooter footer = table.getFooter();
		if (footer != null) {
			footer.setParent(table);
		}
	}

} // class SolutionHelperAdaptor_FOTable_Variable_Collapsed
}
