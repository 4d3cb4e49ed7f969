/*
 * Gives callers GDI rendering of an FO file and access to the resulting page images. Each generate
 * call creates a fresh GDIDocument_Implementation, optionally with a background worker and a
 * temporary file manager, then runs the formatting. During formatting, Destination_GDI calls
 * drawToPageImages and addPageEntry for each page. The page size, page file and base-URI methods
 * use _impl directly, so generate must have run first. The page count and worker getters return 0
 * or null before then.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using ibex4.destinations.pdf;
using ibex4.fonts;
using ibex4.interfaces;
using ibex4.utils;
using ibex4.logging;
using ibex4.logical;
using ibex4.constants;

namespace ibex4.gdi {
	/// <summary>
	/// Generates a document through GDI and gives access to the resulting page images.
	/// </summary>
	internal class GDIDocument : ibex4.interfaces.IFODocument {
		public System.ComponentModel.BackgroundWorker getWorkerThread() {
			if (_impl == null) {
				return null;
			}
			return _impl.getWorkerThread();
		}
		
		/// <summary>
		/// Destination_GDI reads this for every page it draws, so it must be set before generate.
		/// </summary>
		float _scaling_factor_for_page_images;
		public void setScalingFactorForPageImages(float value) {
			_scaling_factor_for_page_images = value;
		}

		public float getScalingFactorForPageImages() {
			return _scaling_factor_for_page_images;
		}
		
		GDIDocument_Implementation _impl;
		/// <summary>
		/// In both overloads the context's link back to this object is set before formatting
		/// starts, because Destination_GDI reaches this document through the context for every
		/// page.
		/// </summary>
		public void generate(BackgroundWorker worker, String fo_file_name, ITemporaryFileManager manager) {
			_impl = new GDIDocument_Implementation(worker);
			if (manager != null) {
				_impl.setTemporaryFileManager(manager);
			}
			
			((GDIRenderingContext) _impl.getRC()).setGDIDocument(this);
			_impl.generate(fo_file_name, null);
		}
		
		public void generate(String fo_file_name, ITemporaryFileManager manager) {
			_impl = new GDIDocument_Implementation(null);
			if (manager != null) {
				_impl.setTemporaryFileManager(manager);
			}
			((GDIRenderingContext) _impl.getRC()).setGDIDocument(this);
			_impl.generate(fo_file_name, null);
		}

		internal void addPageEntry(ibex4.destinations.gdi.GDIPageCacheEntry entry) {
			if (_impl == null) {
				return;
			}
			_impl.addPageEntry(entry);
		}
		
		internal void drawToPageImages(Graphics base_for_hdc, LogicalPage page, String page_image_file_name, float scaling_factor_for_page_images) {
			_impl.draw(base_for_hdc, page,  page_image_file_name, scaling_factor_for_page_images);
		}

		public SizeF getPageSize(int page) {
			return _impl.getPageSize(page);
		}
		
		public String getPageFile(int page) {
			return _impl.getPageFile(page);
		}
		
		public int getPageCount() {
			if (_impl == null) {
				return 0;
			}
			return _impl.getPageCount();
		}

		public void setBaseURI_XML(String value) {
			_impl.setBaseURI_XML(value);
		}
		
		public void setBaseURI_XSL(string value) {
			_impl.setBaseURI_XSL(value);
		}
		
		public void ForcePDFVersion(string value) {
		}
		
		public void setNonRegistryFontIdentifier(string font_family, bool bold, bool italic, bool truetype, string identifier) {
		}
	}
	
	

	
}
