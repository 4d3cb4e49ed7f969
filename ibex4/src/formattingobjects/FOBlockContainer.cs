using System;
using ibex4.renderer;
using ibex4.collections;
using ibex4.logical;
using ibex4.constants;
using ibex4.layout;
using ibex4.utils;
using ibex4.regions;

using ibex4.destinations.pdf;
using ibex4.destinations.pdf.writers;
using ibex4.logging;

using ibex4.interfaces;

namespace ibex4.formattingobjects {
/// <summary>
///     <name>block-container</name>
///     <content-model>(%block;)* </content-model>
///     <attributes>
///         <attribute-set ref="common-border-padding-background"/>
///         <attribute-set ref="common-relative-position"/>
///         <attribute-set ref="common-aural"/>
///         <attribute-set ref="common-absolute-position"/>
///         <attribute name="width">
///             <datatype ref="length-range"/>
///             <default-value>auto</default-value>
///         </attribute>
///         <attribute name="height">
///             <datatype ref="length-range"/>
///             <default-value>auto</default-value>
///         </attribute>
///         <attribute name="top">
///             <datatype ref="length-percentage-range"/>
///             <default-value>auto</default-value>
///         </attribute>
///         <attribute name="bottom">
///             <datatype ref="length-percentage-range"/>
///             <default-value>auto</default-value>
///         </attribute>
///         <attribute name="left">
///             <datatype ref="length-percentage-range"/>
///             <default-value>auto</default-value>
///         </attribute>
///         <attribute name="right">
///             <datatype ref="length-percentage-range"/>
///             <default-value>auto</default-value>
///         </attribute>
///         <attribute name="max-height">
///             <datatype ref="length-percentage"/>
///             <default-value>none</default-value>
///         </attribute>
///         <attribute name="min-height">
///             <datatype ref="length"/>
///             <default-value>0pt</default-value>
///         </attribute>
///         <attribute name="max-width">
///             <datatype ref="length-percentage"/>
///             <default-value>none</default-value>
///         </attribute>
///         <attribute name="min-width">
///             <datatype ref="length"/>
///             <default-value>0pt</default-value>
///         </attribute>
///         <attribute name="reference-orientation">
///             <datatype ref="integer"/>
///             <default-value>0</default-value>
///         </attribute>
///         <attribute name="overflow">
///             <datatype ref="overflow"/>
///             <default-value>visible</default-value>
///         </attribute>
///         <attribute name="position">
///             <datatype ref="positiondatatype"/>
///             <default-value>static</default-value>
///         </attribute>
///         <attribute name="display-align">
///             <datatype ref="display-align"/>
///             <default-value>auto</default-value>
///         </attribute>
///         <attribute name="padding-before.conditionality">
///             <datatype ref="padding-conditionality"/>
///             <default-value>discard</default-value>
///         </attribute>
///         <attribute name="padding-after.conditionality">
///             <datatype ref="padding-conditionality"/> 
///             <default-value>discard</default-value>
///         </attribute>
///     </attributes>
/// </summary>
/// <remarks>
/// Differences between fo:block-container and fo:block
/// <list onlycaps="true">
///     <item>fo:block contains an anonymous span area rather than an anonymous block area, so much
///              will be constant as we lay it out.</item>
///     <item>Since this is a container, it will have other blocks as children -->
///              containers containing containers, or containers containing blocks are both
///              possibilities.</item>
///     <item>fo:block has margins, text-properties and character properties.  Current values will need to be picked
///              up by flow objects and applied to blocks.</item>
/// </list>
/// </remarks>
internal class FOBlockContainer : BlockWithBlockLevelChildren, AReferenceArea, ICloneable, SupportsPartialSolutions, SupportsOverflowReporting, IPDFWritable {
	/// <summary>
	/// Property ids used to look up attributes; they must match the ids the attribute table uses.
	/// </summary>
	private const short POSITION = 3;
	private const short OVERFLOW = 139;
	private const short REFERENCE_ORIENTATION = 140;

	public FOBlockContainer(RenderingContext rc) : base(rc) {
	}
    /// <summary>
    /// Creates a clone of the source FO block container.
    /// </summary>
    public override object Clone() {
	    return (FOBlockContainer) base.Clone();
    }
    /// <summary>
    /// Each call builds a fresh adaptor and helper, so no layout state survives between calls.
    /// </summary>
    public override void getPartialSolutionsImpl(RenderingContext rc, AreaStack stack, Solution sol, GetAreaContext context, int current_column_number) {
		SolutionHelperAdaptor adaptor = new SolutionHelperAdaptor_FOBlockContainer(this);
		SolutionHelper helper = new SolutionHelper();
		helper.createPartialSolutionsForVerticalLayout(rc, stack, sol, context, adaptor, current_column_number);
    }
    public override BlockLevelNode splitImpl(RenderingContext rc, AreaStack stack, FORegion region, Solution best, GenericList regionUnpositionedBlocks, int current_column_number) {
		SolutionHelperAdaptor adaptor = new SolutionHelperAdaptor_FOBlockContainer(this);
		SolutionHelper helper = new SolutionHelper();
		return helper.splitForVerticalLayout(rc, stack, region, best, adaptor, regionUnpositionedBlocks, current_column_number);
	}

    /// <summary>
    /// When rotated by 90 or 270 degrees the block-progression dimension follows the rotated width,
    /// so it is not recalculated from the children.
    /// </summary>
    public override void recalcOwnBPDAfterLockCheck(RenderingContext rc) {
		if (getRotationDegrees(90,270)) return;
		base.recalcOwnBPDAfterLockCheck(rc);
    }

