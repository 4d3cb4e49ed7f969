/*
 * Provides a destination manager that pairs a PDFRenderingContext with a Destination_GDI that
 * draws pages through GDI. The context gets a fresh object numberer and assembler and the
 * document's font factory.
 */
using ibex4.logging;
using ibex4.logical;
using ibex4.renderer;
using ibex4.destinations.pdf;
using ibex4.fonts;
using ibex4.errorhandling;

namespace ibex4.destinations {
	internal class DestinationManager_GDI : DestinationManager {
		public override RenderingContext createAppropriateRenderingContext(DocumentBase document) {
			return new PDFRenderingContext(new ObjectNumberer(),  document, null, null, new Assembler(), document.getFontFactory());
		}

		public override Destination getDestination(RenderingContext rc) {
			return new gdi.Destination_GDI(rc);
		}

	}
}
