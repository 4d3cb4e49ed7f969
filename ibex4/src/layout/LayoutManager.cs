/*
 * Positions block-level areas inside the current reference area and lays out whole regions.
 * positionChildBlock is the per-block entry point. In-flow blocks get their offsets and sizes from
 * positionChildBlockImpl, with an extra placement step for block containers, while absolutely
 * positioned block containers place themselves. After that, the block's logical page number is
 * recorded and its footnotes are copied to the region. Non-float blocks are then moved past floats
 * they clear and narrowed or shifted around side floats, using the offsets set earlier, so the
 * order of these steps matters. layout_region and layout_footnote_region hand their blocks to a
 * fresh PositionAndSplitHelper, can then log overflow, and keep no state between calls.
 */
using System;
using ibex4.collections;
using ibex4.formattingobjects;
using ibex4.formattingobjects.tables;
using ibex4.hyperobjects;
using ibex4.interfaces;
using ibex4.logical;
using ibex4.properties;
using ibex4.regions;
using ibex4.renderer;

namespace ibex4.layout
{
    /// <summary>
    /// Has no fields; the static methods work on the block passed in, and the two instance methods
    /// create their helpers on each call.
    /// </summary>
    internal class LayoutManager
    {
        /// <summary>
        /// Calculate the position of a child block, plus any adjustments needed to left
        /// and right because of sidefloats.
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="stack"></param>
        /// <param name="block"></param>
        /// <param name="cumulativeBlockProgressionDimension"></param>
        /// <param name="current_column_number_zerobased"></param>
        public static void positionChildBlock(RenderingContext rc, AreaStack stack, BlockLevelNode block, int cumulativeBlockProgressionDimension, int current_column_number_zerobased)
        {
            // Taken from the stack at the start so that the footnote copy below goes to the region
            // currently being laid out.
            FORegion containingRegion = stack.getRegion();

            // An absolutely positioned block that is not an FOBlockContainer gets no placement
            // step here; only the later steps run for it.
            if (!block.getIsAbsolutelyPositioned())
            {
                positionChildBlockImpl(rc, stack, block, cumulativeBlockProgressionDimension, current_column_number_zerobased);

                if (block is FOBlockContainer)
                {
                    FOBlockContainer cont = (FOBlockContainer)block;
                    // Called only for in-flow containers, after positionChildBlockImpl has set the
                    // block's offsets and dimensions.
                    cont.placeBlockNotPositionedByUserButRotated(rc, stack);
                }
            }
            else
            {
                if (block is FOBlockContainer)
                {
                    FOBlockContainer cont = (FOBlockContainer)block;
                    cont.placeBlockPositionedByUser(rc, stack);
                }
            }

            if (block is ABlockWhichNeedsToKnowThePageItIsOn)
            {
                // setPageBlockIsOn repeats this type test, so the test here only decides whether
                // the call is made.
                setPageBlockIsOn(rc, block);
            }

            if (block is IContainFootnotesOrMarginalia)
            {
                IContainFootnotesOrMarginalia c = (IContainFootnotesOrMarginalia)block;
                // Footnotes go to the region captured at the start of this method.
                c.copyFootnotesToFootnoteRegion(rc, containingRegion);
            }

            // Floats themselves are neither cleared nor wrapped here. Clearing runs before the
            // width change, so side-float intrusion is measured at the block's position after
            // clearing.
            if (!(block is FOFloatBase))
            {
                moveDownPastFloatsForClear(rc, stack, block);
                changeWidthForFloats(rc, stack, block);
            }
        }

        private static void moveDownPastFloatsForClear(RenderingContext rc, AreaStack stack, ObjectWithAttributes block)
        {
            // Property 128 is read as its specified text with units. "auto" returns at once; any
            // other value is passed unchanged to FloatHelper.adjustForClear along with the stack's
            // reference area.
            Property p = block.get((short)128);
            string clearvalue = p.getSpecifiedWithUnits();
            if ("auto".Equals(clearvalue))
            {
                return;
            }
            FloatHelper fh = rc.getFloatHelper();
            ObjectWithAttributes ref_area = stack.getReferenceArea();
            fh.adjustForClear(rc, stack, ref_area, clearvalue, block);
        }

