/*
 * Shifts the children of an fo:block sideways so that right-, end- or center-aligned content sits
 * within its parent's width. align decides whether to do this, and alignThisElement computes and
 * applies the offset.
 */
using System;
using ibex4.collections;
using ibex4.formattingobjects;
using ibex4.layout;
using ibex4.logical;
using ibex4.renderer;

namespace ibex4.utils {

/**
 * <p>This deals with fo:block text-align: right</p>
 */
class HorizontalAlignmentHelperForCompositeBlock
{
	private const short ALIGNMENT_PROPERTY_ID = 110;

	#region Constructors

	public HorizontalAlignmentHelperForCompositeBlock()
	{
	}
	#endregion

	public void align(RenderingContext rc, FOBlock comp)
	{
		/*
		 * This is (obviously) turned off because really FOUserAgent
		 * should be queried as to whether the alignment should occur or
		 * not.
		 */
		bool useParentsCalculatedAlignment = true;
		if (true == useParentsCalculatedAlignment) {
		} else {
			string align_cr = comp.@get(ALIGNMENT_PROPERTY_ID).getString(comp);
			ObjectWithAttributes parent = comp.getParent();
			// Without a parent there is no width to align against, so nothing moves.
			if (parent != null) {
				alignThisElement(align_cr, rc, comp, parent);
			}
		}
	} // align

	private void alignThisElement(string align, RenderingContext rc, FOBlock comp, ObjectWithAttributes parent)
	{
		GenericList children = comp.getChildren();
		if (children != null && children.size() > 0) {
			int parentIPD = parent.allocation_inline_progression_dimension;
			int myIPD = comp.allocation_inline_progression_dimension;
			// For example, a parent of 10000 and a block of 7000 give 3000: right or end shifts
			// each child by 3000, and center by 1500 (the halving is integer, so 3001 also gives
			// 1500). A zero or negative difference, or any other alignment value, leaves the
			// children in place.
			int difference = parentIPD - myIPD;

			if ("right".Equals(align) || "end".Equals(align)) {
				if (difference > 0) {
					foreach (ObjectWithAttributes elementBeingLaidOut in comp.getChildren()) {
						elementBeingLaidOut.offsetObject(difference, 0);
					}
				}
			} else if ("center".Equals(align)) {
				if (difference > 0) {
					int gap = difference / 2;
					foreach (ObjectWithAttributes elementBeingLaidOut in comp.getChildren()) {
						elementBeingLaidOut.offsetObject(gap, 0);
					}
				}
			}
		}
	}
} // class HorizontalAlignmentHelperForCompositeBlock
}
