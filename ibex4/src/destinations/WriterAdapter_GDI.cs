/*
 * Adapts the page-writer interface to GDI output. Rectangles, paths and text runs are handed, with
 * their transform and z-index, to the wrapped GDIPage, which collects them until the page content
 * is written. Forward references, images, clipping pushes and pops, straight lines, empty text
 * objects and deferred lines are accepted and ignored. The adapter also carries a current point,
 * path width and stroking colour for drawing code to set and read back, and converts FO colours to
 * System.Drawing colours.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using ibex4.gdi;
using ibex4.destinations.gdi;
using ibex4.logical;
using ibex4.renderer;
using ibex4.formattingobjects;

using ibex4.interfaces;

using ibex4.color;

using ibex4.destinations.pdf;
using ibex4.destinations.pdf.primitives;

namespace ibex4.destinations {
	internal class WriterAdapter_GDI : WriterAdapter {
		private ibex4.destinations.gdi.GDIPage _gdi_page;
		private Matrix _current_transform_matrix;

		/// <summary>
		/// This drawing state is shared only through the accessors below, and it stays at zero and
		/// a null colour until a caller sets it.
		/// </summary>
		private int _current_path_x;
		private int _current_path_y;
		private int _current_path_width;
		private FOColour _current_path_stroking_color;
		

		public WriterAdapter_GDI(RenderingContext rc, ibex4.destinations.gdi.GDIPage page, Matrix transform_matrix) : base (rc) {
			_gdi_page = page;
			_current_transform_matrix = transform_matrix;
		}
		
		public void setCurrentPoint(int x, int y) {
			_current_path_x = x;
			_current_path_y = y;
		}

		public int getCurrentPathX() { return _current_path_x; }
		public int getCurrentPathY() { return _current_path_y; }

		public void setCurrentPathWidth(int width) { _current_path_width = width; }
		public int getCurrentPathWidth() { return _current_path_width; }

		public void setCurrentPathStrokingColor(FOColour color) { _current_path_stroking_color = color; }
		public FOColour getCurrentPathStrokingColor() { return _current_path_stroking_color; }
		
		
		/// <summary>
		/// Always false, so no caller finds an existing empty text object for any id.
		/// </summary>
		public override bool getEmptyTextObjectExistsForId(string id) {
			return false;
		}
		
		public override void addEmptyTextObject(Transform transform, String id, Run textObject, int zindex, bool add_objects) {
			
		}
	
		
		public
		override void addObject(Transform transform, ForwardReferenceObject forward, int zindex, bool add_objects) {
		}
	
		public
		override void addObject(Transform transform, AbstractImageInvocation forward, int zindex, bool add_objects) {
		}
	
		public override void addObject(Transform transform, PDFRect rect, int zindex, bool add_objects) {
			_gdi_page.addObject(transform, rect, zindex, add_objects);
		}
	
	
		/// <summary>
		/// A known colour name resolves directly. An unknown name makes FromName return a colour
		/// with all four components zero, which is the cue to parse the value as a hash string and
		/// use its first three parts as opaque red, green and blue. A null colour is drawn as red.
		/// </summary>
		public static System.Drawing.Color getWindowsColor(FOColour color) {
			if (color == null) {
				color = new FOColour("red", false);
			}
	
			System.Drawing.Color c = System.Drawing.Color.FromName(color.value);
			if (c.A == 0 && c.R == 0 && c.G == 0 && c.B == 0) {
				int[] parts = PDFColorFactory.getPartsFromHashString(color.value);
				c = System.Drawing.Color.FromArgb(parts[0], parts[1], parts[2]);
			}
			return c;
		}
		
		public override void addObject(Transform transform, PDFClippingRectPush push, int zindex, bool add_objects) {
		}
		
		public override void addObject(Transform transform, PDFBlockContainerClippingRectPush push, int zindex, bool add_objects) {
		}
		
		public
		override
		void addObject(PDFClippingRectPop pop, int zindex, bool add_objects) {
		}
	
		public override void addObject(Transform transform, PDFPath path, int zindex, bool add_objects) {
			_gdi_page.addObject(transform, path, zindex, add_objects);
		}
		
		public
		override
		void addObject(Transform transform, ibex4.destinations.pdf.StraightLine pop, int zindex, bool add_objects) {
		}
		
		public
		override
		void addObject(Transform transform, Run run, int zindex, bool add_objects) {
			// Runs that arrive before a page is attached are dropped rather than recorded.
			if (_gdi_page == null) {
				return;
			}
			_gdi_page.addObject(transform, run, zindex, add_objects);
		}

		public override PrimitiveDictionary getXObjectDictionary() {
			return null;
		}
		
		public
		override
		void addDeferredLine(PDFDeferredLine line) {
			// Nothing to do here
		}

		public
		override
		bool getCreatePhysicalFontObject() {
			return false;
		}

		public ibex4.destinations.gdi.GDIPage getGDIPage() {
			return _gdi_page;
		}
	}
	
	
	
}
