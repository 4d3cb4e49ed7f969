/*
 * Writes a table-and-caption area. It collects ids, pushes the allocation transform and then the
 * content transform, writes the table and then the caption with the same pass type, and pops both
 * transforms so the stack ends as it began.
 */
using ibex4.collections;
using ibex4.formattingobjects.tableandcaption;
using ibex4.interfaces;
using ibex4.renderer;

namespace ibex4.destinations.pdf.writers {
	internal class PDFFOTableAndCaptionWriter : IDCollector, IPDFWriter {
		public void write(WriterAdapter adapter, AreaStack stack, TransformationStack tstack,
			object obj, bool add_objects,
			ibex4.constants.epass_type pass_type) {
			var footc = (FOTableAndCaption) obj;
			// Only a null object returns early; any other non-matching type fails the cast.
			if (footc == null) { return; }

			collectIdsAndIndexKeys(adapter, stack, tstack, footc, add_objects);
			tstack.push(TransformationHelper.makeAllocationTransform(tstack, footc));
			tstack.push(TransformationHelper.makeContentTransform(tstack, footc));

			var caption = footc.getCaption();
			var table = footc.getTable();
			if (table != null) { WriterFactory.write(adapter, stack, tstack, table, add_objects, pass_type); }
			if (caption != null) { WriterFactory.write(adapter, stack, tstack, caption, add_objects, pass_type); }

			tstack.pop();
			tstack.pop();
		}
	}
}
