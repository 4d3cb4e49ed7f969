/*
 * Decides whether white-space collapsing removes a marker at the start of an inline region from a
 * line, and never lets white-space handling stop a new line from being made.
 */
using ibex4.collections;
using ibex4.constants;
using ibex4.destinations;
using ibex4.exceptions;
using ibex4.formattingobjects;
using ibex4.formattingobjects.inline;
using ibex4.logical;
using ibex4.properties.generated;
using ibex4.renderer;
using ibex4.rct;
using ibex4.interfaces;
namespace ibex4.layout
{
    abstract class InlineMarkerAtStartBehaviour : InlineMarkerPlacerBehaviour {
        protected InlineMarkerAtStartBehaviour() : base() {}
		public override bool getIsSuppressedByWhiteSpaceCollapse(FOLine currentLine, InlineLevelNode word) {
			if(currentLine == null) { return false; }
				ibex4.formattingobjects.FOBlock l_block = (ibex4.formattingobjects.FOBlock)currentLine.getParent();
				eWhitespaceCollapse whitespace_collapse = l_block.getWhitespaceCollapse();
				// Only a block whose white-space collapse is collapse can suppress the marker;
				// with any other value, or with no line, the marker stays.
				if(eWhitespaceCollapse.collapse != whitespace_collapse) {
					return false;
				}
                return !getStartOrEndMarkerIsRetained(word);
		}

		public override bool getWhitespaceTreatmentPreventsCreationOfNewLine(FOBlock block, InlineLevelNode word) {
			return false;
		}
    }// EOC InlineMarkerAtStartBehaviour
}// EON ibex4.layout
