/*
 * Turns each completed logical page into an image file. It takes a file name from the context's
 * temporary file manager and records the viewport's width and height. It then has the GDIDocument
 * draw the page into that file and appends a cache entry for lookup by page number.
 */
using System;
using System.Drawing;
using ibex4.collections;
using ibex4.color;
using ibex4.formattingobjects;
using ibex4.fonts;
using ibex4.gdi;
using ibex4.interfaces;
using ibex4.logging;
using ibex4.logical;
using ibex4.renderer;

using ibex4.destinations.pdf;
using ibex4.destinations.pdf.primitives;

namespace ibex4.destinations.gdi {
	internal class Destination_GDI : Destination {
		public Destination_GDI(RenderingContext rc) : base(rc) {
		}		
		
		public override void addLogicalPageImpl(LogicalPage logical_page) {
			// Without a context or a file manager the page is skipped, and the page count does not
			// change.
			GDIRenderingContext rc = (GDIRenderingContext) logical_page.getRC();
			if (rc == null) {
				return;
			}
			
			ITemporaryFileManager tfm = rc.getTemporaryFileManager();
			if (tfm == null) {
				return;
			}
			
			String filename = tfm.getFileName();

			
			GDIPageCacheEntry page = new GDIPageCacheEntry();
			page.metafile_file_name = filename;
			
			PageViewportArea pva = logical_page.getPageViewportArea();
			if (pva != null) {
				page.page_height = pva.allocation_block_progression_dimension;
				page.page_width = pva.allocation_inline_progression_dimension;
			}
			
			GDIDocument gdi_doc = rc.getGDIDocument();
			
			Graphics g = null;
		
			gdi_doc.drawToPageImages(g, logical_page, page.metafile_file_name, gdi_doc.getScalingFactorForPageImages());
			// The entry is added only after drawing, so any page that is listed already has its
			// file written.
			gdi_doc.addPageEntry(page);
		
		}
						
		
		
		
		
		
	}
}
