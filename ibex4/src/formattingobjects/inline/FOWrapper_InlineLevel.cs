/*
 * A wrapper inline renders even when empty if it has a bookmark-title or stroke-width property;
 * otherwise the base inline rule decides.
 */
using ibex4.renderer;
using ibex4.constants;

namespace ibex4.formattingobjects.inline {
	internal class FOWrapper_InlineLevel : FOInline {
		public FOWrapper_InlineLevel(RenderingContext rc) : base(rc) {}
		
		public override bool getRenderEvenIfEmpty() {
			if (getHasProperty((int) keyword_type.bookmark_title)) {
				return true;
			}
			if (getHasProperty((int) keyword_type.stroke_width)) {
				return true;
			}
			return base.getRenderEvenIfEmpty();
		}
	}
}
