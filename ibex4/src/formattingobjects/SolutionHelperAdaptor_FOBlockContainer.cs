/*
 * Adapts a FOBlockContainer to the generic SolutionHelper, which
 * FOBlockContainer.getPartialSolutionsImpl and splitImpl call for vertical layout: it creates new
 * empty containers, attaches block-level children to them and supplies a container-specific
 * splitting solution.
 */
using ibex4.renderer;
using ibex4.layout;
using ibex4.collections;
using ibex4.logical;

namespace ibex4.formattingobjects {
// class FOBlockContainer in separate file due to unwieldiness
internal class SolutionHelperAdaptor_FOBlockContainer : SolutionHelperAdaptor_BlockWithBlockLevelChildren {

	private FOBlockContainer _bc;
	public SolutionHelperAdaptor_FOBlockContainer(FOBlockContainer cell) : base(cell) {
		_bc = cell;
	}

	public override BlockLevelNode createObjectOfSameClass(RenderingContext rc) {
		return new FOBlockContainer(rc);
	}

    /// <summary>
    /// A head that is not a block container, or a child that is not block-level, is skipped without
    /// any error.
    /// </summary>
    public override void addChildElementToHeadElement(BlockLevelNode head, ObjectWithAttributes child) {
		// NO INLINE MARKERS at this level!
		if (!(head is FOBlockContainer) || !(child is BlockLevelNode)) return;

		FOBlockContainer cell = (FOBlockContainer)head;
		cell.push_back((BlockLevelNode)child);
	}

    public override Solution getClassSpecificSolution() {
        return new BlockContainerSplittingSolution(_bc);
    }
    
}//class
}//pkg
