using System.Xml.Serialization;
using ibex4.collections;
using ibex4.exceptions;
using ibex4.formattingobjects;
using ibex4.formattingobjects.inline;
using ibex4.properties;
namespace ibex4.xml.tags
{
	/// <summary>
	/// Builds an FOInlineContainer and its block-level aspect from an inline-container element.
	/// </summary>
	class InlineContainerTag : Tag {
		public override void start(ibex4.renderer.RenderingContext rc, XMLContext context, GenericMap attrs){
			FOInlineContainer ic = new FOInlineContainer(rc);
			FONode current = context.peek();
			// compare InlineTag 
			ic.setProperties_ZOrder_Parent(attrs, context, true);
			ic.getBlockLevelAspect().setProperties_ZOrder_Parent(attrs, context, true);
			// block-level aspect: don't want to copy all inline-level
			// properties to FOBlock (no attributes like baseline-shift, etc.)
			ic.setPropertyToNull((short)82)
				.setPropertyToNull((short)83)
				.setPropertyToNull((short)80)
				.setPropertyToNull((short)81)
				.setPropertyToNull((short)62)
				.setPropertyToNull((short)63)
				.setPropertyToNull((short)60)
				.setPropertyToNull((short)61)
				.clearBorders();

			// Attached to the current text before it is pushed.
			Tag.appendInlineToCurrentTextDestination(context, ic);
			context.push(ic);
			// Pushed last so nested content goes into the block aspect. end pops both in reverse
			// order.
			context.push(ic.getBlockLevelAspect());
		}
		public override void end(ibex4.renderer.RenderingContext rc, XMLContext context){
			context.pop(); // fob_wrapper
			context.pop(); // ic itself
		}
    }// EOC InlineContainerTag
}// EON ibex4.xml.tags
