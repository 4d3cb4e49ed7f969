/*
 * Tracks the vertical space between blocks while they are laid out, one object per parent block.
 * For each child in order, update resolves the space before that child and then records the
 * child's own space-after. The space before is resolved either against the previous sibling's
 * recorded space-after or, for a first child, against the space the parent already received.
 * spawnChild creates the state for a block's children from the space just resolved and the
 * suppressed-chain flags. After the children are done, absorbSpaceAfterFromLastChild either keeps
 * the last child's space-after inside a block fenced at the bottom or merges it into this object's
 * space-after.
 */
using System;

using ibex4.constants;
using ibex4.renderer;
using ibex4.collections;
using ibex4.formattingobjects;
using ibex4.interfaces;
using ibex4.logical;
using ibex4.properties;
using ibex4.properties.datatypes;
using ibex4.regions;
using ibex4.utils;

namespace ibex4.layout
{
	internal class Spacing : ICloneable
	{
		bool _parent_of_current_blk_is_reference_area;
		bool _current_blk_is_first_child_of_its_parent;

		/// <summary>
		/// Space resolved before the current block by the latest update. spawnChild hands it to the
		/// child as spaceBeforeParent, and getResolvedSpace returns it.
		/// </summary>
		int _resolve_space = 0;
		/// <summary>
		/// The requested* fields hold the current block's space-after, either as recorded by
		/// updateSpaceAfterCurrentBlock or as merged up from a last child. resolve reads them as
		/// the previous sibling's space-after when the next sibling arrives.
		/// </summary>
		public int requestedSpaceAfter;
		public int requestedSpaceAfterPrecedence;
		public bool requestedSpaceAfterForced;
		public bool requestedSpaceAfterRetain;
		public bool requestedSpacePropertiesWereSpecified;
		/// <summary>
		/// Space already resolved before the parent block, or 0 when the parent is fenced at the
		/// top. A first child's space-before is reduced by this amount.
		/// </summary>
		public int spaceBeforeParent;

		/// <summary>
		/// While a block at the top of a reference area discards its space-before, its first
		/// descendants keep discarding theirs until one of them does not ask to.
		/// </summary>
		public bool _next_child_will_be_in_suppressed_chain;
		public bool _in_suppressed_chain;

		public Spacing(bool parent_is_ref_area)
		{
			_parent_of_current_blk_is_reference_area = parent_is_ref_area;
			_current_blk_is_first_child_of_its_parent = true;
		}
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Order matters: space-before is resolved against the previous sibling's state before this
		/// call replaces that state with the current block's space-after.
		/// </summary>
		public void update(BlockOrInlineLevelNode prev, BlockOrInlineLevelNode current_block, bool current_is_first_child)
		{
			_current_blk_is_first_child_of_its_parent = current_is_first_child;
			updateSpaceBeforeCurrentBlock(prev, current_block);
			updateSpaceAfterCurrentBlock(current_block);
		}
		public void updateSpaceBeforeCurrentBlock(BlockOrInlineLevelNode prev, BlockOrInlineLevelNode current)
		{
			SpaceSpecifier specifier = new SpaceSpecifier();
			specifier.populateFromSpaceBefore(current);

			if (prev != null)
			{

				resolve(specifier);

				return;
			}

			if (_current_blk_is_first_child_of_its_parent)
			{
				if (_parent_of_current_blk_is_reference_area || _in_suppressed_chain)
				{
					if (current != null)
					{
						ObjectWithAttributes parent = current.getParent();
						if (parent != null)
						{
							// A flow sits between a block and its reference area, so the check
							// looks one level further up.
							if (parent is FOFlow)
							{
								parent = parent.getParent();
							}

							if (parent is AReferenceArea)
							{
								if (specifier.getDiscardAtTopOfReferenceArea())
								{
									//#discardAtTopOfReferenceArea
									_resolve_space = 0;
									_next_child_will_be_in_suppressed_chain = true;
									return;
								}
								else
								{
									_next_child_will_be_in_suppressed_chain = false;
									_in_suppressed_chain = false;
								}


							}
							else if (_in_suppressed_chain)
							{
								// Inside the chain, a block that discards keeps the chain going
								// through the next-child flag it inherited from spawnChild; a
								// block that does not discard ends the chain.
								if (specifier.getDiscardAtTopOfReferenceArea())
								{
									//#discardAtTopOfReferenceArea
									_resolve_space = 0;
									return;
								}
								else
								{
									_next_child_will_be_in_suppressed_chain = false;
									_in_suppressed_chain = false;
								}

							}
						}
					}
				}
			}

			// Only the excess over the parent's space is added. A parent space of 12 with a child
			// optimum of 18 gives 6; a child optimum of 10 gives -4, which becomes 0 below.
			_resolve_space = specifier.getRange().getOptimum() - spaceBeforeParent;

			if (_resolve_space < 0)
			{
				//# ibex-note -- totally ignore the negative-margin if the parent is the first block in the region!

				if (_current_blk_is_first_child_of_its_parent && _parent_of_current_blk_is_reference_area)
				{
					return; //just go with this space. 
				}

				_resolve_space = 0;

			}

		}