        /// <summary>
        /// Returns the largest intrusion of any side float that is effectively on the left and
        /// overlaps the block vertically; for intrusions of 20 and 35 it returns 35. It returns 0
        /// when the block has no containing reference area or no such float. It uses the block's
        /// own containing reference area, whereas changeWidthForFloats uses the stack's.
        /// </summary>
        public static int getMaxStartIntrusion(RenderingContext rc, AreaStack stack, ObjectWithAttributes block)
        {
            int intrusion = 0;
            ObjectWithAttributes ref_area = block.getContainingReferenceArea();
            if (ref_area != null)
            {
                GenericList floats = ref_area.getFloatsDescendantFromThisRefArea();
                if (!GenericList.empty(floats))
                {
                    foreach (ObjectWithAttributes o in floats)
                    {
                        if (o is FOFloat_Side)
                        {
                            FOFloat_Side f = (FOFloat_Side)o;
                            bool isLeft = f.getIsEffectivelyLeft(rc);
                            if (isLeft)
                            {
                                if (f.getOverlapsVertically(stack, block))
                                {
                                    int this_intrusion = FloatHelper.intrusion(rc, stack, f, block);
                                    if (this_intrusion > intrusion)
                                    {
                                        intrusion = this_intrusion;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return intrusion;
        }

        /// <summary>
        /// Narrows or moves a block so that it sits beside or below side floats, depending on its
        /// wrap option. It first finds the widest left and widest right intrusion and the float
        /// causing each. Because the comparison is strict, on a tie the float earlier in the list
        /// stays recorded.
        /// </summary>
        private static void changeWidthForFloats(RenderingContext rc, AreaStack stack, ObjectWithAttributes block)
        {
            ObjectWithAttributes ref_area = stack.getReferenceArea();
            if (ref_area == null)
            {
                return;
            }
            GenericList floats = ref_area.getFloatsDescendantFromThisRefArea();
            if (GenericList.empty(floats))
            {
                return;
            }
            int left_intrusion = 0;
            int right_intrusion = 0;

            FOFloat_Side leftFOFloatSide = null; //the FO:Float-Side responsible for the left intrusion (if any)
            FOFloat_Side rightFOFloatSide = null; //the FO:Float-Side responsible for the right intrusion (if any)
            foreach (ObjectWithAttributes o in floats)
            {
                if (o is FOFloat_Side)
                {
                    FOFloat_Side f = (FOFloat_Side)o;
                    bool isLeft = f.getIsEffectivelyLeft(rc);
                    if (isLeft)
                    {
                        if (f.getOverlapsVertically(stack, block))
                        {
                            int this_intrusion = FloatHelper.intrusion(rc, stack, f, block);
                            if (this_intrusion > left_intrusion)
                            {
                                left_intrusion = this_intrusion;
                                leftFOFloatSide = f;
                            }
                        }
                    }
                    else
                    {
                        if (f.getOverlapsVertically(stack, block))
                        {
                            int this_intrusion = FloatHelper.intrusion(rc, stack, f, block);
                            if (this_intrusion > right_intrusion)
                            {
                                right_intrusion = this_intrusion;
                                rightFOFloatSide = f;
                            }
                        }
                    }
                }
            }

            // No side float overlaps the block, so the wrap option is never read.
            if (left_intrusion == 0 && right_intrusion == 0)
            {
                return;
            }

            // Property 130 picks the wrapping mode. "auto" becomes "block" for reference areas and
            // "line" for every other block.
            string wrapOption = block.get((short)130).getSpecifiedWithUnits();

            if ("auto".Equals(wrapOption))
            {
                if (block is AReferenceArea)
                {
                    wrapOption = "block";
                }
                else
                {
                    wrapOption = "line";
                }
            }
            if ("none".Equals(wrapOption))
            {
                return; //block does not interact with side floats
            }

            // A table that asks for "line" is handled as "block", so a table is only ever narrowed
            // or moved as a whole.
            if ("line".Equals(wrapOption) && block is FOTable)
            {
                wrapOption = "block";
            }

            //"line" or "indent" require some help from the LineArea.
            //(Since we are rearranging the block, not the lineareas inside it.)
            if ("line".Equals(wrapOption))
            {
                return;
            }
            if ("indent".Equals(wrapOption))
            {
                return;
            }

            // Only "block" reaches the adjustments below; any other unrecognised value leaves the
            // block unchanged. Indent caches are invalidated before any offset or width changes.
            if ("block".Equals(wrapOption))
            {
                //WRAP BLOCKS AROUND
                block.invalidateIndentCaches();

                // The left and right cases run one after the other, so a block with floats on both
                // sides can be adjusted twice.
                if (left_intrusion > 0)
                {
                    if (getBlockFitsWithSideFloat(stack, ref_area, block, left_intrusion))
                    { //BLOCK FITS WITH THE SIDE FLOAT -- WRAP IT AROUND IT
                        // Fits on the left: the left edge moves right by the intrusion and both
                        // widths shrink by the same amount, so the right edge stays where it was.
                        // With intrusion 30, offset 10 and width 400, the block ends up at offset
                        // 40 with width 370; start_encroachment records the 30.
                        block.allocation_offset_left_edge += left_intrusion;
                        block.allocation_inline_progression_dimension -= left_intrusion; 
                        block.content_inline_progression_dimension -= left_intrusion;

                        block.start_encroachment = left_intrusion;
                    }
                    else
                    { //BLOCK DOESN'T FIT WITH THE SIDE FLOAT -- MOVE BLOCK SO IT TOUCHES IT
                        // With no recorded float there is no edge to move to, so the block keeps
                        // its position.
                        if (leftFOFloatSide != null)
                        {
                            //unoffset the float's position within the refarea, to get a refarea-relative float position
                            int this_float_bottom = leftFOFloatSide.getCumulativeOffsetFromReferenceAreaV(stack) +
                                                    leftFOFloatSide.allocation_block_progression_dimension;

                            //unoffset the block
                            int this_block_top = block.getCumulativeOffsetFromReferenceAreaV(stack);

                            // Example: a float at 100 with height 50 ends at 150. A block top at
                            // 120 gives 150 - 120 + 1 = 31, which is added to the block's top
                            // offset.
                            int shift_up_dist = this_float_bottom - this_block_top + 1;

                            //CHANGE BLOCK POSITION   
                            block.allocation_offset_top_edge += shift_up_dist;
                        }
                    }
                }
                if (right_intrusion > 0)
                {
                    if (getBlockFitsWithSideFloat(stack, ref_area, block, right_intrusion))
                    { //BLOCK FITS WITH THE SIDE FLOAT -- WRAP IT AROUND IT
                        // Fits on the right: only the widths shrink, the left edge is unchanged,
                        // and end_encroachment records the amount.
                        block.allocation_inline_progression_dimension -= right_intrusion;
                        block.content_inline_progression_dimension -= right_intrusion;

                        block.end_encroachment = right_intrusion;
                    }
                    else
                    { //BLOCK DOESN'T FIT WITH THE SIDE FLOAT -- MOVE BLOCK SO IT TOUCHES IT
                        if (rightFOFloatSide != null)
                        {
                            //unoffset the float's position within the refarea, to get a refarea-relative float position
                            int this_float_top = rightFOFloatSide.getCumulativeOffsetFromReferenceAreaV(stack) +
                                                    rightFOFloatSide.allocation_block_progression_dimension;

                            //unoffset the block
                            int this_block_bottom = block.getCumulativeOffsetFromReferenceAreaV(stack);

                            // The value is the float's offset plus height minus the block's top. A
                            // float at 100 with height 50 and a block at 120 give 30, which is
                            // added to the block's top offset.
                            int shift_down_dist = this_float_top - this_block_bottom;

                            //CHANGE BLOCK POSITION   
                            block.allocation_offset_top_edge += shift_down_dist;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a block fits beside a float by checking that its left offset plus its
        /// width plus the float's intrusion is strictly less than the reference area's content
        /// width. With offset 0, width 300, intrusion 100 and an area 500 wide it fits (400 &lt;
        /// 500); with width 400 it does not.
        /// </summary>
        private static bool getBlockFitsWithSideFloat(AreaStack stack, ObjectWithAttributes containing_ref,
                                                        ObjectWithAttributes block, int float_intrusion_from_ref_area)
        {
            // For an FOBlock the width comes from property 100: first the component the code calls
            // opt, unless it is auto, then the min component, unless that is auto. With neither
            // available the width counts as 0. Other blocks use their current allocation width.
            int specified_block_width = 0;
            if (block is FOBlock)
            {
                if (block.getHasProperty(100))
                {
                    Property inline_prop = block.get((short)100);
                    Property opt_prop = inline_prop.get(285);
                    Property min_prop = inline_prop.get(283);

                    if (!opt_prop.getIsAuto(block))
                    {
                        specified_block_width = opt_prop.getMps(block);
                    }
                    else if (!(min_prop.getIsAuto(block)))
                    {
                        specified_block_width = min_prop.getMps(block);
                    }
                }
            }
            else
            {
                specified_block_width = block.allocation_inline_progression_dimension;
            }

            int positionLeftEdge = block.getCumulativeOffsetFromReferenceAreaH(stack);
            if ((positionLeftEdge + specified_block_width + float_intrusion_from_ref_area) <
                containing_ref.content_inline_progression_dimension)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Records the logical page number on blocks that need it, but only when the rendering
        /// context has a logical page.
        /// </summary>
        private static void setPageBlockIsOn(RenderingContext rc, ObjectWithAttributes block)
        {
            if (block is ABlockWhichNeedsToKnowThePageItIsOn)
            {
                LogicalPage logicalPage = rc.getLogicalPage();
                if (logicalPage != null)
                {
                    bool ignore_when_outside_region = false;
                    // The region-bounds test applies only to unrotated blocks; a rotated block
                    // always gets the page number.
                    if (block.getCumulativeRotationDegreesFromRegion() == 0)
                    { //if rotated, must compare bottom not top
                        FORegion fo_region = block.getContainingRegion();
                        if (fo_region != null)
                        {
                            int region_bpd = fo_region.allocation_block_progression_dimension;
                            int offset = block.getCumulativeOffsetFromRegionV(null);
                            // An offset exactly equal to the region's height still counts as
                            // inside; only an offset beyond it is skipped.
                            if (offset > region_bpd)
                            {
                                ignore_when_outside_region = true; // because anchors of
                                // anchored objects are
                                // very often beyond the
                                // edge of the page;
                            }
                        }
                    }
                    if (!ignore_when_outside_region)
                    {
                        ABlockWhichNeedsToKnowThePageItIsOn abwntptiio = (ABlockWhichNeedsToKnowThePageItIsOn)block;
                        abwntptiio.setLogicalPageOnWhichMarkerOccurs(logicalPage.getPageNumberLogical());
                    }
                }
            }
        }

        /// <summary>
        /// Lays out the stack's region through a new PositionAndSplitHelper. If overflow logging is
        /// on, it then checks overflowBlocks for that region; fo_region is used only for this
        /// logging.
        /// </summary>
        public void layout_region(RenderingContext rc, AreaStack stack, GenericList blocks, GenericList overflowBlocks, 
                                  GenericList pendingFootnotesGoHere, bool data_is_complete)
        {
            FORegion fo_region = stack.getRegion();
            // A new Spacing and helper are made on each call, so nothing carries over from one
            // region to the next.
            Spacing spacing = new Spacing(true);

            PositionAndSplitHelper psph = new PositionAndSplitHelper();
            psph.layout_region(stack, overflowBlocks, rc, blocks, spacing, pendingFootnotesGoHere, data_is_complete);

            if (rc.Settings.LogOverflow)
            {
                HyperObjectsOverflowChecker o = rc.getHyperObjectsOverflowChecker();
                o.checkOverflowAndLog(rc, fo_region, overflowBlocks);
            }
        }

        /// <summary>
        /// Same as layout_region, except that the helper's layout_footnotes method does the
        /// placing.
        /// </summary>
        public void layout_footnote_region(RenderingContext rc, AreaStack stack, 
            GenericList blocks, GenericList overflowBlocks, GenericList pendingFootnotesGoHere, 
            bool data_is_complete)
        {
            FORegion fo_region = stack.getRegion();
            Spacing spacing = new Spacing(true);

            PositionAndSplitHelper psph = new PositionAndSplitHelper();
            psph.layout_footnotes(stack, overflowBlocks, rc, blocks, spacing, pendingFootnotesGoHere, data_is_complete);

            if (rc.Settings.LogOverflow)
            {
                HyperObjectsOverflowChecker o = rc.getHyperObjectsOverflowChecker();
                o.checkOverflowAndLog(rc, fo_region, overflowBlocks);
            }
        }

        /// <summary>
        /// Calculates the offsets and dimensions of a block that is not absolutely positioned,
        /// taking account of its indents, borders, padding and rotation.
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="stack"></param>
        /// <param name="block"></param>
        /// <param name="cumulative_block_progression_dimension"></param>
        /// <param name="current_column_number_zerobased"></param>
        private static void positionChildBlockImpl(RenderingContext rc, AreaStack stack, BlockLevelNode block, 
                    int cumulative_block_progression_dimension, int current_column_number_zerobased)
        {
            //Note: Could avoid doing this by caching indent values but that would take up
            //extra memory, so it's a time / memory tradeoff.
            block.preprocessingBeforeCalculatingIndents(rc);

            // The same component of property 100 that getBlockFitsWithSideFloat reads first. When
            // it is auto, the width may still come from columns or span below.
            Property iopt_prop = block.get((short)100).get(285);
            ObjectWithAttributes parent = block.getParent();
            ObjectWithAttributes ref_area = stack.getReferenceArea();

            bool block_width_is_auto = iopt_prop.getIsAuto(block);
            int specified_block_width = 0;
            if (!block_width_is_auto)
            {
                //Might be a table extending slightly off the page
                specified_block_width = iopt_prop.getMps(block);
                block.getBorderAndPaddingInline();
                // An explicit width goes through getMaxWidthFitsWithinParentWidth, which also
                // receives the absolutely-positioned flag, before it is used.
                specified_block_width = block.getMaxWidthFitsWithinParentWidth(
                    block.getIsAbsolutelyPositioned(), specified_block_width);
            }
            else if (block.getCanCalculateOwnWidthFromColumns())
            {
                specified_block_width = block.getOwnWidthFromColumns();
                // A width from columns or span counts only if it is positive; 0 or less leaves the
                // width auto, so the block fills the reference area.
                if (specified_block_width > 0)
                {
                    block_width_is_auto = false;
                }
            }
            else if (block.getCanCalculateOwnWidthFromSpan())
            {
                specified_block_width = block.getOwnWidthFromSpan(current_column_number_zerobased, stack);
                if (specified_block_width > 0)
                {
                    block_width_is_auto = false;
                }
            }

            // Offsets are relative to the parent, so the parent's start indent (its end indent for
            // right-to-left blocks) is subtracted below. A parent that is a reference area, or no
            // parent at all, contributes 0.
            int parentStart = 0;

            if (parent != null)
            {
                if (!(parent is AReferenceArea))
                {
                    parentStart = parent.getIndentStart();
                    if (block.traits_rtl)
                    {
                        parentStart = parent.getIndentEnd();
                    }
                }
            }

            int leftIndent;
            int rightIndent;
            int leftSpace;
            int rightSpace;
            int blockIndentStart;
            int blockIndentEnd;

            leftIndent = block.getIndentStart();
            rightIndent = block.getIndentEnd();

            // leftSpace and rightSpace hold the before and after border plus padding, and are
            // added to the block-progression size below.
            leftSpace = block.getBorderAndPaddingBefore();
            rightSpace = block.getBorderAndPaddingAfter();

            blockIndentStart = block.getBorderAndPaddingStart();
            blockIndentEnd = block.getBorderAndPaddingEnd();

            int allocationIndent;
            int offsetIndent;

            // For right-to-left blocks the end border and padding are on the left, so the two
            // inline amounts swap roles.
            if (block.traits_rtl)
            {
                allocationIndent = blockIndentEnd;
                offsetIndent = blockIndentStart;
            }
            else
            {
                allocationIndent = blockIndentStart;
                offsetIndent = blockIndentEnd;
            }

            if (block is AReferenceArea)
            {
                // Called for reference areas before content_block_progression_dimension is read
                // below.
                block.setBlockProgressionDimensionIfSpecified(false);
            }

            // Set before the rotation branches because the 90 and 270 degree auto-width case reads
            // this top offset.
            block.allocation_offset_top_edge = cumulative_block_progression_dimension + block.space_before;
            // Only 0, 90, 180 and 270 are handled; any other value leaves every dimension as it
            // was, apart from this top offset.
            int deg = block.getRotationDegreesChecked();

            if (deg == 0 || 180 == deg)
            {
                if (block_width_is_auto)
                {
                    // An auto width fills the reference area minus both indents; an area 500 wide
                    // with indents of 20 and 30 gives 450.
                    block.content_inline_progression_dimension = (ref_area.content_inline_progression_dimension -
                                                      leftIndent
                                                      - rightIndent);
                }
                else
                {
                    block.content_inline_progression_dimension = specified_block_width;
                }
                // The allocation adds both inline borders and paddings: 450 with 5 on each side
                // gives 460.
                block.allocation_inline_progression_dimension = (block.content_inline_progression_dimension
                                                                 + allocationIndent + offsetIndent);

                block.allocation_block_progression_dimension = (block.content_block_progression_dimension
                                                                + leftSpace + rightSpace);

                // These three steps make the allocation offset relative to the parent and the
                // content offset relative to the allocation. With leftIndent 40, parentStart 10
                // and allocationIndent 5, the content offset is first 30, the allocation offset
                // 25, and the content offset then 5, which always equals allocationIndent.
                block.content_offset_left_edge = leftIndent - parentStart;
                block.allocation_offset_left_edge = block.content_offset_left_edge - allocationIndent;
                block.content_offset_left_edge = block.content_offset_left_edge - block.allocation_offset_left_edge;

                block.allocation_offset_top_edge = cumulative_block_progression_dimension + block.space_before;
                // Content starts below the before border and padding.
                block.content_offset_top_edge = leftSpace;

                if (180 == deg)
                {
                    // For 180 degrees the origin is the content corner opposite its top left; with
                    // offset 5 and width 450, x is 455.
                    block.content_origin_offset_x = block.content_offset_left_edge + block.content_inline_progression_dimension;
                    block.content_origin_offset_y = block.content_offset_top_edge + block.content_block_progression_dimension;
                    block.content_rotation_ccw_degrees = 180f;
                }
            }
            else if (90 == deg || 270 == deg)
            {
                // When rotated by 90 or 270, the inline and block directions swap. The explicit
                // width becomes the block's height plus the inline borders and paddings, and its
                // allocated width is the reference width minus indents plus those borders and
                // paddings.
                if (!block_width_is_auto)
                {
                    block.content_inline_progression_dimension = specified_block_width;
                    block.allocation_block_progression_dimension =
                        block.content_inline_progression_dimension + allocationIndent + offsetIndent;
                    block.allocation_inline_progression_dimension = (ref_area.content_inline_progression_dimension
                                                                     - leftIndent - rightIndent
                                                                     + allocationIndent + offsetIndent);
                    block.content_block_progression_dimension = block.allocation_inline_progression_dimension -
                                                                leftSpace - offsetIndent;
                }
                else
                {
                    // With an auto width the rotated block takes the whole reference width, and
                    // its extent in the rotated direction is limited by the ancestor reference
                    // area found below.
                    block.allocation_inline_progression_dimension = (ref_area.content_inline_progression_dimension);
                    block.content_block_progression_dimension = (ref_area.content_inline_progression_dimension -
                                                                 leftIndent
                                                                 - rightIndent);
                    GenericList parentsToRegion = block.getParentsToRegion().reversed();
                    ObjectWithAttributes parent_ref_area = null;
                    // Takes the first reference area in the reversed ancestor list that is not the
                    // block itself and has a non-zero height, falling back to the containing
                    // region.
                    foreach (ObjectWithAttributes o in parentsToRegion)
                    {
                        if (!Object.ReferenceEquals(o, block))
                        {
                            if (o is AReferenceArea && o.content_block_progression_dimension != 0)
                            {
                                parent_ref_area = o;
                                break;
                            }
                        }
                    }
                    if (parent_ref_area == null)
                    {
                        parent_ref_area = block.getContainingRegion();
                    }

                    //this is essentially a max-height constraint - drop overflow
                    block.allocation_block_progression_dimension =
                            parent_ref_area.content_block_progression_dimension - block.allocation_offset_top_edge;
                    // With a parent reference area 800 high and a top offset of 120, the height is
                    // 680, which also becomes the content width.
                    block.content_inline_progression_dimension = block.allocation_block_progression_dimension;
                }
                // The block-progression size is locked in both rotated cases once it has been set
                // here.
                block.setBPDLocked(true);

                // Same parent-relative start as in the unrotated case: leftIndent 40, parentStart
                // 10 and allocationIndent 5 give an allocation left edge of 25.
                int blockStart = leftIndent - parentStart;

                block.allocation_offset_left_edge = blockStart - allocationIndent;
                if (90 == deg)
                {
                    // For 90 degrees, origin x is leftIndent minus the allocation edge (15 in that
                    // example), and y lies below the content top offset by leftSpace plus the
                    // content width.
                    block.content_origin_offset_x = leftIndent - block.allocation_offset_left_edge;
                    block.content_origin_offset_y = block.content_offset_top_edge + leftSpace + block.content_inline_progression_dimension;
                    block.content_rotation_ccw_degrees = 90f;
                }
                else if (270 == deg)
                {
                    // For 270 degrees, x also adds the content height, and y is negative: the
                    // origin sits above the allocation top by the content top offset plus
                    // leftSpace.
                    block.content_origin_offset_x = leftIndent - block.allocation_offset_left_edge + block.content_block_progression_dimension;
                    block.content_origin_offset_y = -block.content_offset_top_edge - leftSpace;
                    block.content_rotation_ccw_degrees = 270f;

                }
            }
        }
    }
}
