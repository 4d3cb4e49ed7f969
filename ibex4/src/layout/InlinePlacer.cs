/*
 * Supplies the inline placement behaviour, with a constructor that takes another behaviour, and
 * helpers that copy an FOInline's raw space-start and space-end onto its start and end markers
 * along with whether that space is kept.
 */
using System;
using ibex4.collections;
using ibex4.constants;
using ibex4.destinations;
using ibex4.destinations.listeners;
using ibex4.formattingobjects;
using ibex4.formattingobjects.inline;
using ibex4.logical;
using ibex4.properties;
using ibex4.properties.generated;
using ibex4.renderer;
using ibex4.utils;
namespace ibex4.layout
{
    /// <summary>
    /// Places a region of inline formatting objects by positioning its children.
    /// </summary>
	class InlinePlacer : AbstractInlinePlacer {
		public InlinePlacer() : base(Behaviours.inline){
		} // ctor
		/// <summary>
		/// Lets a caller supply a different child behaviour in place of the default inline one.
		/// </summary>
		public InlinePlacer(PlacerBehaviour child) : base(child){
		} // ctor 
		public override InlineLevelNode placeNormally(RenderingContext rc, AreaStack stack, Spacing spacing, BlockOrInlineLevelNode prevAreaForSpacing, BlockOrInlineLevelNode node, int current_column_number_zerobased) {
			positionChildren(rc, stack, spacing, node, current_column_number_zerobased);
			return null;
		}

		private void applySpaceStart(InlineLevelNode start_marker, int space_start, FOInline inline) {
				start_marker.inline_raw_space_start = space_start;
				SpaceStartProperty ssp = (SpaceStartProperty)inline.get((short)89);
				// retained?
				Property ssp_retained = ssp.get(286);
				// The marker's retain flag is set if sub-property 286 reads retain or sub-property
				// 188 reads force; either one is enough, and neither test clears a flag that is
				// already true.
				if("retain".Equals(ssp_retained.getSpecifiedWithUnits())) {
					start_marker.inline_retain_space_start = true;
				}
				// forced?
				Property ssp_forced = ssp.get(188);
				if("force".Equals(ssp_forced.getSpecifiedWithUnits())) {
					start_marker.inline_retain_space_start = true;
				}
		}
		private void applySpaceEnd(InlineLevelNode end_marker, int space_end, FOInline inline) {
				end_marker.inline_raw_space_end = space_end;
				// retained?
				SpaceEndProperty sep = (SpaceEndProperty)inline.get((short)88);
				Property sep_retained = sep.get(286);
				// The same rule as for space start, applied to the space-end property and the end
				// marker's flags.
				if("retain".Equals(sep_retained.getSpecifiedWithUnits())) {
					end_marker.inline_retain_space_end = true;
				}
				// forced?
				Property sep_forced = sep.get(188);
				if("force".Equals(sep_forced.getSpecifiedWithUnits())) {
					end_marker.inline_retain_space_end = true;
				}
		}
    }// EOC InlinePlacer
}// EON ibex4.layout
