using ibex4.collections;
using ibex4.constants;
using ibex4.formattingobjects;
using ibex4.formattingobjects.inline;
using ibex4.logical;
using ibex4.properties.generated;
using ibex4.renderer;
namespace ibex4.layout
{
	/// FOFloatAnchor's placement behaviour.
	class InlineFloatAnchorPlacer : AbstractInlinePlacer {
		public InlineFloatAnchorPlacer() : base(Behaviours.floatanchor){
		} // ctor

		private void placeFloat(RenderingContext rc, AreaStack stack, ObjectWithAttributes ref_area, FOBlock block, FOFloatBase flot, int inferred_float_width, int current_column_number_zerobased){
			FloatHelper fh = rc.getFloatHelper();
			fh.placeFloat(rc, stack, ref_area, block, flot, inferred_float_width, current_column_number_zerobased);
		} // placeFloat

		/// @param node a FOFloatAnchor_InlineLevel
		/// @param prevAreaForSpacing not applicable for FOFloatAnchor
		/// @return the node returned by placing the anchor
		public override InlineLevelNode placeNormally(RenderingContext rc, AreaStack stack, Spacing spacing, BlockOrInlineLevelNode prevAreaForSpacing, BlockOrInlineLevelNode node, int current_column_number_zerobased){
			FOFloatAnchor_InlineLevel anchor = (FOFloatAnchor_InlineLevel)node;
			FOBlock fob = stack.getBlockNotWrapper();
			ObjectWithAttributes owa = stack.getReferenceArea();
			FOFloatBase flot = null;
			FOLine current_line = fob.getActiveLine();
			InlineLevelNode return_node = null;
			
			flot = anchor.getFloat();
			bool is_right = flot.getIsEffectivelyRight(rc);
			bool is_left = flot.getIsEffectivelyLeft(rc);
			int inferred_float_width = WidthHelper.inferFloatWidth(rc, owa, flot);
			
			// The anchor stays unplaced until placeAnchor has put it on the line.
			anchor.setIsPlaced(false);
			
            // With no active line, a left or right float is placed before its anchor. A float that
            // is neither left nor right is not placed here.
            if(current_line == null) {
                if(is_left || is_right) {
                    placeFloat(rc, stack, owa, fob, flot, inferred_float_width, current_column_number_zerobased);
                } // place float
                return_node = placeAnchor(rc, stack, spacing, fob, anchor, current_column_number_zerobased);
			}else {
				int word_width = current_line.getSumOfWords();
				int line_width_available = getLineWidthAvailable(current_line);
				// This is the room left after the words and the float. For example, 400000
				// available, 250000 of words and a 100000 float leave 50000. Zero still counts as
				// fitting.
				int line_width_possible = line_width_available - word_width - inferred_float_width;

				if(line_width_possible >= 0) {
					// there is room on the current line, and the float fits into the remaining bit of space
					if(is_left && current_line.start_encroachment > 0) {
						// case two: place anchor, place float, and increase encroachment
						return_node = placeAnchor(rc, stack, spacing, fob, anchor, current_column_number_zerobased);
						placeFloat(rc, stack, owa, fob, flot, inferred_float_width, current_column_number_zerobased);
						// slide new guard band over
						current_line.start_encroachment += flot.allocation_inline_progression_dimension;
					}else if(is_right && current_line.end_encroachment > 0) {
						// case three: place anchor, place float
						return_node = placeAnchor(rc, stack, spacing, fob, anchor, current_column_number_zerobased);
						placeFloat(rc, stack, owa, fob, flot, inferred_float_width, current_column_number_zerobased);
					}else {
						// case four: place float, set relevant encroachment, place anchor
						placeFloat(rc, stack, owa, fob, flot, inferred_float_width, current_column_number_zerobased);

						// Here the encroachment on the float's side was not positive, so it is set
						// rather than added to.
						if(is_left) {
							current_line.start_encroachment = inferred_float_width;
						}else if(is_right) {
							current_line.end_encroachment = inferred_float_width;
						}
						return_node = placeAnchor(rc, stack, spacing, fob, anchor, current_column_number_zerobased);
					} // is left/right and line encroachments?
				}else {
					// case five: there is not enough room on the current line, so finish it off and place beyond
					return_node = placeAnchor(rc, stack, spacing, fob, anchor, current_column_number_zerobased);
					placeFloat(rc, stack, owa, fob, flot, inferred_float_width, current_column_number_zerobased);
					// get line-height to measure descent out from origin
					LineHeightProperty lhp = (LineHeightProperty)current_line.get((short)105);
					// The float is moved down so it starts no higher than the line's origin plus
					// component 285 of the line-height. For example, origin 20000 plus 12000 gives
					// 32000, so a float at 25000 is offset by 7000.
					int component_descent = lhp.get(285).getMps(current_line);
				    int origin_of_current_ref_area = current_line.getCumulativeOffsetFromReferenceAreaV(null);
                    int line_ascent_in_mpt = origin_of_current_ref_area + component_descent;
					// offset down this float if it starts above the component line
					int offv = flot.getCumulativeOffsetFromReferenceAreaV(null);
					if(offv < line_ascent_in_mpt) {
						flot.offsetObject(0, line_ascent_in_mpt - offv);
					}
				} // fits on current line?
			} // current line null?
			return return_node;
		} // placeNormally

		/// <summary>
		/// Returns placeOneWord's result. The anchor counts as placed once it has been put on the
		/// line.
		/// </summary>
		private InlineLevelNode placeAnchor(RenderingContext rc, AreaStack stack, Spacing spacing, FOBlock block, FOFloatAnchor_InlineLevel anchor, int current_column_number_zerobased){
			InlineLevelNode return_node = placeOneWord(rc, stack, block, anchor, current_column_number_zerobased);
			anchor.setIsPlaced(true);
			return return_node;
		} // placeAnchor 	
    }// EOC InlineFloatAnchorPlacer
}// EON ibex4.layout
