/*
 * Lets SolutionHelper lay out and split a span reference area vertically. It exposes the area's
 * normal flow reference areas as the children to walk, remove or append. It also supplies a new
 * SpanReferenceArea_All as the object for a split remainder, and a span-specific splitting
 * solution.
 */
using ibex4.constants;
using ibex4.formattingobjects;
using ibex4.layout;
using ibex4.collections;
using ibex4.interfaces;
using ibex4.logical;
using ibex4.renderer;

namespace ibex4.regions
{
	internal class SolutionHelperAdaptor_SRA_All : SolutionHelperAdaptor
	{
		SpanReferenceArea _sra;
		public SolutionHelperAdaptor_SRA_All(SpanReferenceArea block)
			: base(block)
		{
			_sra = block;
		}

		public override bool empty()
		{
			return _sra.empty();
		}

		public override ObjectWithAttributes first()
		{
			if (_sra.empty())
			{
				return null;
			}
			return _sra.getNFRA_first();
		}

		public override int getChildElementsSize()
		{
			return _sra.size();
		}

		public override ObjectWithAttributes getChildElementAt(int index)
		{
			return (ObjectWithAttributes)_sra.getAt(index);
		}

		public override ObjectWithAttributes remove_first()
		{
			if (_sra == null || _sra.empty())
			{
				return null;
			}
			return _sra.remove_first();
		}

		public override bool getTypeCannotBeSplit(ObjectWithAttributes obj)
		{
			// Floats are treated as unsplittable; any other child may be split.
			if (obj is FOFloatBase) return true;

			return false;
		}

		public override BlockLevelNode createObjectOfSameClass(RenderingContext rc)
		{
			return new SpanReferenceArea_All(rc);
		}
		public override void addChildElementToHeadElement(BlockLevelNode head, ObjectWithAttributes child)
		{
			// A head or child of any other type is ignored silently rather than added.
			if (!(head is SpanReferenceArea) || !(child is NormalFlowReferenceArea))
			{
				return;
			}

			SpanReferenceArea head_nra = (SpanReferenceArea)head;
			head_nra.push_back((NormalFlowReferenceArea)child);
		}

		public override Solution getClassSpecificSolution()
		{
			return new SpanReferenceAreaSplittingSolution(_sra);
		}

	}
}