		public void updateSpaceAfterCurrentBlock(BlockOrInlineLevelNode current_block)
		{
			SpaceSpecifier specifier = new SpaceSpecifier();
			specifier.populateFromSpaceAfter(current_block);
			// Retain is false when the space-after asks to be discarded;
			// absorbSpaceAfterFromLastChild then drops it at a reference area fenced at the
			// bottom.
			this.requestedSpaceAfterRetain = !specifier.getDiscardAtTopOfReferenceArea(); //#discardAtTopOfReferenceArea


			this.requestedSpaceAfter = specifier.getRange().getOptimum();
			this.requestedSpaceAfterPrecedence = specifier.getPrecedenceValue();
			this.requestedSpaceAfterForced = specifier.getIsForced();
			this.requestedSpacePropertiesWereSpecified = specifier.space_attributes_exist;
		}


		/// <summary>
		/// Two forced values add together (5 and 7 give 12). A single forced value wins outright;
		/// otherwise the higher precedence wins.
		/// </summary>
		private void resolve(SpaceSpecifier spaceBefore)
		{

			// FO specification: for combining space-after and one space-before instance
			if (this.requestedSpaceAfterForced && spaceBefore.getIsForced())
			{
				_resolve_space = this.requestedSpaceAfter + spaceBefore.getRange().getOptimum();
				return;
			}

			if (this.requestedSpaceAfterForced)
			{
				_resolve_space = this.requestedSpaceAfter;
				return;
			}

			if (spaceBefore.getIsForced())
			{
				_resolve_space = spaceBefore.getRange().getOptimum();
				return;
			}


			if (this.requestedSpaceAfterPrecedence > spaceBefore.getPrecedenceValue())
			{
				_resolve_space = this.requestedSpaceAfter;
				return;
			}

			if (this.requestedSpaceAfterPrecedence < spaceBefore.getPrecedenceValue())
			{
				_resolve_space = spaceBefore.getRange().getOptimum();
				return;
			}

			int beforeRangeOptimum = spaceBefore.getRange().getOptimum();

			if (this.requestedSpacePropertiesWereSpecified && spaceBefore.space_attributes_exist)
			{
				_resolve_space = Math.Max(requestedSpaceAfter, beforeRangeOptimum);

			}
			else if (this.requestedSpacePropertiesWereSpecified)
			{
				//ignore the space-before
				_resolve_space = requestedSpaceAfter;
			}
			else
			{
				_resolve_space = beforeRangeOptimum;
			}

			{
				// With equal precedence the result is the larger optimum (12 after and 8 before
				// give 12). A negative result becomes 0 except for the first child of a reference
				// area.
				_resolve_space = Math.Max(requestedSpaceAfter, beforeRangeOptimum);

				if (_resolve_space < 0)
				{
					//# ibex-note -- totally ignore the negative-margin if the parent is the first block in the region!

					if (_current_blk_is_first_child_of_its_parent && _parent_of_current_blk_is_reference_area)
					{
						return; //just go with this space. 
					}

					_resolve_space = 0;

				}

			}

		}




		/// <summary>
		/// Call this after update for the block, so that _resolve_space is current.
		/// </summary>
		public Spacing spawnChild(BlockOrInlineLevelNode block)
		{
			Spacing child = new Spacing(block is AReferenceArea);
			child._current_blk_is_first_child_of_its_parent = true;

			// Only a first child can carry the chain on. Clearing the flag afterwards means only
			// the first spawn inherits it.
			if(_current_blk_is_first_child_of_its_parent)
			{
				child._in_suppressed_chain = _next_child_will_be_in_suppressed_chain;
				child._next_child_will_be_in_suppressed_chain = _next_child_will_be_in_suppressed_chain;
			}

			_next_child_will_be_in_suppressed_chain = false;


			// When the block is fenced at the top, nothing is subtracted from its children's
			// space-before.
			if (block != null && block.getIsFencedAtTop())
			{
				child.spaceBeforeParent = 0;
			}
			else
			{
				child.spaceBeforeParent = _resolve_space;
			}


			return child;
		}

