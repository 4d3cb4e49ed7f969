using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using ibex4.collections;
using ibex4.destinations.pdf;
using ibex4.destinations.pdf.primitives;
using ibex4.fonts;
using ibex4.interfaces;
using ibex4.logical;
using ibex4.logging;
using ibex4.renderer;
using ibex4.utils;
using ibex4.xml;
using ibex4.xslt;

using ibex4.gdi;

namespace ibex4.destinations.gdi {
	/// <summary>
	/// Sizes come from the page viewport's allocation dimensions, in the same units used for the
	/// metafile frame.
	/// </summary>
	internal class GDIPageCacheEntry {
		public int    page_height;
		public int    page_width;
		public String metafile_file_name;
	}
	
	/// <summary>
	/// Gathers a page's rects, paths and runs by z-index, then draws them in z-index order.
	/// </summary>
	internal class GDIPage : IPhysicalPage {
		private Graphics _graphics;
		private RenderingContext _rc;
		private LogicalPage _logicalPage;
		private Matrix _transformation_matrix;
		private RectangleF _transformation_rect;

		private WritablesByZIndexMap _writeables_by_index = new WritablesByZIndexMap();
		private System.Collections.Stack _clipping_region_stack = new System.Collections.Stack();


		public GDIPage(LogicalPage lp) {
			_logicalPage = lp;
		}

		public RenderingContext getRC() {
			return _rc;
		}

		
		/// <summary>
		/// A list made for a new z-index starts with the entries already on the clipping-region
		/// stack. Lists that exist already get none added.
		/// </summary>
		private ListOfWritables getWriteablesForZIndex(int zindex) {
			ListOfWritables loe = null;
			
			if (_writeables_by_index.ContainsKey(zindex)) {
				loe = (ListOfWritables) _writeables_by_index[zindex];
			} else {
				loe = new ListOfWritables();
				_writeables_by_index[zindex] = loe;
				if (_clipping_region_stack.Count > 0) {
					foreach (object o in _clipping_region_stack) {
						loe.push_back(o);
					}
				}
			}
			
			return loe;
		}


		public GDIPage setGraphics (Graphics g) { 
			_graphics = g; 
			return this;
		}

		public Graphics getGraphics () {
			return _graphics;
		}

		public GDIPage setRC(RenderingContext rc) {
			_rc = rc;
			return this;
		}

		public LogicalPage getLogicalPage() {
			return _logicalPage;
		}
		public LogicalPage getLogical() {
			return _logicalPage;
		}
		
		public int getPageNumberLogical() {
			if (_logicalPage != null) {
				return _logicalPage.getPageNumberLogical();
			}
			
			return 0;
		}

		/// <summary>
		/// This returns the logical page number, the same value as getPageNumberLogical.
		/// </summary>
		public int getPageNumberPhysical() {
			if (_logicalPage != null) {
				return _logicalPage.getPageNumberLogical();
			}
			
			return 0;
		}

		public GDIPage setTransformationMatrix(Matrix matrix) {
			_transformation_matrix = matrix;
			return this;
		}

		public Matrix getTransformationMatrix() {
			return _transformation_matrix;
		}

		public GDIPage setTransformationRectangle(RectangleF rect) {
			_transformation_rect = rect;
			return this;
		}

		public RectangleF getTransformationRectangle() {
			return _transformation_rect;
		}


		/// <summary>
		/// The transform is set on the rect even when add_objects is false, so only the queuing
		/// depends on the flag.
		/// </summary>
		public void addObject(Transform transform, PDFRect rect, int zindex, bool add_objects) {
			rect.setTransform(transform);
			if (add_objects) {
				ListOfWritables lw = getWriteablesForZIndex(zindex);
				lw.push_back(rect);
			}
		}

		public void addObject(Transform transform, PDFPath path, int zindex, bool add_objects) {
			path.setTransform(transform);
			if (add_objects) {
				ListOfWritables lw = getWriteablesForZIndex(zindex);
				lw.push_back(path);
			}
		}

		/// <summary>
		/// A run keeps only the transform to its start, and flushPendingList uses the first run's
		/// transform for its whole group.
		/// </summary>
		public void addObject(Transform transform, Run run, int zindex, bool add_objects) {
			run.setTransformToStartOfRun(transform);
			if (add_objects) {
				ListOfWritables lw = getWriteablesForZIndex(zindex);
				lw.push_back(run);
			}
		}	
		
