/*
 * Resolves collapsed table borders: for each cell edge it gathers candidate border sides from the
 * body, table, column, row and cell, and from a header, footer or neighbouring cell where one
 * applies. It then picks a winner by width, then style, then source precedence, and writes it onto
 * the cell and, where there is one, onto the neighbour sharing that edge. collapse(rows, ...)
 * works on windows of up to 30 rows: setupArrays fills _grid and resolve walks it, so setupArrays
 * must run first. Every resolve* method clears the shared _candidates list, fills it through
 * addSideIfNotNone and ends in resolveCell. The second collapse overload and the *BorderOnly
 * methods handle a boundary between table parts or a single row.
 */
using System;

using ibex4.collections;
using ibex4.renderer;
using ibex4.formattingobjects;
using ibex4.formattingobjects.tables;
using ibex4.logical;
using ibex4.constants;
using ibex4.destinations.pdf.writers;

namespace ibex4.utils.borderresolvers
{
    class CollapsedBorderResolver
    {
        /// <summary>
        /// Window size: setupArrays maps at most this many rows per call, and max_rows is capped at
        /// the resolved-row counter plus this value.
        /// </summary>
        private const int SUBSET_SIZE = 30;
        RenderingContext _myrc;
        ObjectWithAttributes _table_borders;
        ObjectWithAttributes _body_borders;
        /// <summary>
        /// Scratch list used by resolveCell for the sides tied at the greatest width and best style
        /// so far; it is cleared on every call.
        /// </summary>
        GenericList _borders_having_same_max_width = new GenericList();
	      /// <summary>
	      /// Candidate sides for the edge currently being resolved. State is shared between the
	      /// resolve* methods, addSideIfNotNone and resolveCell, so each resolve* method clears it
	      /// before adding anything.
	      /// </summary>
	      GenericList _candidates = new GenericList();
        /// <summary>
        /// Scratch list used by resolveCell to keep the tied sides whose style equals the winning
        /// style.
        /// </summary>
        GenericList _bordersWithBestStyle = new GenericList();
	      FOTableBody _body;
	      /// <summary>
	      /// Table columns keyed by zero-based column number, filled by the constructors and read
	      /// to add column border candidates.
	      /// </summary>
	      GenericMap _columns = new GenericMap();
	      FOTable _table;
	      /// <summary>
	      /// Grid of row number to a GenericMap of column number to FOTableCell. A cell that spans
	      /// rows or columns is stored in every slot it covers, which is how resolve finds span
	      /// ends and neighbours.
	      /// </summary>
	      GenericMap _grid = new GenericMap();
	      /// <summary>
	      /// Row number (resolved-row counter plus offset in the window) to FOTableRow; setupArrays
	      /// fills it and setupArraysFor2RowsOnly replaces it with a fresh two-row map.
	      /// </summary>
	      GenericMap _rows_by_row_number_map = new GenericMap();
        /// <summary>
        /// Advanced by collapse after each window; a later call whose row_index is below it returns
        /// without doing anything.
        /// </summary>
        int _count_of_rows_already_resolved; // index into the rows container (rows, header.rows, footer.rows)
        /// <summary>
        /// Column count taken from the table, used as the exclusive upper bound on grid columns
        /// (max_cols).
        /// </summary>
        int _highest_column_number_discovered;
        /// <summary>
        /// The body's row count, compared with row_num + 1 in resolve to detect the last row of the
        /// body.
        /// </summary>
        int _total_rows_in_current_body;
        /// <summary>
        /// Tie-break order for sides of equal width and style: the first match in this order wins,
        /// so a cell side beats a row side, which beats a column, body or table side.
        /// </summary>
        static border_collapsed_from[] _sourcePrecedence = new border_collapsed_from[]{
           border_collapsed_from.cell,
           border_collapsed_from.row,
           border_collapsed_from.column,
           border_collapsed_from.body,
           border_collapsed_from.table,
        };
	
        /// <summary>
        /// Prepares the resolver for one body of a table; when table_parent is not null, the
        /// table's traits are calculated first. Columns are then indexed by zero-based column
        /// number, and the body's size is recorded.
        /// </summary>
        public CollapsedBorderResolver(RenderingContext rc, ObjectWithAttributes table_parent, FOTable table, FOTableBody body)
        {
            _myrc = rc;
            _table = table;
            _body = body;
            if (table_parent != null)
            {
               _table.calcTraits();
            }
            _table_borders = _table;
            _highest_column_number_discovered = _table.getHighestColumnNumberDiscovered();

            // For each column, put the column in the array according to its column number.
            _columns.Clear();
            if (_table != null)
            {
                GenericList columns = _table.getColumns();
                if (! GenericList.empty(columns))
                {
                   foreach (FOTableColumn column in columns)
                   {
                      int colnum = column.getCorrectColumnNumberZeroBased();
                      // A later column with the same number replaces the one stored earlier.
                      _columns[colnum] = column;
                   }
                }
            }
            _body_borders = _body;
            _total_rows_in_current_body = _body.size();
        }
        
