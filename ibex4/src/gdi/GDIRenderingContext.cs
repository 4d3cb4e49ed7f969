/*
 * Rendering context for GDI output. It holds the back-reference to the GDIDocument that
 * Destination_GDI draws through, ignores destination streams and page disposal, and renders the
 * document when terminated.
 */
using System.IO;

using ibex4.cache;
using ibex4.constants;
using ibex4.destinations.pdf;
using ibex4.destinations.gdi;
using ibex4.destinations;
using ibex4.renderer;
using ibex4.circularreferencedetector;
using ibex4.logical;
using ibex4.interfaces;
using ibex4.logging;

using ibex4.fonts;

using System.Drawing.Text;

namespace ibex4.gdi {
	internal  class GDIRenderingContext : RenderingContext {
		private GDIDocument _gdi_document;
		
		
		public GDIRenderingContext(ObjectNumberer on, DocumentBase doc, EncryptorBase enc, Catalog cat, Assembler assembler, FontFactory fontfact) 
		: base(on, doc, enc, cat, assembler, fontfact){
		}

		
		public GDIDocument getGDIDocument() {
			return _gdi_document;
		}
		
		public void setGDIDocument(GDIDocument doc) {
			_gdi_document = doc;
		}

		/// <summary>
		/// Returns true, asking the layout to delete each logical page at the end of that page.
		/// </summary>
		public override bool getDeleteLogicalPageAtEndOfPage() {
			return true;
		}
		
		public
		override
		void setDestinationStream(System.IO.Stream s) {
		}

		public
		override
		void terminate() {
			getDocument().render();
		}
		
		
		public override void disposePage(LogicalPage page) {
		}
	}
	
	
}