		// The page objects are written in order of ZIndex. All runs are placed in a
		// pending queue until the next non-text object is written, or the end of the
		// ZIndex is reached; then the queue is flushed in sorted order and cleared.
		public void writePageContent(RenderingContext rc, ibex4.destinations.WriterAdapter_GDI adapter, GraphicsHelper graphics_helper) {
			
			// An empty map writes nothing. In particular, no TextState is made.
			if (IbexSortedList.empty(_writeables_by_index)) {
				return;
			}
			
			GenericList pending_texts = new GenericList();

			// The TextState keeps hold of the color as we write objects to the
			// page.
			TextState ts = new TextStateRGB();

			// Pending text is flushed at the end of every z-index, so text never merges across
			// z-index layers and a higher layer always paints over a lower one.
			foreach (System.Collections.DictionaryEntry entry in _writeables_by_index) {
				ListOfWritables list_of_writables = (ListOfWritables) entry.Value;
				
				if (!GenericList.empty (list_of_writables)) {
					foreach (object the_object in list_of_writables) {
						if (the_object is Run) {
							pending_texts.push_back(the_object);
							continue;
						} else {
							// Queued runs are drawn before the non-text object, which keeps the
							// stacking order within the layer.
							if (pending_texts.size() > 0) {
								flushPendingText(rc, graphics_helper, pending_texts);
							}
							ts.endTextIfRequired(rc);
							if (the_object is IWriteableAsGDI) {
								((IWriteableAsGDI) the_object).writeAsGDI(rc, adapter, graphics_helper);
							}
							continue;
						}
					}
				}
				
				if (pending_texts.size() > 0) {
					flushPendingText(rc, graphics_helper, pending_texts);
				}
				
				ts.endTextIfRequired(rc);
			}
			
			
		}
		
		
		/// <summary>
		/// Runs are sorted back into entry order and then cut into groups of consecutive runs
		/// sharing font, size and y with zero rotation. For example, runs A A B A make three
		/// groups: (A A), (B), (A). The list is emptied afterwards.
		/// </summary>
		private void flushPendingText(RenderingContext rc, GraphicsHelper graphics_helper, GenericList texts) {
			
			// If the given texts are in a different order to that in which they were entered, write them in the original order
			texts.Sort(new ibex4.utils.TextSequenceComparer());
			
			// Split the texts into lists whose members all have the same transform and font. For each list, write the underlines and strikethroughs first, then
			// the text
			int start_of_pending_list    = 0;
			int pending_list_size        = 0;
			Run start_of_next_pending       = null;
			int texts_idx                = 0;

			foreach (Run run in texts) {
				if (pending_list_size == 0) {
					start_of_next_pending = run;
					start_of_pending_list = texts_idx;
					pending_list_size     = 1;
				} else if (start_of_next_pending.getHasSameFontandFontSizeandYAndHasZeroRotation(run)) {
					pending_list_size++;
				} else {
					flushPendingList(rc, graphics_helper, texts, start_of_pending_list, pending_list_size);
					start_of_next_pending   = run;
					start_of_pending_list   = texts_idx;
					pending_list_size       = 1;
				}
				texts_idx ++;
			}

			if (pending_list_size > 0) {
				flushPendingList(rc, graphics_helper, texts, start_of_pending_list, pending_list_size);
			}
			texts.clear();
		}
		
		


		private void flushPendingList(RenderingContext rc, GraphicsHelper graphics_helper, GenericList texts, int start_of_pending_list, int pending_list_size) {
			
			// For each line, where a line is a sequence of chars with the same transform and
			// font, write each lines underlines and strikethroughs. A line means a single line, not
			// all the pending text.				
			Run start = null;			
			// All decorations in the group are drawn before any glyphs, so the text sits on top of
			// its underlines and strikethroughs.
			for (int line_idx=start_of_pending_list; line_idx<start_of_pending_list+pending_list_size; line_idx++) {
				// Note - this cast should never be needed but for some reason the IDE shows an error
				// without the cast
				Run run = (Run) texts[line_idx];
				if (start == null) {
					start = run;
				}
				run.writeUnderlinesAndStrikeThrough(rc, graphics_helper);
				
			}

			Run prev = null;
			bool successfully_established_colour_as_part_of_text = false;
			
			// One transform serves the whole group, which relies on every run in it sharing y and
			// having zero rotation.
			if (start != null) {
				Transform tr = start.getTransformToStartOfRun();
				graphics_helper.setTransform(tr);
			}

			for (int n=start_of_pending_list; n<start_of_pending_list+pending_list_size; n++) {
				bool is_start = (n == start_of_pending_list);
				bool is_end   = (n == start_of_pending_list+pending_list_size-1);
				
				Run run = (Run) texts[n];
				if (is_start) {
					// Colour is set once per group, from the first run.
					successfully_established_colour_as_part_of_text = run.establishColor(rc, graphics_helper);
				}
				bool text_written = run.writeAsGDI(rc, graphics_helper, is_start, is_end, prev);
				// prev moves forward only when a run actually drew text, so the next run is placed
				// relative to the last visible run.
				if (text_written) {
					prev = run;
				}
			}
			
			// popState does nothing, so the transform set above stays on the Graphics until the
			// next setTransform.
			graphics_helper.popState();
			
		}

		
	}
}
