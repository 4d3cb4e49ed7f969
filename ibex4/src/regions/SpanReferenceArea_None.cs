/*
 * A span area whose normal flow areas sit side by side as columns, so its height is that of the
 * tallest one. It offers no partial solutions and returns no split. It can reverse the column
 * positions for right-to-left layout and can report whether the columns end at uneven depths.
 */
using System;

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
	internal class SpanReferenceArea_None : SpanReferenceArea, AnObjectWhichDoesNotCreateAreas
	{

		/// <summary>
		/// Column count of the region, recorded by reverseColumnsforRTL.
		/// </summary>
		int _colCount;
		public SpanReferenceArea_None(RenderingContext rc)
			: base(rc, eSpanType.none)
		{
		}

		/// <summary>
		/// Each column is recalculated first, and then the tallest sets both heights: 120, 300 and
		/// 250 give 300. On a tie the earlier column is kept.
		/// </summary>
		public override void recalcOwnBPDAfterLockCheck(RenderingContext rc)
		{
			this.allocation_block_progression_dimension = 0;

			if (GenericList.empty(_children))
			{
				return;
			}

			NormalFlowReferenceArea max_block = null;
			foreach (NormalFlowReferenceArea nfra in _children)
			{
				nfra.recalcOwnBPD(rc);
				if (max_block == null)
				{
					max_block = nfra;
				}
				else if (max_block.allocation_block_progression_dimension < nfra.allocation_block_progression_dimension)
				{
					max_block = nfra;
				}
			}

			if (max_block == null)
			{
				allocation_block_progression_dimension = content_block_progression_dimension = 0;
				return;
			}

			allocation_block_progression_dimension = content_block_progression_dimension = max_block.allocation_block_progression_dimension;
		}
		private BlockLevelNode maxOf(BlockLevelNode[] blocks)
		{
			BlockLevelNode winnerBlock = null;
			RangeSpecifier winnerRange = null;
			for (int n = 0; n < blocks.Length; n++)
			{
				if (blocks[n] == null)
					continue;
				SpaceSpecifier specifier = new SpaceSpecifier();
				specifier.populateFromSpaceBefore(blocks[n]);
				if (winnerRange == null)
				{

					winnerRange = specifier.getRange();
					winnerBlock = blocks[n];

				}
				else
				{
					RangeSpecifier range = specifier.getRange();
					if (range.getOptimum() > winnerRange.getOptimum())
					{
						winnerRange = range;
						winnerBlock = blocks[n];
					}
				} 
			}
			return winnerBlock;
		}
		private BlockLevelNode maxOf(GenericList blocks)
		{
			BlockLevelNode[] bnl = new BlockLevelNode[blocks.size()];
			int i = 0;
			foreach (BlockLevelNode b in blocks)
			{
				bnl[i++] = b;
			}
			return maxOf(bnl);
		}

		public override void reverseColumnsforRTL(RenderingContext rc, FORegion region)
		{
			// The cast throws InvalidCastException unless the region is a MultiColumnRegion.
			MultiColumnRegion mcr = (MultiColumnRegion)region;
			_colCount = mcr.getColumnCount();
			if (_colCount < 2)  //no columns, no body at all!
			{
				return;
			}

			if (GenericList.empty(_children) ||
				GenericList.size(_children) < 2)
			{
				return;
			}
			int column_width_including_gap = mcr.getColumnWidthIncludingGap();
			int dx = 0;
			// The last area gets offset 0 and each earlier area one further step. With three areas
			// and a step of 200, the offsets from first to last are 400, 200 and 0.
			foreach (NormalFlowReferenceArea nfra in _children.reversed())
			{
				nfra.allocation_offset_left_edge = dx;
				dx += column_width_including_gap;
			} 
		}

		public override void getPartialSolutionsImpl(RenderingContext rc, AreaStack stack, Solution sol, GetAreaContext context, int current_column_number)
		{
		}

		public override BlockLevelNode splitImpl(RenderingContext rc, AreaStack stack, FORegion region, Solution best, GenericList regionUnpositionedBlocks, int current_column_number)
		{
			// Produces no split remainder.
			return null;
		}

		/// <summary>
		/// True when a later column ends below the shallowest column seen before it. Bottoms of
		/// 100, 80 and 90 give true at the third column, while 100, 100 and 50 give false. A
		/// column's bottom is its last block's top offset plus that block's height, or 0 if the
		/// column is empty.
		/// </summary>
		public override bool getColumnsAreUnbalanced()
		{
			if (this.empty()) return false;

			int totalMin = 0;

			foreach (NormalFlowReferenceArea un in this._children)
			{
				int colMax = 0;
				if (!un.empty())
				{
					ObjectWithAttributes block = un.last();
					if (block != null)
					{
						colMax = block.allocation_offset_top_edge + block.allocation_block_progression_dimension;
					}
				}

				if (object.ReferenceEquals(un, this._children.first()))
				{
					totalMin = colMax; //1st col is reference
				}
				else
				{
					if (colMax > totalMin)
					{
						return true; //#ibex-note -- 'true' case is where col ends AFTER the min. so dont check that min!
					}
					totalMin = Math.Min(totalMin, colMax);
				}

			}


			return false;
		}

	}
}
