/*
 * Static helpers for placing image invocations in PDF output. The XObject creation helper returns
 * either a transparency group or null, and the name helper takes that result to choose which
 * resource name to use.
 */
using ibex4.collections;
using ibex4.destinations.pdf.primitives;
using ibex4.logical;
using ibex4.renderer;

namespace ibex4.destinations.pdf.writers {
	internal abstract class AbstactImageInvocationWriter {
		/// <summary>
		/// Background images get an extra transform from the transformee's left and top allocation
		/// offsets. It is pushed only while addObject runs and then popped, so the stack is left
		/// balanced; other images use the current top transform as it is.
		/// </summary>
		public static void addImageWithTransform(WriterAdapter adapter, TransformationStack tstack,
			AbstractImageInvocation invocation, ObjectWithAttributes transformee, bool add_objects) {
			if (invocation.getIsBackgroundImage()) {
				var transform = TransformationHelper.makeTransform(tstack, transformee, transformee.allocation_offset_left_edge, transformee.allocation_offset_top_edge);
				tstack.push(transform);
			}
			adapter.addObject(tstack.peek(), invocation, invocation.getZIndex(), add_objects);
			if (invocation.getIsBackgroundImage()) {
				tstack.pop();
			}
		}

		/// <summary>
		/// This does nothing and returns null unless the context is a PDFRenderingContext.
		/// Otherwise it makes sure the image XObject exists and maps the image either to a
		/// transparency group, which it returns, or to its own XObject, returning null.
		/// </summary>
		public static PDFTransparencyGroupXObject createXObjectAndMaybeTransparencyGroup(RenderingContext rc, LogicalImage image) {
			PDFTransparencyGroupXObject ret = null;
			if (rc is PDFRenderingContext) {
				var pdf_rc = (PDFRenderingContext) rc;
				pdf_rc.createImageXObjectIfNeeded(image);
				if (image.getUseTransparencyGroup()) {
					ret = pdf_rc.getTransparencyGroupForImage(image);
					pdf_rc.setImageToXObjectMapping(image, ret);
				} else {
					pdf_rc.setImageToXObjectMapping(image, image.getXObject());
				}
			}
			return ret;
		}

		/// <summary>
		/// The group's name wins when there is a group; otherwise the image XObject's name is used.
		/// It is null if neither exists.
		/// </summary>
		public static Name getImageNamePointer(LogicalImage image, PDFTransparencyGroupXObject group) {
			Name left = null;
			if (group != null) {
				left = group.getName();
			} else {
				if (image != null) {
					XObject xobject = image.getXObject();
					if (xobject != null) {
						left = xobject.getName();
					}
				}
			}
			return left;
		}
	}
}
