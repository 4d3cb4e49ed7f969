/*
 * Selects GDI output by building a GDIRenderingContext with a new object numberer and assembler, a
 * null encryptor and catalog, and the document's font factory, plus a Destination_GDI over it.
 */
using ibex4.destinations;
using ibex4.destinations.pdf;
using ibex4.logical;
using ibex4.renderer;

namespace ibex4.gdi {
	internal class DestinationManager_GDI : DestinationManager {
		public override RenderingContext createAppropriateRenderingContext(DocumentBase document) {
			return new GDIRenderingContext(new ObjectNumberer(), document, null, null, new Assembler(), document.getFontFactory());
		}

		public override Destination getDestination(RenderingContext rc) {
			return new ibex4.destinations.gdi.Destination_GDI(rc);
		}

	}
}
