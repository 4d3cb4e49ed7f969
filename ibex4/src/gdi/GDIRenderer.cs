/*
 * Renderer for GDI output: it writes no document header, and ending the file only fetches the
 * context's catalog.
 */
using ibex4.renderer;
using ibex4.destinations;
using ibex4.destinations.pdf;
using ibex4.errorhandling;
using ibex4.interfaces;
using ibex4.logging;
using ibex4.logical;
using ibex4.sxp;

namespace ibex4.gdi {
	internal class GDIRenderer : Renderer {

		public override void endPDFFile() {
			_rc.getCatalog();
		}
		
		protected override void outputDocumentHeader() {
		}

	}
}