        /// <summary>
        /// Same set-up as the other constructor, except that it never calls _table.calcTraits().
        /// </summary>
        public CollapsedBorderResolver(RenderingContext rc, FOTable table, FOTableBody body)
        {
            _myrc = rc;
            _table = table;
            _body = body;
            _table_borders = _table;
            _highest_column_number_discovered = _table.getHighestColumnNumberDiscovered();

            // For each column, put the column in the array according to its column number.
            _columns.Clear();
            if (_table != null)
            {
                GenericList columns = _table.getColumns();
                if (! GenericList.empty(columns))
                {
                   foreach (FOTableColumn column in columns)
                   {
                      int colnum = column.getCorrectColumnNumberZeroBased();
                      _columns[colnum] = column;
                   }
                }
            }
            _body_borders = _body;
            _total_rows_in_current_body = _body.size();
        }
        /// <summary>
        /// Resolves borders for the window of rows starting at row_index. header and footer supply
        /// bordering candidates, and is_first_body and is_last_body decide whether the table's
        /// before and after borders can take part.
        /// </summary>
        public void collapse(GListBase<FOTableRow> rows, int row_index, FOTableHeader header, FOTableFooter footer, bool is_first_body, bool is_last_body)
        {
            // setupArrays will set the right count and number of columns,
            // ensure that the container for each column has an entry, and
            // put each cell where it belongs in cell_map

            FOTableRow currentTableRow = rows.getAt(row_index);
            // Skips rows already covered by an earlier window. Example: after the first call the
            // counter is 29, so calls with row_index 0 to 28 return here.
            if (row_index < _count_of_rows_already_resolved)
            {
               return;
            }
            // resolve reads _grid and _rows_by_row_number_map, so setupArrays has to fill them
            // first.
            setupArrays(rows, row_index);
            resolve(rows, row_index, header, footer,is_first_body, is_last_body);

            // Example: the counter goes from 0 to 29 after the first call and from 29 to 58 after
            // the second.
            _count_of_rows_already_resolved += (SUBSET_SIZE-1);
            _table.setBordersCollapsedToCells(true);
        }
        /// <summary>
        /// Appends an empty column map for each missing row until the grid has new_max_rows rows.
        /// It never shrinks the grid, and max_cols is not used.
        /// </summary>
        private void expand_grid (int new_max_rows, int max_cols)
        {
            int max_rows = _grid.size();
            if (max_rows < new_max_rows) {
                for (int row_num = _grid.size(); row_num < new_max_rows; row_num++) {
                    _grid.setObject (row_num, new GenericMap());
                }
            }
        }
        /// <summary>
        /// Maps the window's rows by number, calculates the traits of rows and cells, and places
        /// each cell into every grid slot its rowspan and colspan cover. It also records on each
        /// cell its first and last row numbers, which resolve uses later.
        /// </summary>
        private void setupArrays(GListBase<FOTableRow> rows, int row_index)
        {
            _body.setBordersCollapsedToCells(true);
            // Note: the table's total_cols is discovered during the FOTableColumn tag processing
            int max_cols = _highest_column_number_discovered;
            // Example: with the counter at 0 and a 45-row body this gives 30; with the counter at
            // 29 it gives min(59, 45) = 45.
            int max_rows = Math.Min(_count_of_rows_already_resolved + SUBSET_SIZE, _body.size());  // consider each group of (SUBSET_SIZE) rows
            // Maps up to SUBSET_SIZE rows, starting at row_index, under keys counter+0, counter+1,
            // and so on, and calculates each row's traits.
            for (int i = row_index, nrows=0; (i < rows.size()) && (nrows < SUBSET_SIZE); i++, nrows++)
            {
               FOTableRow fotr = rows.getAt(i);
               _rows_by_row_number_map.setObject(_count_of_rows_already_resolved+ nrows, fotr);
               fotr.calcTraits();
            }

            // Guarantees that a column map exists for each row in the window before any cells are
            // inserted.
            expand_grid (max_rows, max_cols);

            // Put each cell in the cell map in all the rows it covers, based upon the
            // number of the starting bodyrow number (row_num) and the rowspan.
            int rows_to_visit = max_rows;
            // rows_to_visit is fixed here, so rows added later by rowspan expansion are filled as
            // covered rows but are never visited as starting rows.
            for (int row_num = row_index; row_num < rows_to_visit; row_num++)
            {
                FOTableRow current_row = (FOTableRow) _rows_by_row_number_map.getObject(row_num);

                // Grid rows with no mapped FOTableRow are skipped.
                if (current_row != null) {
                    foreach (FOTableCell cell in current_row)
                    {
                        cell.calcTraits();
                        // Since we don't know ahead of time how many columns we'll find,
                        // when we find a column with a number > total_cols, we expand
                        // the container and initialize it with empty containers
                        // that can hold at least the number of columns we now know exist.

                        // When I refer to columns, I'm talking about an index
                        //into the column_number array, which initially has no entries,
                        // but will be expanded as more columns are found.

                        // first_column will be the column the first cell in the row is in,
                        int first_column = cell.getColumnNumberLowestZeroBased();

                        // last_column  will be the column the last cell in the row spans,
                        int last_column = cell.getColumnNumberHighestZeroBased();

                        // first_row  is the  row the first cell is in,
                        // last_row  is the row the last cell spans.
                        int rowspan = cell.getRowspan();

                        // we need to start with row:3, not 3 rows
                        int last_row = row_num + rowspan -1;

                        // A rowspan that reaches past the window grows the grid, and raises
                        // max_rows so that the loop below can place the cell in every row it
                        // covers; in the example, max_rows becomes 32.
                        if (last_row >= max_rows)
                        {
                            expand_grid(last_row+1, max_cols);
                            max_rows = last_row+1;
                        }

                        // Stored so resolve can tell the first row of a spanning cell (for the
                        // left edge) from its last row (for the bottom edge).
                        cell.setRowNumberOfFirstRow(row_num);
                        cell.setRowNumberOfLastRow(row_num+cell.getRowspan()-1);

                        // Columns at or beyond max_cols are not placed, so a colspan that runs
                        // past the known column count is clipped.
                        for (int row_covered = row_num;
                            (row_covered <= last_row) && (row_covered < max_rows);
                            row_covered++)
                        {
                            for (int col_covered = first_column;
                                (col_covered <= last_column) && (col_covered < max_cols);
                                col_covered++)
                            {
                                // insert_into_map
                                GenericMap cells_for_row = getGridCellsForRow (row_covered, true);
                                cells_for_row.setObject (col_covered, cell);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the column map for a grid row. A negative row gives null; a missing row gives
        /// null unless insert is true, in which case an empty map is created, stored and returned.
        /// </summary>
        private GenericMap getGridCellsForRow(int row_covered, bool insert)
        {
            if (row_covered < 0) return null;
            GenericMap  cells_for_row = (GenericMap) _grid.getObject(row_covered);

            if (cells_for_row == null) {
                if (!insert) return null;
                cells_for_row = new GenericMap();
                _grid.setObject(row_covered, cells_for_row );
            }
            return cells_for_row;
        }

        /// <summary>
        /// Visits each grid slot in the window and decides which of the cell's edges to resolve
        /// there, so that each shared edge is resolved once. A top edge is resolved only where
        /// nothing sits above, a bottom edge on the cell's last row, a left edge on its first row
        /// where nothing sits to the left, and a right edge on its highest column. Edges shared
        /// with a neighbour are written onto both cells by the upper or left cell's resolution.
        /// </summary>
        private void resolve(GListBase<FOTableRow> rows, int row_index, FOTableHeader header, FOTableFooter footer, bool is_first_body, bool is_last_body)
        {
            int max_cols = _highest_column_number_discovered;
            int max_rows = Math.Min(_count_of_rows_already_resolved + SUBSET_SIZE, _body.size());
            for (int row_num = row_index; row_num < max_rows; row_num++)
            {
               GenericMap cell_map_for_row = getGridCellsForRow(row_num, false);

                 // True unless all three hold: the table has been split, this is not its trailing
                 // part, and the after border is not retained on split.
                 bool table_borders_on_after = _table.getRetainAfterBorderOnSplit() || _table.getIsTrailingPart() || ! _table.getHasBeenSplit();

                FOTableRow current_row = (FOTableRow) _rows_by_row_number_map.getObject(row_num);
                bool current_row_is_rtl = current_row.getRTL();
                // Compares against the body's full size, not the window, so only the body's real
                // last row gets body, table and column bottom borders.
                bool is_last_row_in_body = (row_num + 1) == _total_rows_in_current_body;

                current_row.setBordersCollapsedToCells(true);
                ObjectWithAttributes row_borders = current_row;

                // A slot with no cell in the map is passed over, and none of its edges are
                // resolved.
                for (int col_num = 0; col_num < max_cols; col_num++)
                {
                    FOTableCell cell = (FOTableCell) cell_map_for_row.getObject(col_num);

                    if (cell != null)
                    {
                        ObjectWithAttributes cell_borders = cell;

                        bool is_first_row_in_body = false;
                        bool resolve_top_border = false;

                        // Grid row 0 is the body's first row, so its top always takes part in the
                        // before-border candidates.
                        if (row_num == 0) {
                           resolve_top_border = true;
                           is_first_row_in_body = true;
                        }
                        else {
                           // A cell below another has its top set when the upper cell's bottom is
                           // resolved, through setBorderOnTwoAdjacentCells, so here the top is
                           // resolved only where nothing occupies this column in the row above.
                           GenericMap pcell_map_for_row = getGridCellsForRow(row_num - 1, false);
                           if (cell_map_for_row == null) {
                              resolve_top_border = true;
                           }
                           else if (pcell_map_for_row.getObject (col_num) == null) {
                              resolve_top_border = true;
                           }
                        }

                        if (resolve_top_border) {
                           resolveTopBorder
                           (
                              cell,
                              is_first_body,
                              is_first_row_in_body,
                              row_borders,
                              cell_borders,
                              header,
                              col_num,
                              current_row_is_rtl
                           ); // resolve_border.

                        }

                        bool resolve_bottom_border = false;
                        int rowspan = cell.getRowspan();

                        // A spanning cell appears in several grid rows, so its bottom is resolved
                        // only when the visit reaches its last row.
                        if (rowspan == 1) {
                           resolve_bottom_border = true;
                        }
                        else if (row_num == cell.getRowNumberOfLastRow()) {
                           resolve_bottom_border = true;
                        }

                        if (resolve_bottom_border)
                        {
                            resolveBottomBorder(
                               cell,
                               is_last_row_in_body,
                               is_last_body,
                               row_num,
                               col_num,
                               row_borders,
                               cell_borders,
                               footer,
                               max_rows,
                               table_borders_on_after,
                               current_row_is_rtl
                           ); // resolve_border.
                        }

                        bool resolve_left = false;
                        // The left edge is handled once per cell, on its first row. Where a cell
                        // sits to the left, that cell's right resolution has already set this
                        // edge.
                        if (row_num == cell.getRowNumberOfFirstRow()) {
                           if (col_num == 0) {
                              resolve_left = true;
                           }
                           else if (cell_map_for_row.getObject(col_num-1) == null) {
                              resolve_left = true;
                           }
                        }

                        if (resolve_left)
                        {
                            resolveLeft
                            (
                                cell,
                                row_num,
                                col_num,
                                row_borders,
                                cell_borders,
                                max_rows,
									     current_row_is_rtl
                            ); // resolve_border.
                        }


                        // Runs on every grid row that the cell covers, at its rightmost column,
                        // and also sets the left edge of the cell to its right.
                        if (cell.getColumnNumberHighestZeroBased() == col_num)
                        {
                           resolveRightBorder(
                                 cell,
                                 row_num,
                                 col_num,
                                 row_borders,
                                 cell_borders,
                                 max_rows,
                                 max_cols,
                                 current_row,
                                 cell_map_for_row,
                                 current_row_is_rtl);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds a Side from the cell's own border on the requested side, marked as coming from
        /// the cell. Any unlisted side value falls back to the left border.
        /// </summary>
        private Side getCellBorderForRotatedCell (border_side required, ObjectWithAttributes cell_borders)
        {
            switch (required) {
            case border_side.top:
               return new Side (cell_borders, border_side.top, border_collapsed_from.cell);
            case border_side.bottom:
               return new Side (cell_borders, border_side.bottom, border_collapsed_from.cell);
            case border_side.left:
               return new Side (cell_borders, border_side.left, border_collapsed_from.cell);
            case border_side.right:
               return new Side (cell_borders, border_side.right, border_collapsed_from.cell);
            default:
               return new Side (cell_borders, border_side.left, border_collapsed_from.cell);
            }
        }
        /// <summary>
        /// Like the overload above, but for top and bottom it passes column_offset, the column's
        /// position inside a column-spanning cell; left and right do not use it.
        /// </summary>
        private Side getCellBorderForRotatedCell (border_side required, ObjectWithAttributes cell_borders, int column_offset)
        {
            switch (required) {
            case border_side.top:
               return new Side (cell_borders, border_side.top, border_collapsed_from.cell, column_offset);
            case border_side.bottom:
               return new Side (cell_borders, border_side.bottom, border_collapsed_from.cell, column_offset);
            case border_side.left:
               return new Side (cell_borders, border_side.left, border_collapsed_from.cell);
            case border_side.right:
               return new Side (cell_borders, border_side.right, border_collapsed_from.cell);
            default:
               return new Side (cell_borders, border_side.left, border_collapsed_from.cell);
            }
        }
        /// <summary>
        /// Collects the candidates for a cell's top edge and resolves them onto this cell alone.
        /// Table and column top borders take part only in the first body, and the table's only on
        /// the first row when its top padding is 0. A header's bottom border competes as a
        /// row-level side.
        /// </summary>
        private void resolveTopBorder(
            FOTableCell cell,
				bool is_first_body,
				bool is_first_row,
            ObjectWithAttributes row_borders,
            ObjectWithAttributes cell_borders,
            ObjectWithAttributes header_borders,
				int colNum,
                bool rtl)
        {
            _candidates.clear();

            addSideIfNotNone(new Side(_body_borders, border_side.top, border_collapsed_from.body));
            if (is_first_body) {
                int top_padding = _table_borders.padding_top;
                if (top_padding == 0) {
                   bool display_table_borders_on_before = true;
                   // The table's before border is dropped for a split part other than the leading
                   // one, unless it is retained on split.
                   if (_table.getHasBeenSplit() && (! _table.getIsLeadingPart()) && ! _table.getRetainBeforeBorderOnSplit()) {
                      display_table_borders_on_before = false;
                   }
                   // It is also dropped when the table has a header for border collapse and this
                   // body is not that header, or when this body is a footer.
                   if (! (_body is FOTableHeader) && _table.getHeaderForBorderCollapse() != null) {
                      display_table_borders_on_before = false;
                   }
                   if (_body is FOTableFooter) {
                      display_table_borders_on_before = false;
                   }

                   if (display_table_borders_on_before)
                   {
                      if (is_first_row)
                      {
                         addSideIfNotNone(new Side(_table_borders, border_side.top, border_collapsed_from.table));
                      }
                   }
               }

                // Column tops are added only inside the first-body branch.
                if (_columns != null)
                {
                    FOTableColumn col = (FOTableColumn)_columns.getObject(colNum);

                    if (col != null)
                    {
                        addSideIfNotNone(new Side(col,border_side.top, border_collapsed_from.column));
                    }
                }
            }
            if (header_borders != null)
            {
                addSideIfNotNone(new Side(header_borders, border_side.bottom, border_collapsed_from.row));
            }

            // A row with top padding does not contribute its top border.
            if (row_borders.padding_top == 0) {
                addSideIfNotNone(new Side(row_borders, border_side.top, border_collapsed_from.row));
            }

            // These aren't rotated cell_borders, so all these ok in a rotated table
            addSideIfNotNone(getCellBorderForRotatedCell (border_side.top, cell_borders));

            // No adjacent cell is passed, so only this cell receives the top border.
            resolveCell(cell, border_side.top, null, colNum, rtl);
        }
        // This border resolver is only used when there are column groups and
        // thus the number of cells could vary from row to row, depending upon
        // the colspans used.  In this case, the header or footer can't be reused.
        // Instead the table's header and footer are used, and only the
        // border-after or border-before setting is examined (actually on the
        // immediately enclosing table part, which may or may not be the table
        // itself if that was split).

        public void resolveAfterBorderOnly(FOTableRow row, FOTableFooter footer, bool table_border_is_repeated, bool rtl)
        {
           // An empty row returns at once.
           if (row.empty()) return;
           foreach (FOTableCell cell in row)
           {
              for (int col_num = cell.getColumnNumberLowestZeroBased();
                   col_num <= cell.getColumnNumberHighestZeroBased();
                   col_num++)
                  {
                  resolveBottomBorder
                  (
                      cell,
                      true, // is last row in body
                      true, // is last body
                      0, // row num - we have to do another resolveBottomBorder if actually rowspanned
                      col_num,
                      row, // current_row,
                      cell, // cell_borders
                      footer,
                      0, // max_rows,
                      table_border_is_repeated,
                          rtl
                  ); // resolve_border.
                  cell.recalcOwnBPD (_myrc);
               }
           }
        }

        /// <summary>
        /// Mirror of resolveAfterBorderOnly for the top edge: each column slot of each cell is
        /// resolved as the first row of the first body, with header as the bordering part, and
        /// recalcOwnBPD is called after each slot.
        /// </summary>
        public void resolveBeforeBorderOnly(FOTableRow row, FOTableHeader header, bool table_border_is_repeated, bool rtl)
        {
           if (row.empty()) return;
           foreach (FOTableCell cell in row)
           {
              for (int col_num = cell.getColumnNumberLowestZeroBased();
                   col_num <= cell.getColumnNumberHighestZeroBased();
                   col_num++)
                  {
                  resolveTopBorder
                  (
                        cell,
                        true, // is_first_body
                        true, // is_first_row
                        row, // row_borders
                        cell, // cell_borders
                        header,
                        col_num,
                        rtl
                  ); // resolve_border.
                  cell.recalcOwnBPD (_myrc);
               }
           }
        }

        /// <summary>
        /// Collects the candidates for a cell's bottom edge and the top of whatever lies below it,
        /// then resolves them. The chosen border is split between this cell's bottom and the lower
        /// cell's top. Body, table and column bottoms take part only on the body's last row.
        /// </summary>
        private void resolveBottomBorder(
            FOTableCell cell,
            bool is_last_row_in_body,
            bool is_last_body,
            int row_num,
            int col_num,
            ObjectWithAttributes row_borders,
            ObjectWithAttributes cell_borders,
            ObjectWithAttributes footer_borders,
            int max_rows,
            bool table_border_is_repeated,
            bool rtl)
        {
            _candidates.clear();

            if (is_last_row_in_body)
            {
                addSideIfNotNone(new Side(_body_borders, border_side.bottom, border_collapsed_from.body));

                if (is_last_body) {
                    // The table's after border needs table_border_is_repeated, zero bottom
                    // padding, and either no footer or this body being the footer; it is never
                    // used when this body is a header.
                    if (table_border_is_repeated) {
                       int bottom_padding = _table_borders.padding_bottom;
                       if (bottom_padding == 0) {
                          if (footer_borders == null || _body is FOTableFooter)
                          {
                             if (! (_body is FOTableHeader))
                             {
                                addSideIfNotNone(new Side(_table_borders,
                                                          border_side.bottom, border_collapsed_from.table));
                             }
                          }
                       }
                    }
                }
                if (_columns != null && _columns.size() > 0)
                {
                    FOTableColumn col = (FOTableColumn)_columns.getObject(col_num);

                    if (col != null)
                    {
                        addSideIfNotNone(new Side(col, border_side.bottom, border_collapsed_from.column));
                    }
                }
            } // if is last row

            if (row_borders.padding_bottom == 0) {
                addSideIfNotNone(new Side(row_borders, border_side.bottom, border_collapsed_from.row));
            }
            // These cell_borders get used for the bottom most part of a rotated cell
            if (! cell.getHasBeenSplit()) {
               addSideIfNotNone(getCellBorderForRotatedCell (border_side.bottom, cell_borders));
            }
            else if (! cell.getIsLeadingPart()) {
               addSideIfNotNone(getCellBorderForRotatedCell (border_side.bottom, cell_borders));
            }
            else if (cell.getRetainAfterBorderOnSplit()) {
               addSideIfNotNone(getCellBorderForRotatedCell (border_side.bottom, cell_borders));
            }

            FOTableCell cell_below = null;
            // The row below is looked at only while it lies inside max_rows; callers that pass 0
            // skip this step.
            if ((row_num + 1) < max_rows)
            {
                // find the cell_below.
                FOTableRow row_below = (FOTableRow) _rows_by_row_number_map.getObject(row_num + 1);
                if (row_below != null)
                {
                    addSideIfNotNone(new Side(row_below, border_side.top, border_collapsed_from.row));

                    GenericMap row_below_cells = getGridCellsForRow(row_num + 1, false);

                    if (row_below_cells != null) {
                        cell_below = (FOTableCell) row_below_cells.getObject(col_num);

                        if (cell_below != null)
                        {
                            // Example: if the cell below spans columns 2 to 4 and col_num is 3,
                            // the offset is 1.
                            int col_offset = col_num - cell_below.getColumnNumberLowestZeroBased();
                            addSideIfNotNone(getCellBorderForRotatedCell (border_side.top, cell_below, col_offset));
                        }
                    }
                }
            
            }
            // cell_below is passed so that the winner is written onto both cells.
            resolveCell(cell, border_side.bottom, cell_below, col_num, rtl);
        }

        /// <summary>
        /// Collects the candidates for a cell's left edge and resolves them onto this cell alone.
        /// Body left applies only in column 0, while table and row lefts are added whenever their
        /// left padding is 0. A cell with a neighbour to its left never reaches here from resolve.
        /// </summary>
        public void resolveLeft(FOTableCell cell, int row_num, int col_num, ObjectWithAttributes row_borders, ObjectWithAttributes cell_borders, int max_rows, bool rtl)
        {
           _candidates.clear();

           if (col_num == 0)
           {
               addSideIfNotNone(new Side(_body_borders, border_side.left, border_collapsed_from.body));
            }


           if (_table_borders.padding_left == 0)
           {
               addSideIfNotNone(new Side(_table_borders, border_side.left, border_collapsed_from.table));
           }

           if (row_borders.padding_left == 0)
           {
               addSideIfNotNone(new Side(row_borders, border_side.left, border_collapsed_from.row));
           }


            if (!GenericMap.empty(_columns))
            {
                FOTableColumn col = (FOTableColumn)_columns.getObject(col_num);

                if (col != null)
                {
                       addSideIfNotNone(new Side(col, border_side.left, border_collapsed_from.column));
                }
            }

            // These cell_borders are suitable for rotated cells
            addSideIfNotNone(getCellBorderForRotatedCell (border_side.left, cell_borders));

            resolveCell(cell, border_side.left, null, col_num,rtl);
        }

        /// <summary>
        /// Drops null sides and sides whose style is none, so _candidates only holds sides that can
        /// draw.
        /// </summary>
        private void addSideIfNotNone(Side side)
        {
            if (side == null || side.getIsNone()) return;
        _candidates.push_back(side);
        }

        /// <summary>
        /// Collects the candidates for the right edge at col_num: this column's right side and the
        /// next column's left side, the outer body, table and row rights at the table's last
        /// column, the cell's own right, and the right neighbour's left. The winner is resolved
        /// onto both cells.
        /// </summary>
        public void resolveRightBorder(FOTableCell cell, int row_num, int col_num,
				ObjectWithAttributes row_borders, ObjectWithAttributes cell_borders, int max_rows,
                     int max_cols, FOTableRow row, GenericMap cell_map_for_row, bool rtl)
        {
            _candidates.clear();
            if (!GenericMap.empty(_columns))
            {
                FOTableColumn col;

                col = (FOTableColumn)_columns.getObject(col_num);
                if (col != null)
                {
                    addSideIfNotNone(new Side(col, border_side.right, border_collapsed_from.column));
                }

                col = (FOTableColumn)_columns.getObject(col_num + 1);
                if (col != null)
                {
                    addSideIfNotNone(new Side(col, border_side.left, border_collapsed_from.column));
                }
            }

                // Outer borders apply only when the cell ends in the last column; table and row
                // rights also need zero right padding.
                if (cell.getColumnNumberHighestZeroBased() + 1 == max_cols)
                {
                    addSideIfNotNone(new Side(_body_borders, border_side.right, border_collapsed_from.body));

                    if (_table_borders.padding_right == 0)
                    {
                        addSideIfNotNone(new Side(_table_borders, border_side.right, border_collapsed_from.table));
                    }

                    if (row_borders.padding_right == 0)
                    {
                        addSideIfNotNone(new Side(row_borders, border_side.right, border_collapsed_from.row));
                    }
                }
                addSideIfNotNone(new Side(cell_borders, border_side.right, border_collapsed_from.cell));


            // Examine the cell to the right
            FOTableCell cell_right = null;
            // When col_num + 1 reaches max_cols there is no neighbour to the right, and the edge
            // is set on this cell alone.
            if (col_num+1 < max_cols)
            {
                cell_right = (FOTableCell) cell_map_for_row.getObject(col_num + 1);
                // The same cell in the next slot is not a separate neighbour, so it is treated as
                // having none.
                if (Object.ReferenceEquals (cell, cell_right))
                {
                   cell_right = null;
                }
            }
            if (cell_right != null)
            {
                addSideIfNotNone(new Side(cell_right, border_side.left, border_collapsed_from.cell));
            }

             resolveCell(cell, border_side.right, cell_right, col_num, rtl);
        }

		  /// <summary>
		  /// Writes the chosen side onto main_cell and, if there is one, onto adjacent_cell's
		  /// opposite edge. Each cell then gets half the width by integer division, so 3 gives 1
		  /// each and 0 stays 0. The main cell's offset is col_num's position inside its column
		  /// span.
		  /// </summary>
		  private void setBorderOnTwoAdjacentCells(FOTableCell main_cell, FOTableCell adjacent_cell, Side detail, border_side side, int width, int col_num, bool rtl)
        {
            if (adjacent_cell != null) {
                width /= 2;
            }

            int col_offset = col_num - main_cell.getColumnNumberLowestZeroBased();
            setBorderOnOneCell(main_cell, detail, side, width, col_offset, rtl);

            if (adjacent_cell != null) {
                col_offset = 0;
                switch (side) {
                  default:
                    break;
                  case border_side.right:
                    col_offset = 0;
                    setBorderOnOneCell(adjacent_cell, detail, border_side.left, width, col_offset, rtl);
                    break;
                  case border_side.left:
                    // For a left edge the neighbour's right is set with its highest zero-based
                    // column number as the offset.
                    col_offset = adjacent_cell.getColumnNumberHighestZeroBased();
                    setBorderOnOneCell(adjacent_cell, detail, border_side.right, width, col_offset, rtl);
                    break;
                  case border_side.top:
                    col_offset = col_num - adjacent_cell.getColumnNumberLowestZeroBased();
                    setBorderOnOneCell(adjacent_cell, detail, border_side.bottom, width, col_offset, rtl);
                    break;
                  case border_side.bottom:
                    col_offset = col_num - adjacent_cell.getColumnNumberLowestZeroBased();
                    setBorderOnOneCell(adjacent_cell, detail, border_side.top, width, col_offset, rtl);
                    break;
                }
            }
        }

      /// <summary>
      /// Passes the side's style and color to cell.setBorder, with the width and offset chosen by
      /// the caller; any other side value sets nothing.
      /// </summary>
      private void setBorderOnOneCell(FOTableCell cell, Side detail, border_side side , int width, int offset, bool rtl)
      {
         switch (side)
         {
                default:
                   break;

                case border_side.top:
                    cell.setBorder(border_side.top, detail.style, width, detail.color, offset, rtl);
                    break;

                case border_side.left:
                    cell.setBorder(border_side.left, detail.style, width, detail.color, offset, rtl);
                    break;

                case border_side.right:
                    cell.setBorder(border_side.right, detail.style, width, detail.color, offset, rtl);
                    break;

                case border_side.bottom:
                    cell.setBorder(border_side.bottom, detail.style, width, detail.color, offset, rtl);
                    break;
         }
    }
        // Choose a border from the candidates at the moment, which is the best one.
        // May require more than one step.
        private void resolveCell (FOTableCell cell, border_side side, FOTableCell adjacent_cell, int col_num, bool rtl)
        {
            // A cell passed as its own neighbour would get the border twice, so the neighbour is
            // dropped.
            if (Object.ReferenceEquals (cell, adjacent_cell)) {
                 // remove the side so there is only one set of borders
                 adjacent_cell = null;
            }

            // Selection rules: sides with style none are skipped, and the first hidden side ends
            // the search at once with width 0 on both cells. Otherwise the greatest
            // width_uncollapsed wins, and among equal widths the greater border_style value wins,
            // with exact ties collected. Example: widths 1, 3 and 3 leave two candidates, which
            // are then compared by style.
            int max_of_widths = -1;
            _borders_having_same_max_width.clear();
            border_style border_style_having_max_width = border_style.none;
            foreach (Side s in _candidates)
            {
                if(s.getIsNone())
                    continue;
                if(s.getIsHidden()) {
                    // return out of this and don't set any borders if the style is hidden
                    setBorderOnTwoAdjacentCells (cell, adjacent_cell, s, side, 0, col_num, rtl);
                    return;
                }
                if (_borders_having_same_max_width.Count == 0 || s.width_uncollapsed > max_of_widths)
                {
                    max_of_widths = s.width_uncollapsed;
                    _borders_having_same_max_width.clear();
                    _borders_having_same_max_width.push_back(s);
                    border_style_having_max_width = s.style;
                }
                else if (s.width_uncollapsed == max_of_widths)
                {
                    if (s.style > border_style_having_max_width)
                    {
                        _borders_having_same_max_width.clear();
                        _borders_having_same_max_width.push_back(s);
                        border_style_having_max_width = s.style;
                    }
                    else if (s.style == border_style_having_max_width)
                    {
                        _borders_having_same_max_width.push_back(s);
                    }
                }
            }
            // With no drawable candidate, both cells get an empty Side and width 0.
            if (_borders_having_same_max_width.Count == 0)
            {
                Side none = new Side();
                setBorderOnTwoAdjacentCells(cell, adjacent_cell, none, side, 0, col_num, rtl);
                return;
            }

            if (_borders_having_same_max_width.Count == 1)
            {
                Side s = (Side) _borders_having_same_max_width[0];
                setBorderOnTwoAdjacentCells(cell, adjacent_cell, s, side, s.width_uncollapsed, col_num, rtl);
                return;
            }
        
            // find one with best 
            _bordersWithBestStyle.clear();
            // Keeps the collected sides whose style equals the winning style.
            foreach (Side s in _borders_having_same_max_width)
            {
                if (s.style == border_style_having_max_width)
                {
                    _bordersWithBestStyle.push_back(s);
                }
            }
            if (_bordersWithBestStyle.Count == 0)
            {
                return;
            }
            if (_bordersWithBestStyle.Count == 1)
            {
                Side s = (Side) _bordersWithBestStyle[0];
                setBorderOnTwoAdjacentCells(cell, adjacent_cell, s, side, s.width_uncollapsed, col_num, rtl);
                return;
            }

            // Find one that comes from the highest precedence
            bool done = false;
            // Ties that remain are broken by _sourcePrecedence, and the first side found from the
            // earliest source wins. If no side matches any listed source, no border is set.
            foreach (border_collapsed_from from in _sourcePrecedence)
            {
                foreach (Side s in _borders_having_same_max_width)
                {
                    if (s.from == from)
                    {
                        setBorderOnTwoAdjacentCells(cell, adjacent_cell, s, side, s.width_uncollapsed, col_num, rtl);
                        done = true;
                        break;
                    }
                }
                if (done) break;
            }
        }

    // For rendering a fragment before or after a footer. Only needs to generate
    // border information about the bottom row and attach it, never uses rowspan since
    // rowspan can only travel forwards and this is a backwards travelling fragment.
    // Unfortunately, to handle colspan we need to set up the complete array.

    private int setupArraysFor2RowsOnly (FOTableRow header_last, FOTableRow body_first, UpperCellList upper_cells, LowerCellList lower_cells)
    {
        int max_cols = Math.Max(header_last.getHighestColumnNumberIncludingColspan(), body_first.getHighestColumnNumberIncludingColspan());
        if (max_cols < 1) {
            return max_cols;
        }
        int max_rows = 2;

        _rows_by_row_number_map = new GenericMap();
        _rows_by_row_number_map.setObject(0,header_last);
        _rows_by_row_number_map.setObject(1,body_first);

        expand_grid (max_rows, max_cols);

        foreach (FOTableCell cell in upper_cells)
        {
            int   first_column = cell.getColumnNumberLowestZeroBased();
            int   last_column = cell.getColumnNumberHighestZeroBased();

            int row_covered = 0;
            // Each cell is spread across its column span only, with no rowspan, and columns at or
            // beyond max_cols are skipped.
            for (int col_covered = first_column;
                (col_covered <= last_column) && (col_covered < max_cols);
                col_covered++)
            {
                GenericMap cells_for_row = getGridCellsForRow (row_covered, true);
                if (cells_for_row != null) { // just in case someone gets bad data and the grid size is smaller than indicated
                    cells_for_row.setObject(col_covered, cell);
                }
            }
        }

        foreach (FOTableCell cell in lower_cells)
        {
            int   first_column = cell.getColumnNumberLowestZeroBased();
            int   last_column = cell.getColumnNumberHighestZeroBased();
            int rowspan = cell.getRowspan();

            int row_covered = 1;  // We only care about the bottom row
            for (int col_covered = first_column;
                (col_covered <= last_column) && (col_covered < max_cols);
                col_covered++)
            {
                GenericMap cells_for_row = getGridCellsForRow (row_covered, true);
                cells_for_row.setObject(col_covered, cell);
            }
        }
        return max_cols;
    }

    /* Collapse the borders for the table across the body formattingobject boundary defined
     * by the body_last and body_first data.
     *
     * Both upper_cells and lower_cells contains only those cells that are
     *relevant along the boundary.
     */
    public void collapse(FOTableRow header_last, FOTableRow body_first, UpperCellList upper_cells, LowerCellList lower_cells, bool lower_is_last_body, bool rtl)
    {
        // NOTE: only loading from the upper array the bottom most row of the header
        // ie, the boundary is the BOUNDARY, not the END of the whole header.
        int max_cols = setupArraysFor2RowsOnly (header_last, body_first, upper_cells, lower_cells);
        // A column count below 1 means neither row has cells, so there is nothing to resolve.
        if (max_cols < 1) {
            return;
        }

        int row_num = 0;
        GenericMap cell_map_for_row = getGridCellsForRow(row_num, false);

        FOTableRow current_row = (FOTableRow) _rows_by_row_number_map.getObject(row_num);
        ObjectWithAttributes row_borders = current_row;

        // Only row 0 is visited. Each upper cell's bottom is resolved against row 1 with max_rows
        // 2, so the lower row's top and the lower cell's top compete and the winner is split
        // between the pair. Passing is_last_row_in_body false keeps body, table and column bottoms
        // out.
        for (int col_num = 0; col_num < max_cols; col_num++)
        {
               FOTableCell cell = (FOTableCell) cell_map_for_row.getObject(col_num);

               if (cell != null)
               {
                  ObjectWithAttributes cell_borders = cell;

                  bool is_last_row_in_body = false;
                  resolveBottomBorder
                  (
                        cell,
                        is_last_row_in_body,
                        lower_is_last_body,
                        row_num,
                        col_num,
                        row_borders,
                        cell_borders,
                        null,
                        2, // rows max,
                        false, // table_border_is_repeated
                        rtl
                  ); // resolve_border.
               }
            }
    }
   }
}
