using ibex4.collections;
using ibex4.layout;
using ibex4.logging;
using ibex4.regions;
using ibex4.renderer;


namespace ibex4.formattingobjects {
/**
 * <p><code>SolutionHelperAdaptor_FOTable_Variable_Separate</code> contains the implementation
 * of SolutionHelperAdaptor for a fo:table with variable headers and separate borders.</p>
 */
class SolutionHelperAdaptor_FOTable_Variable_Separate : SolutionHelperAdaptor_FOTable_Variable
{
	#region Constructors
	public SolutionHelperAdaptor_FOTable_Variable_Separate(FOTableWithVariableHeaders block) : base (block)
	{
	}
	#endregion

	/**
	 * The postSplitProcessing_setHeaderOnRemainderAndHead() and postSplitProcessing_setHeaderOnHead()
	 * are given by the base class SolutionHelperAdaptor but they aren't any use to us here.
	 */
	public override void postSplitProcessing(RenderingContext rc, AreaStack stack, FORegion region, 
		BlockLevelNode head, bool didSplitLastRow)
	{
		// Strips the after border from the part kept on this page and the before border from the
		// remainder, so the split edge shows neither.
		FOTable tab = (FOTable)head;
		postSplitProcessing_removeAfterBorderFromHead(tab);
		postSplitProcessing_removeBeforeBorderFromRemainder();
	}

} // class SolutionHelperAdaptor_FOTable_Variable_Separate
}
