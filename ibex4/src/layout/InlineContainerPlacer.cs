/*
 * Lays out an inline-container as one atomic word on the current line, then lays out its
 * block-level aspect's children inside it. The block aspect is pushed onto the area stack while
 * its children are placed and popped afterwards, so the push and pop must stay paired.
 */
using ibex4.collections;
using ibex4.constants;
using ibex4.formattingobjects;
using ibex4.formattingobjects.inline;
using ibex4.logical;
using ibex4.properties;
using ibex4.properties.generated;
using ibex4.regions;
using ibex4.renderer;
using ibex4.visitors;
namespace ibex4.layout
{
	class InlineContainerPlacer : AbstractInlinePlacer {
		public InlineContainerPlacer() : base(Behaviours.inline_container){}
		public override InlineLevelNode placeNormally(RenderingContext rc, AreaStack stack, Spacing spacing, BlockOrInlineLevelNode prevAreaForSpacing, BlockOrInlineLevelNode node, int current_column_number_zerobased) {
			positionChildren(rc, stack, spacing, node, current_column_number_zerobased);
			return null;
		}

		public override void positionChildren(RenderingContext rc, AreaStack stack, Spacing spacing, BlockOrInlineLevelNode node, int current_column_number_zerobased) {
			FOInlineContainer ic = (FOInlineContainer)node;
			int inferred_width = 0;
            
            // use the inline-container's specified width, if any
            if (ic.getHasProperty((short)100)) {
                // If property 100 is present but resolves to zero or less, the width stays 0 and
                // none of the fallbacks below is tried.
                int width = ic.getOptThenMin((short)100);
                if (width > 0) { inferred_width = width; }
            }else {
                FindSpecifiedWidthVisitor fdsw = new FindSpecifiedWidthVisitor(rc);
                ic.accept(fdsw);
                int specified_width = fdsw.getMinWidth();
                if (specified_width > 0) {
                    inferred_width = specified_width;
                }else{                
                    FORegion r = stack.getRegion();
                    ObjectWithAttributes owa = stack.getReferenceArea();
                    // As a last resort, a width is inferred as for a float; when that is 0 or
                    // wider than the region, a third of the region's width is used instead, e.g.
                    // 450000 gives 150000. With no region, the inferred value stands, even 0.
                    inferred_width = WidthHelper.inferFloatWidth(rc, owa, ic);
                if (r != null) {
                    if (inferred_width == 0 || inferred_width > r.allocation_inline_progression_dimension) {
                        inferred_width = r.allocation_inline_progression_dimension / 3;
                    }
                } // region null check
                } // specified width
            }
            ic.content_inline_progression_dimension = inferred_width;

			FOBlock fob = ic.getBlockLevelAspect();
			ic.allocation_inline_progression_dimension = ic.content_inline_progression_dimension;

			if (fob != null) {
                // Traits are computed before the next line reads the border and padding.
                fob.calcTraits().calcBackgroundTraits();
				ic.allocation_inline_progression_dimension += fob.getBorderAndPaddingInline();
			}
			FOBlock current_block = stack.getBlockNotWrapper();
			// The container is placed as a single word sized by its allocation width, which
			// already includes the block aspect's border and padding.
			placeOneWord(rc, stack, current_block, ic, current_column_number_zerobased);
			if (fob == null) { return; }
			fob.setAreaFieldsAndColorsFrom(ic, false, false);
			fob.content_offset_top_edge = fob.getBorderAndPaddingBefore();
			fob.content_offset_left_edge = fob.getBorderAndPaddingStart();
			// -- width, height
			bool flow_over_pages_and_regions = false;
			// Children get unbounded width and do not flow over pages or regions.
			int width_available = int.MaxValue;
			stack.push(fob);
			// -- layout children
			fob.clearFormattedElements();
			fob.cumulative_block_progression_dimension = 0;
			ChildPlacer.placeChildren(rc, stack, width_available, flow_over_pages_and_regions, spacing, fob, fob, current_column_number_zerobased);
			// pop fob
			stack.pop();
		}
    }// EOC InlineContainerPlacer
}// EON ibex4.layout
