/*
 * Base class for a block-level reference area that holds an ordered list of normal flow reference
 * areas. It provides list access and removal, emptiness checks, and keep checks on the first and
 * last held block. It also places space-after on the last area and drives visitor traversal.
 * Subclasses decide height, splitting and column balancing through the abstract and virtual
 * members, and getIsAllColumns reports the span type passed to the constructor.
 */
using System;
using System.Collections.Generic;

using ibex4.collections;
using ibex4.constants;
using ibex4.destinations.pdf.writers;
using ibex4.formattingobjects;
using ibex4.interfaces;
using ibex4.layout;
using ibex4.logical;
using ibex4.properties;
using ibex4.properties.datatypes;
using ibex4.renderer;
using ibex4.utils;


namespace ibex4.regions
{
    internal abstract class SpanReferenceArea : BlockLevelNode, AReferenceArea, IPDFWritable, IVisitable, System.Collections.IEnumerable
	{

		protected eSpanType _spanType = eSpanType.none;

		public abstract bool getColumnsAreUnbalanced();

		protected GenericList _children = new GenericList();
		public SpanReferenceArea(RenderingContext rc, eSpanType spanType)
			: base(rc)
		{
			_spanType = spanType;
		}

		public override bool empty()
		{
			return GenericList.empty(_children);
		}

		public IPDFWriter getWriter()
		{
			return new SpanReferenceAreaWriter();
		}

		/// <summary>
		/// Reports 0 when there is no list.
		/// </summary>
		public int size()
		{
			if (_children == null)
			{
				return 0;
			}
			return _children.size();
		}

		public NormalFlowReferenceArea getNFRA_first()
		{
			return (NormalFlowReferenceArea)_children.first();
		}

		public NormalFlowReferenceArea getNFRA_last()
		{
			return (NormalFlowReferenceArea)_children.last();
		}


		public virtual void reverseColumnsforRTL(RenderingContext rc, FORegion region)
		{
			return;
		}

		public bool getIsAllColumns()
		{
			return this._spanType == eSpanType.all;
		}



		public void push_back(NormalFlowReferenceArea block)
		{
			if (block != null)
			{
				_children.push_back(block);
			}
		}



		public override void performPostLayoutExpansionAndAlignment(RenderingContext rc)
		{
		}


		public override object getHorizontalChildrenWhichWouldNeedToSplitForThisToSplit()
		{
			return null;
		}

		/// <summary>
		/// The space goes on the last normal flow area; with no children the value is dropped.
		/// </summary>
		public override void setSpaceAfterOnLastChild(RenderingContext rc, int requestedSpaceAfter)
		{
			if (!GenericList.empty(_children))
			{
				BlockLevelNode block = (BlockLevelNode)_children.last();
				block.space_after = requestedSpaceAfter;
			}
		}




		public NormalFlowReferenceArea getNRA_last()
		{
			return (NormalFlowReferenceArea)_children.last();
		}

		public void getPositionedBlocksFromAll_SRA_NRA(GenericList result)
		{
			foreach (NormalFlowReferenceArea nra in _children)
			{
				nra.getPositionedBlocks(result);
			}
		}

		/// <summary>
		/// pop runs even when the visitor finishes early, so push and pop stay balanced.
		/// </summary>
		public override void accept(IVisitor visitor)
		{
			visitor.push(this);
			visitor.visit(this);
			if (!visitor.getFinished())
			{
				if (!GenericList.empty(_children))
				{
					_children.accept(visitor);//recurse nra's and their children
				}
			}
			visitor.pop();
		}

		/// <summary>
		/// Compares the concrete subclasses, not _spanType; instances of any other subclass never
		/// match.
		/// </summary>
		public bool getIsSameSpanTypeAs(SpanReferenceArea other)
		{
			if (other == null)
				return false;

			if (this is SpanReferenceArea_All && other is SpanReferenceArea_All)
			{
				return true;
			}
			if (this is SpanReferenceArea_None && other is SpanReferenceArea_None)
			{
				return true;
			}

			return false;
		}
		/// <summary>
		/// Only the last block of the last area is checked. An empty last area gives false even if
		/// earlier areas hold blocks.
		/// </summary>
		public bool getLastBlockHasKeepWithNextOnPage()
		{
			if (empty())
				return false;

			NormalFlowReferenceArea nfra = (NormalFlowReferenceArea)_children.last();

			if (nfra.empty())
				return false;
			ObjectWithAttributes last_block = nfra.last();
			if (last_block == null)
				return false;
			
			if (!(last_block is BlockLevelNode))
				return false;
			
			if (last_block.getHasKeepWithNextWithinPageOrColumn())
			{
				return true;
			}

			return false;
		}

		public bool getFirstBlockHasKeepWithPrevOnPage()
		{
			if (empty())
				return false;

			NormalFlowReferenceArea nfra = (NormalFlowReferenceArea)_children.first();
			if (nfra.empty())
				return false;
			ObjectWithAttributes first_block = nfra.first();
			if (first_block == null)
				return false;
			if (!(first_block is BlockLevelNode))
				return false;

			if (first_block.getHasKeepWithPrevWithinPage())
			{
				return true;
			}

			return false;
		}


		/// <summary>
		/// Unlike empty(), this checks whether any area actually holds something.
		/// </summary>
		public bool getHasAnyBlocks()
		{
			if (empty())
				return false;

			foreach (NormalFlowReferenceArea nfra in _children)
			{
				if (!nfra.empty())
					return true;
			}

			return false;
		}
		public NormalFlowReferenceArea last()
		{
			if (GenericList.empty(_children))
			{
				return null;
			}
			return (NormalFlowReferenceArea)_children.last();
		}
		/// <summary>
		/// A missing list yields an empty enumerator, so foreach over this object still works.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			if (_children == null)
			{
				return new GenericList().GetEnumerator();
			}

			return (System.Collections.IEnumerator)(_children.GetEnumerator());
		}


		public NormalFlowReferenceArea remove_first()
		{
			if (GenericList.empty(_children))
			{
				return null;
			}
			return (NormalFlowReferenceArea)_children.remove_first();
		}
		public NormalFlowReferenceArea remove_last()
		{
			if (GenericList.empty(_children))
			{
				return null;
			}
			return (NormalFlowReferenceArea)_children.remove_last();
		}
		/// <summary>
		/// An index at or beyond the size throws IndexOutOfRangeException.
		/// </summary>
		public Object getAt(int index)
		{
			if (_children == null ||
				_children.size() <= index)
			{
				throw new IndexOutOfRangeException();
			}
			return _children.getAt(index);
		}


	}
}
