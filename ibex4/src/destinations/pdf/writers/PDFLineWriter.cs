/*
 * Writes one line area through a single shared instance. A line is deferred when the context is
 * not rendering deferred lines and the line contains deferring words. Its children are then
 * written with add_objects false, and a PDFDeferredLine holding the current transform, logical
 * page number and width is written instead.
 */
using ibex4.collections;
using ibex4.formattingobjects;
using ibex4.formattingobjects.inline;
using ibex4.interfaces;
using ibex4.renderer;

namespace ibex4.destinations.pdf.writers {

	internal class PDFLineWriter : IDCollector, IPDFWriter {
		private static PDFLineWriter _instance = new PDFLineWriter();

		private PDFLineWriter() {}

		public static PDFLineWriter instance() { return _instance; }

		private bool getDeferThisLine(RenderingContext rc, FOLine line) {
			if (!rc.getRenderDeferredLines() && line.getContainsDeferringWords()) {
				return true;
			}
			return false;
		}

		private void writeDeferredLineInvocation(WriterAdapter adapter, TransformationStack tstack, FOLine line, bool add_objects) {
			RenderingContext rc = adapter.getRC();

			int alloc = 0;
			var parent = line.getParent();
			if (parent != null) {
				alloc = parent.allocation_inline_progression_dimension;
			}
			// The width falls back to a recalculated value when the line has no parent or the
			// parent's width is zero.
			if (alloc == 0) { alloc = line.recalculateWidth(); }

			var deferred_line = new PDFDeferredLine(line, tstack.peek(), rc.getPageNumberLogical(), alloc);
			line.setContainingReferenceAreaOffsetForLeaders(line.getContainingReferenceArea());

			deferred_line.setIsLastLineInPara(line.getIsLastLineInPara());
			deferred_line.setObjectNumber(adapter.getRC().getNext());
			var writer = new PDFDeferredLineWriter();
			writer.write(adapter, tstack, deferred_line, add_objects);

			foreach (InlineLevelNode inl in line) {
				if (inl.getInsideABasicLink()) {
					var run = new Run(12, rc.getFallbackFontHandle(), 0);

					run.uid = inl.get(constants.epr.id).getString(inl);
					run.setTransformToStartOfRun(tstack.peek());
					// Zero sizes are replaced so that the link area is not empty: width becomes
					// 100000 and height comes from the parent.
					if (inl.allocation_inline_progression_dimension == 0) {
						inl.allocation_inline_progression_dimension = 100000;
					}
					if (inl.allocation_block_progression_dimension == 0 && inl.getParent() != null) {
						inl.allocation_block_progression_dimension = inl.getParent().allocation_block_progression_dimension;
					}
					run.setAllocationStartEdge(inl.allocation_offset_left_edge);

					if (inl is PCDATA) {
						var pcd = (PCDATA) inl;
						pcd.addTextObjectIfKeeping(run);
					}
					PDFFOWordWriter.writeHyperLink(adapter, inl);
				}
				if (inl is AnObjectNeedingNumberFormats) {
					inl.appendPageSequenceAttributes(adapter.getRC());
				}
			}
			// Detaching happens in a separate loop after the first one, because the first loop
			// still reads parents.
			foreach (InlineLevelNode inl in line) {
				inl.disconnectFromParent();
			}
			line.disconnectFromParent();
			line.setParent(null);
		}

		public void write(WriterAdapter adapter, AreaStack stack, TransformationStack tstack,
			object obj, bool add_objects,
			ibex4.constants.epass_type pass_type) {
			if (!(obj is FOLine)) { return; }

			var rc = adapter.getRC();
			var line = (FOLine) obj;
			line.promoteEdges();

			var defer_this_line = getDeferThisLine(rc, line);

			tstack.push(TransformationHelper.makeAllocationTransform(tstack, line)); {
				if (defer_this_line) {
					WriterFactory.writeEnumerable(adapter, stack, tstack, line, false, pass_type);
				} else {
					WriterFactory.writeEnumerable(adapter, stack, tstack, line, add_objects, pass_type);
				}
			} tstack.pop();
			// The deferred invocation runs after the allocation transform is popped, so it
			// captures the enclosing transform.
			if (defer_this_line) {
				writeDeferredLineInvocation(adapter, tstack, line, add_objects);
			}
		}
	}
}
