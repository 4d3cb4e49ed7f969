/*
 * Extends the ASP.NET WebControls Table with helpers that add rows and cells and set a cell's
 * text, controls or style by row and cell index. Every cell comes from CreateCell, which gives it
 * left and top alignment and turns wrapping off; rows are plain TableRow objects. Both
 * constructors make a borderless table at full width. The parameterless one uses a cell spacing of
 * 2. The sized one uses a spacing of 0 and builds a rows × cells grid straight away. The Set
 * methods act on cells that already exist, so rows and cells have to be added before they are
 * called.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    public class BasicTable : Table
    {
        #region Constructors
        /// <summary>
        /// Starts with no rows; callers add them with AddRow, AddHeaderRow or AddRows.
        /// </summary>
        public BasicTable() : base()
        {
            InitDataMembers();
            this.BorderWidth = Unit.Pixel(0);
            this.CellPadding = 0;
            this.CellSpacing = 2;
            this.Width = Unit.Percentage(100);
        }
        /// <summary>
        /// Pre-builds the grid; for example, (3, 4) yields 3 rows of 4 default cells.
        /// </summary>
        public BasicTable(int rows, int cells) : base()
        {
            InitDataMembers();
            this.BorderWidth = Unit.Pixel(0);
            this.CellPadding = 0;
            this.CellSpacing = 0;
            this.Width = Unit.Percentage(100);

            InitTable(rows, cells);
        }
        #endregion

        #region Member Variables
        #endregion

        #region Properties
        protected internal string AltRowCssClass { get; set; }
        protected internal bool HasHeaderRow { get; set; }
        protected internal string HeaderCssClass { get; set; }
        protected internal string RowCssClass { get; set; }
        #endregion

        #region Public Methods
        public TableCell AddCell(TableRow row)
        {
            TableCell cell = CreateCell();
            row.Cells.Add(cell);
            return cell;
        }

        /// <summary>
        /// The new cell goes in at position index, and the cells from that position on shift one
        /// place to the right.
        /// </summary>
        public TableCell AddCell(int index, TableRow row)
        {
            TableCell cell = CreateCell();
            row.Cells.AddAt(index, cell);
            return cell;
        }

        /// <summary>
        /// The row is built and appended exactly as in AddRow. Any header look is up to the caller,
        /// for example through SetRowCssClass.
        /// </summary>
        public TableRow AddHeaderRow()
        {
            TableRow row = CreateRow();
            this.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// A cellCount of zero or less adds a row with no cells, because the loop does not run.
        /// </summary>
        public TableRow AddHeaderRow(int cellCount)
        {
            TableRow row = CreateRow();
            this.Rows.Add(row);
            for (int i = 0; i < cellCount; i++)
            {
                TableCell cell = CreateCell();
                row.Cells.Add(cell);
            }
            return row;
        }

        public TableRow AddRow()
        {
            TableRow row = CreateRow();
            this.Rows.Add(row);
            return row;
        }

        public TableRow AddRow(int cellCount)
        {
            TableRow row = CreateRow();
            this.Rows.Add(row);
            for (int i = 0; i < cellCount; i++)
            {
                TableCell cell = CreateCell();
                row.Cells.Add(cell);
            }
            return row;
        }

        /// <summary>
        /// Appends to the rows already present; for example, a table with 2 rows ends up with 5
        /// after AddRows(3, 4), and the three new rows have 4 cells each.
        /// </summary>
        public void AddRows(int rowCount, int cellCount)
        {
            InitTable(rowCount, cellCount);
        }

        /// <summary>
        /// Rows from index onward move down by one, so indexes held for those rows in later Set
        /// calls now point one row higher.
        /// </summary>
        public TableRow InsertRow(int index)
        {
            TableRow row = CreateRow();
            this.Rows.AddAt(index, row);

            return row;
        }

        public TableRow InsertRow(int index, int cellCount)
        {
            TableRow row = CreateRow();
            this.Rows.AddAt(index, row);

            for (int i = 0; i < cellCount; i++)
            {
                TableCell cell = CreateCell();
                row.Cells.Add(cell);
            }
            return row;
        }

        /// <summary>
        /// Like the other Set methods, this finds the row and then the cell by index; an index
        /// outside the existing rows or cells throws.
        /// </summary>
        public void SetCellBackgroundColor(int rowIndex, int cellIndex, Color color)
        {
            TableRow row = this.Rows[rowIndex];
            TableCell cell = row.Cells[cellIndex];

            cell.BackColor = color;
        }

        /// <summary>
        /// Widening one cell does not remove its neighbours, so the caller has to keep the row's
        /// total span consistent with the other rows.
        /// </summary>
        public void SetCellColumnSpan(int rowIndex, int cellIndex, int colSpan)
        {
            TableRow row = this.Rows[rowIndex];
            TableCell cell = row.Cells[cellIndex];
            cell.ColumnSpan = colSpan;
        }

        public void SetCellCssClass(int rowIndex, int cellIndex, string cssClass)
        {
            TableRow row = this.Rows[rowIndex];
            TableCell cell = row.Cells[cellIndex];

            cell.CssClass = cssClass;
        }

        public void SetCellHeight(int rowIndex, int cellIndex, Unit height)
        {
            TableRow row = this.Rows[rowIndex];
            TableCell cell = row.Cells[cellIndex];

            cell.Height = height;
        }

        /// <summary>
        /// The raw string becomes the cell's style attribute, and a second call for the same cell
        /// replaces the earlier string.
        /// </summary>
        public void SetCellStyles(int rowIndex, int cellIndex, string style)
        {
            TableRow row = this.Rows[rowIndex];
            TableCell cell = row.Cells[cellIndex];

            cell.Attributes.Add("style", style);
        }

        /// <summary>
        /// The text is written to the page as it is, without HTML encoding.
        /// </summary>
        public void SetCellValue(int rowIndex, int cellIndex, string text)
        {
            TableRow row = this.Rows[rowIndex];
            TableCell cell = row.Cells[cellIndex];

            cell.Text = text;
        }
        public void SetCellValue(int rowIndex, int cellIndex, string text, HorizontalAlign align)
        {
            TableRow row = this.Rows[rowIndex];
            TableCell cell = row.Cells[cellIndex];

            cell.HorizontalAlign = align;
            cell.Text = text;
        }

        /// <summary>
        /// The control is added to the cell's controls, so repeated calls stack controls in the
        /// same cell instead of replacing them.
        /// </summary>
        public void SetCellValue(int rowIndex, int cellIndex, Control control)
        {
            TableRow row = this.Rows[rowIndex];
            TableCell cell = row.Cells[cellIndex];

            cell.Controls.Add(control);
        }

        public void SetCellValue(int rowIndex, int cellIndex, Control control, HorizontalAlign align)
        {
            TableRow row = this.Rows[rowIndex];
            TableCell cell = row.Cells[cellIndex];

            cell.HorizontalAlign = align;
            cell.Controls.Add(control);
        }

        public void SetCellVerticalAlign(int rowIndex, int cellIndex, VerticalAlign align)
        {
            TableRow row = this.Rows[rowIndex];
            TableCell cell = row.Cells[cellIndex];

            cell.VerticalAlign = align;
        }

        public void SetCellWidth(int rowIndex, int cellIndex, Unit width)
        {
            TableRow row = this.Rows[rowIndex];
            TableCell cell = row.Cells[cellIndex];

            cell.Width = width;
        }

        /// <summary>
        /// Cells start with wrapping off (see CreateCell), so this is how a cell is allowed to
        /// wrap.
        /// </summary>
        public void SetCellWrap(int rowIndex, int cellIndex, bool wrap)
        {
            TableRow row = this.Rows[rowIndex];
            TableCell cell = row.Cells[cellIndex];

            cell.Wrap = wrap;
        }

        /// <summary>
        /// Sets the class on the row element only; cells keep any classes set on them.
        /// </summary>
        public void SetRowCssClass(int rowIndex, string cssClass)
        {
            TableRow row = this.Rows[rowIndex];
            row.CssClass = cssClass;

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Shared by every add method, so changing these defaults changes all cells built through
        /// this class.
        /// </summary>
        private TableCell CreateCell()
        {
            TableCell cell = new TableCell();
            cell.HorizontalAlign = HorizontalAlign.Left;
            cell.VerticalAlign = VerticalAlign.Top;
            cell.Wrap = false;
            
            return cell;
        }

        private TableRow CreateRow()
        {
            return new TableRow();
        }

        /// <summary>
        /// Both constructors call this first, so each new table starts with these class names and
        /// no header row.
        /// </summary>
        private void InitDataMembers()
        {
            this.AltRowCssClass = "ms-vb";
            this.HasHeaderRow = false;
            this.HeaderCssClass = "ms-vh";
            this.RowCssClass = "ms-vb";
        }

        /// <summary>
        /// Appends rowCount rows of cellCount cells each; for example, (2, 3) adds 6 cells in
        /// total.
        /// </summary>
        private void InitTable(int rowCount, int cellCount)
        {
            for (int i = 0; i < rowCount; i++)
            {
                TableRow row = CreateRow();
                this.Rows.Add(row);

                for (int j = 0; j < cellCount; j++)
                {
                    TableCell cell = CreateCell();
                    row.Cells.Add(cell);
                }
            }
        }
        #endregion
    }
}