		/// <summary>
		/// Forced values add, a single forced value wins, and otherwise the higher precedence wins.
		/// With equal precedence the larger value is kept (this 10 and child 14 give 14).
		/// </summary>
		public void mergeSpaceAfterFromLastChild(Spacing spacing_child)
		{


			if (this.requestedSpaceAfterForced && spacing_child.requestedSpaceAfterForced)
			{
				requestedSpaceAfter += spacing_child.requestedSpaceAfter;
				return;
			}

			if (this.requestedSpaceAfterForced)
			{
				return;
			}

			if (spacing_child.requestedSpaceAfterForced)
			{
				this.requestedSpaceAfter = spacing_child.requestedSpaceAfter;
				this.requestedSpaceAfterForced = true;
				return;
			}


			if (this.requestedSpaceAfterPrecedence > spacing_child.requestedSpaceAfterPrecedence)
			{
				return;
			}

			if (this.requestedSpaceAfterPrecedence < spacing_child.requestedSpaceAfterPrecedence)
			{
				this.requestedSpaceAfter = spacing_child.requestedSpaceAfter;
				this.requestedSpaceAfterPrecedence = spacing_child.requestedSpaceAfterPrecedence;
				return;
			}

			this.requestedSpaceAfter = Math.Max(this.requestedSpaceAfter, spacing_child.requestedSpaceAfter);


		}

		public void absorbSpaceAfterFromLastChild(RenderingContext rc, Spacing spacing_child, BlockLevelNode block)
		{

			if (block != null)
			{
				// Cleared first, so the block's own space_after holds nothing when the space is
				// merged upward instead.
				block.space_after = 0;
			}

			if (spacing_child.requestedSpaceAfter > 0)
			{
				if (block != null && block.getIsFencedAtBottom())
				{
					bool proceed = true;

					if (block is AReferenceArea)
					{
						if (!spacing_child.requestedSpaceAfterRetain)
						{
							//#discardAtTopOfReferenceArea
							proceed = false;
						}
					}

					if (proceed)
					{
						block.setSpaceAfterOnLastChild(rc, spacing_child.requestedSpaceAfter);
					}

					// Zeroed even when the space is discarded, so it does not also bubble up past
					// the fence.
					spacing_child.requestedSpaceAfter = 0;

				}
				else
				{
					mergeSpaceAfterFromLastChild(spacing_child);
				}
			}
		}


		/// <summary>
		/// The larger positive space-after wins, with ties going to the second child. Unlike the
		/// single-child form, this one does not reset space_after or check
		/// requestedSpaceAfterRetain.
		/// </summary>
		public void absorbSpaceAfterFromLastChild(RenderingContext rc, Spacing childSpacing1, Spacing childSpacing2, BlockLevelNode block1, BlockLevelNode block2)
		{


			if (childSpacing1.requestedSpaceAfter <= 0 && childSpacing2.requestedSpaceAfter <= 0)
			{
				return;
			}

			Spacing blockSpacingThatShouldBubbleUp = null;
			BlockLevelNode blockToAppendSpacingOn = null;

			//if it has a positive after margin vs. another, it will win out and the lesser will be squashed.
			if (childSpacing1.requestedSpaceAfter > childSpacing2.requestedSpaceAfter)
			{
				blockSpacingThatShouldBubbleUp = childSpacing1;
				blockToAppendSpacingOn = block1;
			}
			else
			{
				blockSpacingThatShouldBubbleUp = childSpacing2;
				blockToAppendSpacingOn = block2;
			}

			if (blockToAppendSpacingOn != null && blockToAppendSpacingOn.getIsFencedAtBottom())
			{
				blockToAppendSpacingOn.setSpaceAfterOnLastChild(rc, blockSpacingThatShouldBubbleUp.requestedSpaceAfter);
				blockSpacingThatShouldBubbleUp.requestedSpaceAfter = 0;

			}
			else
			{

				mergeSpaceAfterFromLastChild(blockSpacingThatShouldBubbleUp);
			}

		}


		private bool spanValuesAreDifferent(BlockOrInlineLevelNode prevBlock, BlockOrInlineLevelNode block)
		{
			bool rval = false;
			if (prevBlock != null && block != null)
			{
				string prevBlockSpan = prevBlock.get((short)141).getString(prevBlock);
				string currBlockSpan = block.get((short)141).getString(block);
				if (!prevBlockSpan.Equals(currBlockSpan))
				{
					rval = true;
				}
			}
			return rval;
		}
		private bool spanValuesAreDifferent(SpanReferenceArea prevBlock, SpanReferenceArea block)
		{
			bool rval = false;
			if (prevBlock != null && block != null)
			{

				if (prevBlock.getIsAllColumns() != block.getIsAllColumns())
				{
					rval = true;
				}

			}
			return rval;
		}

		public int getResolvedSpace()
		{
			return _resolve_space;
		}
	}
}
