/*
 * Writes a table fragment to PDF. With collapsed borders, it first builds a grid of cells to link
 * each cell to the cells below and to its right. It then resolves shared borders between the
 * header and the first body, between each pair of adjacent bodies, and between the last body and
 * the footer. Next it writes the table background and then writes the header, bodies and footer
 * three times: backgrounds, then normal content, then borders, so borders paint over content.
 * Last, it draws the table's own borders.
 */
using System;
using ibex4.collections;
using ibex4.formattingobjects;
using ibex4.formattingobjects.tables;
using ibex4.interfaces;
using ibex4.renderer;
using ibex4.utils.borderresolvers;

namespace ibex4.destinations.pdf.writers {

	internal class PDFFOTableWriter : IDCollector, IPDFWriter {
		public void write(WriterAdapter adapter, AreaStack stack, TransformationStack tstack,
			object writee, bool add_objects,
			ibex4.constants.epass_type pass_type) {
			if (writee == null) { return; }

			RenderingContext rc = adapter.getRC();
			FOTable table = (FOTable) writee;
			FOTableHeader header = null;
			FOTableFooter footer = null;
			// A header or footer that does not apply to this fragment stays null, so it is skipped
			// in both merging and writing.
			if (table.getDoesHeaderApplyToThisFragment()) { header = table.getHeader(); }
			if (table.getDoesFooterApplyToThisFragment()) { footer = table.getFooter(); }

			if (table.getBordersAreCollapsed()) {
				updateAdjacentCellPointers(table, header, footer);
				mergeBorderOnHeader(rc, table, header);
				mergeBorderOnFooter(rc, table, footer);

				if (!(table.empty())) {
					FOTableBody prev_body = null;
					int count = 0;
					foreach (FOTableBody body in table) {
						if (prev_body != null) {
							// For example, with three bodies: at count 1 bodies 0 and 1 merge with
							// last false, and at count 2 bodies 1 and 2 merge with last true.
							bool last = count + 1 == table.size();
							mergeBorderOnTwoParts(rc, table, prev_body, body, last, table.getRTL());
						}
						prev_body = body;
						count++;
					}
				}
			}
			
			collectIdsAndIndexKeys(adapter, stack, tstack, table, add_objects);
			tstack.push(TransformationHelper.makeAllocationTransform(tstack, table));
			adapter.writeBackground(stack, tstack, table, true, add_objects);

			tstack.push(TransformationHelper.makeContentTransform(tstack, table)); {
				// Each pass visits header, bodies and footer in the same order; only the pass type
				// changes.
				for (int pass = 0; pass < 3; pass++) {
					var what_to_write = constants.epass_type.normal;
					switch (pass) {
						case 0: what_to_write = constants.epass_type.table_backgrounds_only; break;
						case 1: what_to_write = constants.epass_type.normal; break;
						case 2: what_to_write = constants.epass_type.table_borders_only; break;
					}
					if (header != null) {
						WriterFactory.write(adapter, stack, tstack, header, add_objects, what_to_write);
					}
					// The first and last body flags are set once, before any body is written, so
					// all three passes see the same flags. A single body is both first and last.
					if (pass == 0) {
						int num_bodies = table.size();
						int b = 0;
						foreach (FOTableBody body in table) {
							body.is_first_body = false;
							body.is_last_body = false;
							if (b == 0) { body.is_first_body = true; }
							if (b + 1 == num_bodies) { body.is_last_body = true; }
							b++;
						}
					}
					foreach (FOTableBody body in table) {
						WriterFactory.write(adapter, stack, tstack, body, add_objects, what_to_write);
					}
					if (footer != null) {
						WriterFactory.write(adapter, stack, tstack, footer, add_objects, what_to_write);
					}
				}

				// This pops the content transform, so the table's borders are drawn in allocation
				// coordinates; the closing pop below removes the allocation transform.
				tstack.pop();

				if (!BorderEval.getIsBackgroundOnly(stack, table)) {
					adapter.writeBorders(stack, tstack, table, add_objects);
				}
			} tstack.pop();
		}

		/// <summary>
		/// When the table has one body, that body is also the last, so last is true.
		/// </summary>
		private void mergeBorderOnHeader(RenderingContext rc, FOTable table, FOTableHeader header) {
			if (header == null || table == null) { return; }
			if (!table.getBordersAreCollapsed()) { return; }
			if (table.empty()) { return; }

			FOTableBody first = table.first();
			bool last = (table.size() == 1);
			mergeBorderOnTwoParts(rc, table, header, first, last, table.getRTL());
		}