    public override ibex4.interfaces.IPDFWriter getWriter() {
    	return new ibex4.destinations.pdf.writers.PDFBlockContainerWriter();
    }
    /// <summary>
    /// Absolutely positioned containers keep the BPD the user gave them; every other kind may be
    /// recalculated.
    /// </summary>
    public override bool getBDPCanBeRecalculated() {
		return !(getAbsolutelyPositioned()==ePositionedByUser.yes_absolutely);
    }
    /// <summary>
    /// Works from the specified string; any value other than "absolute" or "fixed" is left where it
    /// is.
    /// </summary>
    private void positionAbsolutely(RenderingContext rc, AreaStack stack) {
		string position = get(POSITION).getSpecifiedWithUnits();
		if ("absolute".Equals(position)) {
		    utils.absolute.AbstractPositioner.positionAbsolute(stack, this, false, true);
		}
		if ("fixed".Equals(position)) {
		    utils.absolute.AbstractPositioner.positionFixed(rc, stack, this);
		}
    }
    /// <summary>
    /// Positions the container only when it is absolutely positioned by the user; rotated
    /// containers go through placeBlockNotPositionedByUserButRotated instead.
    /// </summary>
    public void placeBlockPositionedByUser(RenderingContext rc, AreaStack stack) {
		if (!getIsAbsolutelyPositioned()) return;

		ePositionedByUser pbu = getAbsolutelyPositioned();
		if (pbu!=ePositionedByUser.yes_absolutely) return;

		positionAbsolutely(rc, stack); // only position it HERE if it is position="absolute/fixed"
    }
	/// <summary>
	/// Checks if (this) is rotated and, if so positions it as if it is abs pos.
	/// </summary>
    public void placeBlockNotPositionedByUserButRotated(RenderingContext rc, AreaStack stack) {
		// Any orientation other than the literal "0" is placed like an absolute block so the
		// rotated box gets its own position.
		if (getHasProperty(REFERENCE_ORIENTATION)) {
		    string rotationAmount = get(REFERENCE_ORIENTATION).getSpecifiedWithUnits();
				// This compares the specified text, so a value such as "0deg" or "360" still
				// counts as rotated.
				if (!("0".Equals(rotationAmount))) {
				    utils.absolute.AbstractPositioner.positionAbsolute(stack, this, false, false);
				}
		}
    }
	/// <summary>
	/// Implements overflow="hidden" and overflow="error-if-overflow".  Anything else is ignored.
	/// </summary>
	public void checkOverflowAndReport() {
		// int.MaxValue means auto height; with no fixed limit nothing can overflow.
		int original_bpd = getBlockProgressionDimensionLimit();
		if (original_bpd==int.MaxValue) // auto height
			return;

		if (GenericList.empty(_children)) {
			return;
		}
		// Absolutely positioned child containers are left out because they do not take up flow
		// space.
		IReadOnlyList block_children_excluding_abs_pos_block_containers = _children.subset(Selectors.selector_excl_abs_pos_block_containers); 
		if (block_children_excluding_abs_pos_block_containers==null) { // this can happen
			return;
		}
		if (block_children_excluding_abs_pos_block_containers.empty()) {
			return;
		}
		// Only the last flowing child is checked, on the assumption that children stack downwards
		// so it reaches lowest.
		ObjectWithAttributes last_child = (ObjectWithAttributes)block_children_excluding_abs_pos_block_containers.last_untyped();
		// For example, a child at offset 700 with a BPD of 200 ends at 900; inside a 800
		// allocation that is 100 of overflow.
		int overflow = last_child.allocation_offset_top_edge + last_child.allocation_block_progression_dimension;
		if (overflow > allocation_block_progression_dimension) {
		    // then we have child content which is getting hidden or
		    // which we want to report an error about
		    string flow = get(OVERFLOW).getSpecifiedWithUnits();
		    // Any overflow value other than "hidden" and "error-if-overflow" does nothing here.
		    if ("hidden".Equals(flow)) {
				// do nothing since the resizing takes into account overflow="hidden"
		    } else if ("error-if-overflow".Equals(flow)) {

				// resize to set the bpm back as though the block container didn't overflow!
				int overhang = allocation_block_progression_dimension - content_block_progression_dimension;
				// Puts the allocation back to its limit and keeps the same gap between allocation
				// and content, for example 800 minus an overhang of 20 leaves a content BPD of
				// 780.
				allocation_block_progression_dimension = original_bpd;
				content_block_progression_dimension = allocation_block_progression_dimension - overhang;

				// report error message.
				Logger.getLogger().info("block-container at line "+getXMLLocation()+" content has overflowed");
		    }//if
		}//if
	}//checkOverflowAndReport

	/// <summary>
	/// Attempts to correctly position any content overflow from the new block container and the
	/// allocated block container when the content_block_progression_dimension becomes smaller
	/// than the allocated block progression dimension.  Remember this can happen (apparently) when using
	/// rotations with a height property set, so we need to explicitly measure and take action.
	/// </summary>
	public override void postBPDCalculation() {
		// Only in-flow rotated containers are adjusted here.
		if (getIsAbsolutelyPositioned()) // abs pos content should not overflow into containing block
		    return;

		int degrees_rotated = getRotationDegreesChecked();
		if (degrees_rotated == 0) return;

		// A 180 degree turn flips the block axis, so the content origin moves to the far edge of
		// the content.
		if (degrees_rotated == 180) {
		    content_origin_offset_y = content_block_progression_dimension;
		}
	}
	public override bool getHeightPropertyAppliesToThisElement() {
		return true;
	}

}//class
}//pkg
