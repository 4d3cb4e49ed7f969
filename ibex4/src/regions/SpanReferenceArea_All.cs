/*
 * A span area whose normal flow areas stack one after another, so its height is their sum. It is
 * split across pages by handing a SolutionHelperAdaptor_SRA_All to SolutionHelper, both for
 * partial solutions and for the split itself.
 */
using ibex4.collections;
using ibex4.constants;
using ibex4.formattingobjects;
using ibex4.interfaces;
using ibex4.layout;
using ibex4.logical;
using ibex4.renderer;
using ibex4.utils;

namespace ibex4.regions
{
	internal class SpanReferenceArea_All : SpanReferenceArea, SupportsPartialSolutions
	{

		public SpanReferenceArea_All(RenderingContext rc)
			: base(rc, eSpanType.all)
		{
		}

		/// <summary>
		/// Adds each area's allocation height plus its space before and after, using values already
		/// computed: 100+10+0 and 200+0+5 give 315. overflow is 0, so the content and allocation
		/// heights match.
		/// </summary>
		public override void recalcOwnBPDAfterLockCheck(RenderingContext rc)
		{
			int overflow = 0;
			this.allocation_block_progression_dimension = overflow;

			if (GenericList.empty(_children))
			{
				return;
			}

			foreach (NormalFlowReferenceArea nfra in _children)
			{
				allocation_block_progression_dimension += nfra.allocation_block_progression_dimension +
					nfra.space_before + nfra.space_after;
			}
			this.content_block_progression_dimension = this.allocation_block_progression_dimension - overflow;
		}

		public override void getPartialSolutionsImpl(RenderingContext rc, AreaStack stack, Solution sol, GetAreaContext context, int current_column_number)
		{
			SolutionHelper sh = new SolutionHelper();
			SolutionHelperAdaptor adaptor = new SolutionHelperAdaptor_SRA_All(this);
			sh.createPartialSolutionsForVerticalLayout(rc, stack, sol, context, adaptor, current_column_number);
		}

		public override BlockLevelNode splitImpl(RenderingContext rc, AreaStack stack, FORegion region, Solution best, GenericList regionUnpositionedBlocks, int current_column_number)
		{
			SolutionHelperAdaptor adaptor = new SolutionHelperAdaptor_SRA_All(this);
			SolutionHelper sh = new SolutionHelper();
			return sh.splitForVerticalLayout(rc, stack, region, best, adaptor, regionUnpositionedBlocks, current_column_number);
		}


		public override bool getColumnsAreUnbalanced()
		{
			return false;
		}

	}
}