		/// <summary>
		/// Rows from the header, bodies and footer are flattened into one list, and each cell is
		/// placed in every grid slot its rowspan and colspan cover. The top_border_rendered_already
		/// and left_border_rendered_already_across_n_rows flags are also reset on every cell.
		/// </summary>
		private void updateAdjacentCellPointers(FOTable table, FOTableHeader header, FOTableFooter footer) {
			var all_rows = new GenericList();
			addRowsFromFragment(all_rows, header);
			foreach (FOTableBody body in table) {
				addRowsFromFragment(all_rows, body);
			}
			addRowsFromFragment(all_rows, footer);

			int columns = 0;		// the maximum number of columns
			foreach (FOTableRow row in all_rows) {
				columns = Math.Max(columns, row.getHighestColumnNumberIncludingColspan());
			}
			// With no columns, this returns before any cell is reset or linked.
			if (columns < 1) { return; }

			var grid = new FOTableCell[all_rows.size(), columns];
			int row_count = all_rows.size();
			int row_num = 0;
			foreach (FOTableRow row in all_rows) {
				foreach (FOTableCell cell in row) {
					cell.top_border_rendered_already = false;
					cell.left_border_rendered_already_across_n_rows = 0;

					// put a pointer to this cell in the grid at its
					// row and column location
					var low = cell.getColumnNumberLowestZeroBased();
					var high = cell.getColumnNumberHighestZeroBased();
					var rowspan = cell.getRowspan();
					for (int x = 0; x < rowspan; x++) {
						for (int c = low; c <= high; c++) {
							// A rowspan that reaches past the last row is clipped to the grid.
							if (row_num + x < all_rows.size()) {
								grid[row_num + x, c] = cell;
							}
						}
					}

					cell.initialiseCellsBelow();
				}
				row_num++;
			}

			var cells_and_columns = new GenericMap();
			for (int r = 0; r < row_count; r++) {
				for (int c = 0; c < columns; c++) {
					var cell = grid[r, c];
					if (cell != null) {
						var cell_already_processed = false;
						// A spanning cell shows up in several grid rows. Recording its columns
						// means only its first (top) row sets the below pointers, which makes r +
						// rowspan the row right under it.
						if (cells_and_columns.Contains(cell)) {
							var columns_for_this_cell = (GenericList) cells_and_columns.getObject(cell);
							if (columns_for_this_cell.contains(c)) {
								cell_already_processed = true;
							} else {
								columns_for_this_cell.push_back(c);
							}
						} else {
							var columns_for_this_cell = new GenericList();
							columns_for_this_cell.push_back(c);
							cells_and_columns.setObject(cell, columns_for_this_cell);
						}

						if (!cell_already_processed) {
							var rowspan = cell.getRowspan();
							// This is the offset within the span. For example, a cell in row 0
							// covering columns 1 to 2 with rowspan 2 gets grid[2,1] at offset 0
							// and grid[2,2] at offset 1.
							var colspan = c - cell.getColumnNumberLowestZeroBased();
							// Cells that reach the bottom row get no cell below.
							if (r + rowspan < all_rows.size()) {
								cell.setCellBelow(colspan, grid[r + rowspan, c]);
							}
						}

						// The right neighbour is taken only at the cell's last column, and only if
						// the next cell starts in the very next column.
						if (c == cell.getColumnNumberHighestZeroBased() && c + 1 < columns) {
							var next_cell = grid[r, c + 1];
							if (next_cell != null) {
								if (cell.getColumnNumberHighestZeroBased() + 1 == next_cell.getColumnNumberLowestZeroBased()) {
									cell.setCellOnRight(next_cell);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// This takes the header and footer as bodies too; a null part adds no rows.
		/// </summary>
		private void addRowsFromFragment(GenericList all_rows, FOTableBody fragment) {
			if (fragment == null) { return; }

			foreach (FOTableRow row in fragment) {
				all_rows.push_back(row);
			}
		}

		private void mergeBorderOnFooter(RenderingContext rc, FOTable table, FOTableFooter footer) {
			if (footer == null || table == null) { return; }
			if (!table.getBordersAreCollapsed()) { return; }
			if (table.empty()) { return; }

			FOTableBody last = table.last();
			// The footer always follows the last body, so lower_is_last_body is true.
			mergeBorderOnTwoParts(rc, table, last, footer, true, table.getRTL());
		}

		private void mergeBorderOnTwoParts(RenderingContext rc,
					FOTable table,
					FOTableBody upper,
					FOTableBody lower,
					bool lower_is_last_body,
					bool rtl) {
			// If either part, its boundary cell list or its boundary row is missing, this returns
			// silently with nothing collapsed. Otherwise a resolver built for the lower part
			// collapses the last row of the upper part onto the first row of the lower part.
			if (upper == null || lower == null) { return; }
			var upper_list = upper.getCellsEndingInLastRow();
			var lower_list = lower.getCellsStartingInFirstRow();
			if (upper_list == null || lower_list == null) { return; }

			var upper_row = upper.getLastRow();
			var lower_row = lower.getFirstRow();
			if (upper_row == null || lower_row == null) { return; }

			var rs = new CollapsedBorderResolver(rc, table, lower);
			rs.collapse(upper_row, lower_row, upper_list, lower_list, lower_is_last_body, rtl);
		}
	}
}
