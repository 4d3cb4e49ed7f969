/*
 * Runs the GDI formatting pass using a GDIRenderer and the GDI destination manager, drawing each
 * logical page into a metafile file. A list of page cache entries records each page's file name
 * and size. Every access to that list holds _pages_lock, so the page count, sizes and files can be
 * read by 1-based page number from another thread while rendering continues.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using ibex4.collections;
using ibex4.color;
using ibex4.constants;
using ibex4.destinations;
using ibex4.destinations.pdf;
using ibex4.fonts;
using ibex4.gdi;
using ibex4.logging;
using ibex4.logical;
using ibex4.renderer;
using ibex4.utils;
using System.ComponentModel;
using ibex4.destinations.gdi;

namespace ibex4.gdi {
	internal class GDIDocument_Implementation : FODocument_Implementation {
		private BackgroundWorker _background_worker;
		
		private GenericList _pages = new GenericList();
		/// <summary>
		/// An empty array used only as the lock object that guards _pages.
		/// </summary>
		private byte[] _pages_lock = new byte[0];

		/// <summary>
		/// DestinationManager_GDI here is the ibex4.gdi class, because names in the enclosing
		/// namespace take precedence over using directives. That class supplies the
		/// GDIRenderingContext that generate and Destination_GDI cast to.
		/// </summary>
		public GDIDocument_Implementation (BackgroundWorker worker) : base(new FontFactory(), new DestinationManager_GDI()){
			_renderer = new GDIRenderer();
			_background_worker = worker;
		}
		
		public void addPageEntry(ibex4.destinations.gdi.GDIPageCacheEntry entry) {
			lock (_pages_lock) {
				_pages.push_back(entry);
			}
		}

		public BackgroundWorker getWorkerThread() {
			return _background_worker;
		}

		public SizeF getPageSize(int page_number) {
			ibex4.destinations.gdi.GDIPageCacheEntry entry;
			SizeF size;
			lock (_pages_lock) {
				// Page numbers are 1-based: with three entries, page 3 reads index 2 and page 4
				// returns an empty 0 by 0 size.
				if (GenericList.size(_pages) < page_number) {
					return new SizeF();
				}
				entry = (ibex4.destinations.gdi.GDIPageCacheEntry) _pages[page_number-1];
				size = new SizeF(entry.page_width, entry.page_height);
			}
			
			return size;
		}
		
		public String getPageFile(int page_number) {
			ibex4.destinations.gdi.GDIPageCacheEntry entry;
			String file_name;
			lock (_pages_lock) {
				if (GenericList.size(_pages) < page_number) {
					return null;
				}
				entry = (ibex4.destinations.gdi.GDIPageCacheEntry) _pages[page_number-1];
				file_name = entry.metafile_file_name;
			}
			return file_name;
		}

		public void draw(Graphics gfx, LogicalPage logical_page, String image_file_name, float scaling_factor_for_jpeg) {
			if (logical_page == null) {
				return;
			}
			
			RenderingContext rc = getRC();
			
			PageViewportArea pva = logical_page.getPageViewportArea();
			if (pva == null) {
				return;
			}
			
			// The 1-by-1 bitmap only supplies a reference device context for the metafile, whose
			// frame is the page's width by height in pixels.
			using (Graphics g = Graphics.FromImage(new Bitmap(1, 1))) {
				IntPtr ip = g.GetHdc();
				RectangleF frame = new RectangleF(0, 0, pva.allocation_inline_progression_dimension, pva.allocation_block_progression_dimension);
				Metafile metafile = new Metafile(image_file_name, ip, frame, MetafileFrameUnit.Pixel);
				
				
				Graphics graphics = Graphics.FromImage(metafile);
				
				Destination_GDI dest = (Destination_GDI) rc.getDestination();
				
				ibex4.destinations.gdi.GDIPage page = new ibex4.destinations.gdi.GDIPage(logical_page);
				
				page.setGraphics(graphics).setRC(rc);
				
				// Rotate and flip
				Matrix m = new Matrix(1.0f, 0, 0, -1.0f, 0, pva.allocation_block_progression_dimension);
				// Maps y to height minus y, so the origin sits at the bottom left: on a page 800
				// high, y of 100 lands at 700.
				graphics.Transform = m;
				
				// Graphics.Transform returns a copy, which is kept as the base that GraphicsHelper
				// places under every run transform.
				Matrix scale_and_rotate_transform = graphics.Transform;
				
				WriterAdapter_GDI adapter = new WriterAdapter_GDI(rc, page, m);
				AreaStack area_stack = new AreaStack();
				TransformationStack transformation_stack = new TransformationStack();
				
				GenericList regions = logical_page.getUsedRegions();
				
				PageViewportArea pp = logical_page.getPageViewportArea();
				PageReferenceArea pra = logical_page.getPageReferenceArea();
				if ((pp == null) || (pra == null)) { return; }
				
				
				// Since we are at the top box we push an identity. This means that we don't rely on
				// having a fo:simple-page-master as a root node in the stylesheet, which means we can
				// render other things apart from pdf - eg. images. 
				transformation_stack.pushIdentity(pp);
				
				// The viewport allocation, reference-area allocation and reference-area content
				// transforms are stacked on the identity in that order. The three pops after
				// writing undo them.
				Transform pvatrans = TransformationHelper.makeAllocationTransform(transformation_stack, pp);
				transformation_stack.push(pvatrans);
				
				// Clear the graphics to white
				graphics.FillRectangle(Brushes.White, 0, 0, pp.allocation_inline_progression_dimension, pp.allocation_block_progression_dimension);
				
				
				Transform tr            = TransformationHelper.makeAllocationTransform(transformation_stack, pra);
				transformation_stack.push(tr);
				
				Transform tr2           = TransformationHelper.makeContentTransform(transformation_stack, pra);
				transformation_stack.push(tr2);				
				
				GenericList listofareas = logical_page.getUsedRegions();
				
				bool is_bottom_level_map = true;
				
				// Walks the used regions and sends each area through the adapter into the page's
				// z-index lists; nothing reaches the metafile until writePageContent.
				ibex4.destinations.pdf.writers.WriterFactory.writeEnumerable(adapter, area_stack, transformation_stack, listofareas, is_bottom_level_map, epass_type.normal);
				
				transformation_stack.pop();
				transformation_stack.pop();
				transformation_stack.pop();
				
				area_stack.pop();
				
				GraphicsHelper gh = new GraphicsHelper(graphics, scale_and_rotate_transform);
				
				page.writePageContent(rc, adapter, gh);				
				
				// Disposing the recording Graphics and then the metafile finishes the page file.
				graphics.Dispose();
				metafile.Dispose();
			}
		}
		/// <summary>
		/// Matches the MIME type exactly, such as image/jpeg. It returns null when no encoders
		/// exist or none matches.
		/// </summary>
		protected ImageCodecInfo getEncoderInfo(String type) {
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			
			int j;
			int num_encoders = encoders.GetLength(0);
			if (num_encoders == 0) {
				Logger.getLogger().severe("No image codecs found");
				return null;
			}
			
			for (j = 0; j < encoders.Length; ++j) {
				if (encoders[j].MimeType == type) {
					return encoders[j];
				}
			}    
			        
			return null;
		}
		
		public override int getPageCount() {
			int result;
			lock (_pages_lock) {
				result = GenericList.size(_pages);
			}
			return result;
		}
	}
}
