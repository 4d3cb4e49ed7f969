using ibex4.collections;
using ibex4.layout;
using ibex4.logging;
using ibex4.regions;
using ibex4.renderer;
using ibex4.utils.borderresolvers;

namespace ibex4.formattingobjects {
/**
 * <p><code>SolutionHelperAdaptor_FOTable_Fixed_Collapsed</code> contains
 * the implementation of the SolutionHelperAdaptor interface for fixed headers or
 * footers and collapsed borders.</p>
 */
class SolutionHelperAdaptor_FOTable_Fixed_Collapsed : SolutionHelperAdaptor_FOTable_Fixed
{
	#region Constructors

	public SolutionHelperAdaptor_FOTable_Fixed_Collapsed(FOTableWithFixedHeaders block) : base(block)
	{
	}
	#endregion

	/// <summary>
	/// Re-resolves only the after border of the last row once a split has happened, so the fragment
	/// ends on a border chosen for a table that stops here. Returns without change when the table,
	/// the stack or the last body has nothing to work on.
	/// </summary>
	private void postSplitProcessing_recollapseLastBorder(RenderingContext rc, AreaStack stack, FOTableWithFixedHeaders head)
	{
		// this may be called for either header on remainder or remainder at first level
		if (head == null || stack == null) {
			return;
		}

		FOTable tab = head;

		if (tab.empty()) {
			return;
		}

		FOTableRow lastRow = null;

		FOTableBody lastBody = null;
		FOTableFooter footer = tab.getFooter();

		// With a footer, the footer is the last body laid out, so its last row carries the table's
		// closing border; otherwise the last child body does.
		if (footer == null) {
			lastBody = (FOTableBody)(head.getLastChild());
		} else {
			lastBody = footer;
		}

		if (lastBody.empty()) {
			return;
		}

		lastRow = lastBody.getLastRow();

		// recollapse the last border here
		// 2B considered: the following call won't save the resolver state, but all we need is an after border here
		CollapsedBorderResolver res = new CollapsedBorderResolver(rc, tab.getParent(), tab, lastBody);
		FOTableFooter afterHeaderFooter = null;

		if (footer != null) {
			afterHeaderFooter = footer;
		}

		/*
		 * This check should really be: does the last border
		 * in the table (enough to check this?) actually use the
		 * value from the table's border-after row?  Since that could
		 * be obscured by other borders, hiding existing borders and
		 * then revealing hidden borders won't give us a consistent
		 * state.  However, it should be sufficient just
		 * to check if the fragmentation will actually occur - which
		 * is what we do here.  If this check has to change then we can
		 * force it to re-resolve, as in the resetRowWidths() methods.
		 */
		bool retain_border_after = tab.getRetainAfterBorderOnSplit();
		// The retain flag decides whether the table's own after border still wins at the split
		// edge or is dropped for this fragment.
		res.resolveAfterBorderOnly(lastRow, afterHeaderFooter,retain_border_after);
		// Heights are recomputed innermost first: the row's new border changes its height, which
		// changes the body's height, which changes the table's height.
		lastRow.recalcOwnBPD(rc);
		lastBody.recalcOwnBPD(rc);
		_fixed_table.recalcOwnBPD(rc);
	}

	/// <summary>
	/// Headers are reattached before the border is recollapsed, because the recollapse reads the
	/// footer through the table.
	/// </summary>
	public override void postSplitProcessing(RenderingContext rc, AreaStack stack, FORegion region, BlockLevelNode head, bool didSplitLastRow)
	{
		FOTableWithFixedHeaders fixedHead = (FOTableWithFixedHeaders)head;

		// The trick here is that only one splitting may have occurred.
		postSplitProcessing_setHeadersOnRemainderAndHead(rc, stack, fixedHead);
		postSplitProcessing_recollapseLastBorder(rc, stack, fixedHead);

		fixedHead.getDoesFooterApplyToThisFragment();
	}

	};

}
