// Stand-in for DevExpress.Web.ASPxGridView and DevExpress.Web.Data (DevExpress ASP.NET grid): a grid bound to a
// DataTable/DataView/list, rendered as an HTML table page by page; page index, sort, selection (by key
// value) and expanded detail rows are kept in ViewState; paging, sorting and custom buttons post back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.Data;

namespace DevExpress.Web.ASPxGridView
{
    public enum GridViewRowType { Data, Group, Detail, Preview, Footer, Filter, EditForm, InlineEdit, EmptyDataRow, Header, Title, Pager }

    public class GridViewColumn : WebColumnBase
    {
        private int visibleIndex = -1;

        internal ASPxGridView Grid { get; set; }

        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; } }
        public Unit Width { get; set; }

        internal virtual string HeaderText { get { return string.IsNullOrEmpty(Caption) ? Name : Caption; } }
    }

    public class EditPropertiesBase
    {
        public string DisplayFormatString { get; set; } = "";
    }

    public class GridViewDataColumn : GridViewColumn
    {
        private string editFormCaption;

        public GridViewDataColumn() { }
        public GridViewDataColumn(string fieldName) : this(fieldName, fieldName) { }
        public GridViewDataColumn(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public string FieldName { get; set; }
        public EditPropertiesBase PropertiesEdit { get; set; } = new EditPropertiesBase();

        // The caption shown in the edit form; the column caption when not set.
        public string EditFormCaption
        {
            get { return string.IsNullOrEmpty(editFormCaption) ? (string.IsNullOrEmpty(Caption) ? FieldName : Caption) : editFormCaption; }
            set { editFormCaption = value; }
        }

        [TemplateContainer(typeof(GridViewDataItemTemplateContainer))]
        public ITemplate DataItemTemplate { get; set; }

        internal override string HeaderText { get { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; } }
    }

    public class GridViewCommandColumnCustomButton
    {
        public string ID { get; set; }
        public string Text { get; set; }
        public ImageProperties Image { get; } = new ImageProperties();
        public bool Visible { get; set; } = true;
    }

    public class GridViewCommandColumn : GridViewColumn
    {
        public List<GridViewCommandColumnCustomButton> CustomButtons { get; } = new List<GridViewCommandColumnCustomButton>();
        public bool ShowSelectCheckbox { get; set; }
    }

    public class GridViewColumnCollection : List<GridViewColumn>
    {
        private readonly ASPxGridView grid;

        internal GridViewColumnCollection(ASPxGridView grid) { this.grid = grid; }

        public GridViewColumn this[string name]
        {
            get
            {
                return Find(c => c.Name == name)
                    ?? Find(c => c is GridViewDataColumn && ((GridViewDataColumn)c).FieldName == name)
                    ?? Find(c => c.Caption == name);
            }
        }

        public new void Add(GridViewColumn column)
        {
            column.Grid = grid;
            base.Add(column);
        }

        public bool Contains(string name) { return this[name] != null; }
    }

    public class ASPxGridViewTextSettings
    {
        public string Title { get; set; } = "";
        public string EmptyDataRow { get; set; } = "No data to display";
    }

    public class ASPxGridViewPagerSettings
    {
        public int PageSize { get; set; } = 10;
    }

    public class ASPxGridViewSettings
    {
        public bool ShowTitlePanel { get; set; }
    }

    public class ASPxGridViewTemplates
    {
        [TemplateContainer(typeof(GridViewDetailRowTemplateContainer))]
        public ITemplate DetailRow { get; set; }
    }

    public class ASPxGridViewSelection
    {
        private readonly ASPxGridView grid;

        internal ASPxGridViewSelection(ASPxGridView grid) { this.grid = grid; }

        public int Count { get { return grid.SelectedKeys.Count; } }

        public void UnselectAll() { grid.SelectedKeys.Clear(); grid.SaveSelection(); }

        public bool IsRowSelected(int visibleIndex) { return grid.SelectedKeys.Contains(grid.KeyOf(visibleIndex)); }
    }

    /// <summary>
    /// Unlike DevExpress, which has ExpandRow, CollapseRow and ExpandAllRows, this stub offers only
    /// IsVisible. It reads the "Expanded" keys from ViewState, and nothing in this stub ever writes
    /// them.
    /// </summary>
    public class ASPxGridViewDetailRows
    {
        private readonly ASPxGridView grid;

        internal ASPxGridViewDetailRows(ASPxGridView grid) { this.grid = grid; }

        public bool IsVisible(int visibleIndex) { return grid.ExpandedKeys.Contains(grid.KeyOf(visibleIndex)); }
    }

    public class ASPxGridView : ASPxWebControl, IPostBackEventHandler, IPostBackDataHandler, INamingContainer
    {
        private List<object> rows = new List<object>();
        private List<string> selectedKeys, expandedKeys;
        private readonly Dictionary<int, Control> detailContainers = new Dictionary<int, Control>();
        private readonly Dictionary<string, Control> itemContainers = new Dictionary<string, Control>();

        public ASPxGridView() : base(HtmlTextWriterTag.Div)
        {
            Columns = new GridViewColumnCollection(this);
            Selection = new ASPxGridViewSelection(this);
            DetailRows = new ASPxGridViewDetailRows(this);
        }

        /// <summary>
        /// The DevExpress grid handles custom buttons, paging and sorting through client callbacks
        /// by default, so a page does not reload. This stub sends each of them as a full postback
        /// and handles it in RaisePostBackEvent.
        /// </summary>
        public event ASPxGridViewCustomButtonCallbackEventHandler CustomButtonCallback;
        public event ASPxGridViewCustomButtonEventHandler CustomButtonInitialize;
        public event ASPxGridViewTableRowEventHandler HtmlRowCreated;
        public event ASPxGridViewTableRowEventHandler HtmlRowPrepared;
        public event ASPxGridViewTableDataCellEventHandler HtmlDataCellPrepared;
        public event ASPxGridViewAfterPerformCallbackEventHandler AfterPerformCallback;
        /// <summary>
        /// RowInserting, RowUpdating, RowDeleting and FilterControlOperationVisibility are declared
        /// but never raised in this stub. The DevExpress grid raises the first three when an
        /// insert, edit or delete is committed.
        /// </summary>
        public event ASPxDataInsertingEventHandler RowInserting;
        public event ASPxDataUpdatingEventHandler RowUpdating;
        public event ASPxDataDeletingEventHandler RowDeleting;
        public event FilterControlOperationVisibilityEventHandler FilterControlOperationVisibility;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewColumnCollection Columns { get; private set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ASPxGridViewTextSettings SettingsText { get; } = new ASPxGridViewTextSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ASPxGridViewPagerSettings SettingsPager { get; } = new ASPxGridViewPagerSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ASPxGridViewSettings Settings { get; } = new ASPxGridViewSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ASPxGridViewTemplates Templates { get; } = new ASPxGridViewTemplates();
        public ASPxGridViewSelection Selection { get; private set; }
        public ASPxGridViewDetailRows DetailRows { get; private set; }

        public object DataSource { get; set; }
        public string KeyFieldName { get { return Get("KeyFieldName", ""); } set { Set("KeyFieldName", value); } }
        public bool AutoGenerateColumns { get { return Get("AutoGenerateColumns", false); } set { Set("AutoGenerateColumns", value); } }
        public int PageIndex { get { return Get("PageIndex", 0); } set { Set("PageIndex", value); } }
        public bool IsNewRowEditing { get { return Get("IsNewRowEditing", false); } }
        public int VisibleRowCount { get { return rows.Count; } }

        public List<GridViewColumn> VisibleColumns
        {
            get
            {
                List<GridViewColumn> visible = Columns.FindAll(c => c.Visible);
                List<GridViewColumn> ordered = new List<GridViewColumn>(visible);
                ordered.Sort((a, b) =>
                {
                    int ia = a.VisibleIndex < 0 ? int.MaxValue : a.VisibleIndex, ib = b.VisibleIndex < 0 ? int.MaxValue : b.VisibleIndex;
                    return ia != ib ? ia.CompareTo(ib) : visible.IndexOf(a).CompareTo(visible.IndexOf(b));
                });
                return ordered;
            }
        }

        internal List<string> SelectedKeys { get { return selectedKeys ?? (selectedKeys = LoadKeys("Selection")); } }
        internal List<string> ExpandedKeys { get { return expandedKeys ?? (expandedKeys = LoadKeys("Expanded")); } }

        private List<string> LoadKeys(string name)
        {
            string[] saved = (string[])ViewState[name];
            return saved == null ? new List<string>() : new List<string>(saved);
        }

        internal void SaveSelection() { ViewState["Selection"] = SelectedKeys.ToArray(); }

        // Rows are read from DataSource; with AutoGenerateColumns a data column is made for each field.
        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            rows = new List<object>();
            if (DataSource != null)
                foreach (object row in DataSourceRows.Enumerate(DataSource))
                    rows.Add(row);
            if (AutoGenerateColumns && Columns.Count == 0 && DataSource != null)
                foreach (string field in DataSourceRows.FieldNames(DataSource))
                    Columns.Add(new GridViewDataColumn(field) { Name = field });
            ApplySort();
            if (PageIndex > 0 && PageIndex * SettingsPager.PageSize >= rows.Count)
                PageIndex = 0;
            CreateTemplates();
        }

        private void ApplySort()
        {
            string field = (string)ViewState["SortField"];
            if (field == null) return;
            bool descending = Get("SortDescending", false);
            List<object> sorted = new List<object>(rows);
            sorted.Sort((a, b) =>
            {
                int result = Comparer.Default.Compare(Normalize(DataSourceRows.GetValue(a, field)), Normalize(DataSourceRows.GetValue(b, field)));
                return descending ? -result : result;
            });
            rows = sorted;
        }

        private static object Normalize(object value) { return value == DBNull.Value ? null : value; }

        public void SortBy(GridViewColumn column, ColumnSortOrder order)
        {
            GridViewDataColumn dataColumn = column as GridViewDataColumn;
            if (dataColumn == null) return;
            if (order == ColumnSortOrder.None)
                ViewState.Remove("SortField");
            else
            {
                ViewState["SortField"] = dataColumn.FieldName;
                Set("SortDescending", order == ColumnSortOrder.Descending);
            }
            ApplySort();
        }

        public object GetRow(int visibleIndex)
        {
            return visibleIndex >= 0 && visibleIndex < rows.Count ? rows[visibleIndex] : null;
        }

        public DataRow GetDataRow(int visibleIndex)
        {
            object row = GetRow(visibleIndex);
            return row is DataRowView ? ((DataRowView)row).Row : row as DataRow;
        }

        public object GetRowValues(int visibleIndex, params string[] fieldNames)
        {
            object row = GetRow(visibleIndex);
            if (row == null) return null;
            if (fieldNames.Length == 1) return DataSourceRows.GetValue(row, fieldNames[0]);
            object[] values = new object[fieldNames.Length];
            for (int i = 0; i < fieldNames.Length; i++)
                values[i] = DataSourceRows.GetValue(row, fieldNames[i]);
            return values;
        }

        public List<object> GetSelectedFieldValues(params string[] fieldNames)
        {
            List<object> values = new List<object>();
            for (int i = 0; i < rows.Count; i++)
                if (SelectedKeys.Contains(KeyOf(i)))
                    values.Add(GetRowValues(i, fieldNames));
            return values;
        }

        internal string KeyOf(int visibleIndex)
        {
            object row = GetRow(visibleIndex);
            if (row == null) return null;
            object key = KeyFieldName.Length > 0 ? DataSourceRows.GetValue(row, KeyFieldName) : visibleIndex;
            return Convert.ToString(key, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// AddNewRow here only sets the IsNewRowEditing flag and renders no new-row edit form,
        /// whereas the DevExpress grid shows one. CancelEdit likewise only clears the flag.
        /// </summary>
        public void AddNewRow() { Set("IsNewRowEditing", true); }

        public void CancelEdit() { Set("IsNewRowEditing", false); }

        public Control FindDetailRowTemplateControl(int visibleIndex, string id)
        {
            Control container;
            return detailContainers.TryGetValue(visibleIndex, out container) ? container.FindControl(id) : null;
        }

        // Template containers are made for the rows of the current page (detail rows only when expanded).
        private void CreateTemplates()
        {
            Controls.Clear();
            detailContainers.Clear();
            itemContainers.Clear();
            foreach (int i in PageRows())
            {
                foreach (GridViewColumn column in Columns)
                {
                    GridViewDataColumn dataColumn = column as GridViewDataColumn;
                    if (dataColumn == null || dataColumn.DataItemTemplate == null) continue;
                    GridViewDataItemTemplateContainer container = new GridViewDataItemTemplateContainer(this, i, rows[i], dataColumn);
                    dataColumn.DataItemTemplate.InstantiateIn(container);
                    Controls.Add(container);
                    container.DataBind();
                    itemContainers[i + ":" + Columns.IndexOf(column)] = container;
                }
                if (Templates.DetailRow != null && DetailRows.IsVisible(i))
                {
                    GridViewDetailRowTemplateContainer container = new GridViewDetailRowTemplateContainer(this, i, rows[i]);
                    Templates.DetailRow.InstantiateIn(container);
                    Controls.Add(container);
                    container.DataBind();
                    detailContainers[i] = container;
                }
            }
        }

        private IEnumerable<int> PageRows()
        {
            int size = SettingsPager.PageSize > 0 ? SettingsPager.PageSize : Math.Max(rows.Count, 1);
            int first = PageIndex * size;
            for (int i = first; i < Math.Min(rows.Count, first + size); i++)
                yield return i;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.RegisterRequiresPostBack(this);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (Settings.ShowTitlePanel && SettingsText.Title.Length > 0)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.H3);
                writer.WriteEncodedText(SettingsText.Title);
                writer.RenderEndTag();
            }
            Table table = new Table();
            TableRow header = new TableRow();
            List<GridViewColumn> columns = VisibleColumns;
            foreach (GridViewColumn column in columns)
            {
                TableHeaderCell cell = new TableHeaderCell();
                GridViewDataColumn dataColumn = column as GridViewDataColumn;
                if (dataColumn != null && !string.IsNullOrEmpty(dataColumn.FieldName))
                    cell.Controls.Add(new LiteralControl("<a href=\"javascript:" + PostBackReference("sort:" + dataColumn.FieldName).Replace("\"", "&quot;") + "\">" + System.Web.HttpUtility.HtmlEncode(column.HeaderText) + "</a>"));
                else
                    cell.Text = System.Web.HttpUtility.HtmlEncode(column.HeaderText ?? "");
                header.Cells.Add(cell);
            }
            table.Rows.Add(header);
            if (rows.Count == 0)
            {
                TableRow empty = new TableRow();
                empty.Cells.Add(new TableCell { ColumnSpan = Math.Max(columns.Count, 1), Text = System.Web.HttpUtility.HtmlEncode(SettingsText.EmptyDataRow) });
                table.Rows.Add(empty);
            }
            foreach (int i in PageRows())
            {
                TableRow row = new TableRow();
                foreach (GridViewColumn column in columns)
                    row.Cells.Add(CreateCell(column, i));
                OnRow(HtmlRowCreated, row, GridViewRowType.Data, i);
                OnRow(HtmlRowPrepared, row, GridViewRowType.Data, i);
                table.Rows.Add(row);
                Control detail;
                if (detailContainers.TryGetValue(i, out detail))
                {
                    TableRow detailRow = new TableRow();
                    TableCell detailCell = new TableCell { ColumnSpan = Math.Max(columns.Count, 1) };
                    detailCell.Controls.Add(new RenderedControl(detail));
                    detailRow.Cells.Add(detailCell);
                    OnRow(HtmlRowPrepared, detailRow, GridViewRowType.Detail, i);
                    table.Rows.Add(detailRow);
                }
            }
            table.RenderControl(writer);
            List<string> shown = new List<string>();
            foreach (int i in PageRows()) shown.Add(KeyOf(i));
            writer.Write("<input type=\"hidden\" name=\"{0}$shown\" value=\"{1}\"/>", UniqueID, System.Web.HttpUtility.HtmlAttributeEncode(string.Join("\n", shown.ToArray())));
            RenderPager(writer);
        }

        private TableCell CreateCell(GridViewColumn column, int visibleIndex)
        {
            TableCell cell = new TableCell();
            GridViewCommandColumn command = column as GridViewCommandColumn;
            GridViewDataColumn dataColumn = column as GridViewDataColumn;
            if (command != null)
            {
                if (command.ShowSelectCheckbox || KeyFieldName.Length > 0)
                    cell.Controls.Add(new LiteralControl(string.Format("<input type=\"checkbox\" name=\"{0}$sel\" value=\"{1}\"{2}/>",
                        UniqueID, System.Web.HttpUtility.HtmlAttributeEncode(KeyOf(visibleIndex)), Selection.IsRowSelected(visibleIndex) ? " checked=\"checked\"" : "")));
                foreach (GridViewCommandColumnCustomButton button in command.CustomButtons)
                {
                    ASPxGridViewCustomButtonEventArgs args = new ASPxGridViewCustomButtonEventArgs(button.ID, visibleIndex, button.Image);
                    if (CustomButtonInitialize != null) CustomButtonInitialize(this, args);
                    if (!button.Visible || !args.Visible) continue;
                    string link = "<a href=\"javascript:" + PostBackReference("btn:" + button.ID + ":" + visibleIndex).Replace("\"", "&quot;") + "\">";
                    link += button.Image.Url.Length > 0 ? "<img src=\"" + ResolveClientUrl(button.Image.Url) + "\" alt=\"" + System.Web.HttpUtility.HtmlAttributeEncode(button.Text ?? "") + "\"/>" : System.Web.HttpUtility.HtmlEncode(button.Text ?? button.ID);
                    cell.Controls.Add(new LiteralControl(link + "</a> "));
                }
            }
            else if (dataColumn != null)
            {
                Control container;
                if (itemContainers.TryGetValue(visibleIndex + ":" + Columns.IndexOf(column), out container))
                    cell.Controls.Add(new RenderedControl(container));
                else
                {
                    object value = DataSourceRows.GetValue(rows[visibleIndex], dataColumn.FieldName);
                    string format = dataColumn.PropertiesEdit != null ? dataColumn.PropertiesEdit.DisplayFormatString : "";
                    string text = string.IsNullOrEmpty(format) ? Convert.ToString(value, CultureInfo.CurrentCulture) : string.Format(CultureInfo.CurrentCulture, format.Contains("{") ? format : "{0:" + format + "}", value);
                    cell.Text = System.Web.HttpUtility.HtmlEncode(text);
                }
                if (HtmlDataCellPrepared != null)
                    HtmlDataCellPrepared(this, new ASPxGridViewTableDataCellEventArgs(this, dataColumn, cell, visibleIndex));
            }
            return cell;
        }

        private void OnRow(ASPxGridViewTableRowEventHandler handler, TableRow row, GridViewRowType type, int visibleIndex)
        {
            if (handler != null)
                handler(this, new ASPxGridViewTableRowEventArgs(this, row, type, visibleIndex));
        }

        private void RenderPager(HtmlTextWriter writer)
        {
            int size = SettingsPager.PageSize;
            if (size <= 0 || rows.Count <= size) return;
            int pages = (rows.Count + size - 1) / size;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxgvPager");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            for (int p = 0; p < pages; p++)
            {
                if (p == PageIndex)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.B);
                    writer.Write(p + 1);
                    writer.RenderEndTag();
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:" + PostBackReference("page:" + p));
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.Write(p + 1);
                    writer.RenderEndTag();
                }
                writer.Write(" ");
            }
            writer.RenderEndTag();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderContents(writer);
            writer.RenderEndTag();
        }

        // Posted selection check boxes of the rows shown: a checked box selects the row's key.
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string[] posted = postCollection.GetValues(UniqueID + "$sel");
            if (posted == null && postCollection[UniqueID + "$shown"] == null)
                return false;
            List<string> keys = new List<string>(posted ?? new string[0]);
            bool changed = false;
            foreach (string shown in (postCollection[UniqueID + "$shown"] ?? "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                if (!keys.Contains(shown) && SelectedKeys.Remove(shown)) changed = true;
            foreach (string key in keys)
                if (!SelectedKeys.Contains(key)) { SelectedKeys.Add(key); changed = true; }
            SaveSelection();
            return changed;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        // Event arguments: "page:N", "sort:Field", "btn:ButtonID:VisibleIndex".
        public void RaisePostBackEvent(string eventArgument)
        {
            string[] parts = (eventArgument ?? "").Split(':');
            if (parts[0] == "page" && parts.Length > 1)
                PageIndex = int.Parse(parts[1], CultureInfo.InvariantCulture);
            else if (parts[0] == "sort" && parts.Length > 1)
            {
                bool descending = (string)ViewState["SortField"] == parts[1] && !Get("SortDescending", false);
                ViewState["SortField"] = parts[1];
                Set("SortDescending", descending);
                ApplySort();
            }
            else if (parts[0] == "btn" && parts.Length > 2)
            {
                if (CustomButtonCallback != null)
                    CustomButtonCallback(this, new ASPxGridViewCustomButtonCallbackEventArgs(parts[1], int.Parse(parts[2], CultureInfo.InvariantCulture)));
            }
            if (AfterPerformCallback != null)
                AfterPerformCallback(this, new ASPxGridViewAfterPerformCallbackEventArgs(parts[0], eventArgument));
        }

        // Renders a template container that is a child of the grid inside a cell of the rendered table.
        private class RenderedControl : Control
        {
            private readonly Control inner;
            public RenderedControl(Control inner) { this.inner = inner; }
            protected override void Render(HtmlTextWriter writer) { inner.RenderControl(writer); }
        }
    }

    public class GridViewDataItemTemplateContainer : Control, INamingContainer, IDataItemContainer
    {
        internal GridViewDataItemTemplateContainer(ASPxGridView grid, int visibleIndex, object row, GridViewDataColumn column)
        {
            Grid = grid;
            VisibleIndex = visibleIndex;
            DataItem = new WebDataRow(row);
            Column = column;
        }

        public ASPxGridView Grid { get; private set; }
        public int VisibleIndex { get; private set; }
        public object DataItem { get; private set; }
        public GridViewDataColumn Column { get; private set; }
        public object Text { get { return ((WebDataRow)DataItem)[Column.FieldName]; } }
        int IDataItemContainer.DataItemIndex { get { return VisibleIndex; } }
        int IDataItemContainer.DisplayIndex { get { return VisibleIndex; } }
    }

    public class GridViewDetailRowTemplateContainer : Control, INamingContainer, IDataItemContainer
    {
        internal GridViewDetailRowTemplateContainer(ASPxGridView grid, int visibleIndex, object row)
        {
            Grid = grid;
            VisibleIndex = visibleIndex;
            DataItem = row;
        }

        public ASPxGridView Grid { get; private set; }
        public int VisibleIndex { get; private set; }
        public object DataItem { get; private set; }
        int IDataItemContainer.DataItemIndex { get { return VisibleIndex; } }
        int IDataItemContainer.DisplayIndex { get { return VisibleIndex; } }
    }

    public class ASPxGridViewCustomButtonCallbackEventArgs : EventArgs
    {
        public ASPxGridViewCustomButtonCallbackEventArgs(string buttonID, int visibleIndex)
        {
            ButtonID = buttonID;
            VisibleIndex = visibleIndex;
        }

        public string ButtonID { get; private set; }
        public int VisibleIndex { get; private set; }
    }

    public class ASPxGridViewCustomButtonEventArgs : EventArgs
    {
        public ASPxGridViewCustomButtonEventArgs(string buttonID, int visibleIndex, ImageProperties image)
        {
            ButtonID = buttonID;
            VisibleIndex = visibleIndex;
            Image = image;
            Visible = true;
        }

        public string ButtonID { get; private set; }
        public int VisibleIndex { get; private set; }
        public ImageProperties Image { get; private set; }
        public bool Visible { get; set; }
    }

    public class ASPxGridViewTableRowEventArgs : EventArgs
    {
        private readonly ASPxGridView grid;

        public ASPxGridViewTableRowEventArgs(ASPxGridView grid, TableRow row, GridViewRowType rowType, int visibleIndex)
        {
            this.grid = grid;
            Row = row;
            RowType = rowType;
            VisibleIndex = visibleIndex;
        }

        public TableRow Row { get; private set; }
        public GridViewRowType RowType { get; private set; }
        public int VisibleIndex { get; private set; }
        public object GetValue(string fieldName) { return grid.GetRowValues(VisibleIndex, fieldName); }
    }

    public class ASPxGridViewTableDataCellEventArgs : EventArgs
    {
        private readonly ASPxGridView grid;

        public ASPxGridViewTableDataCellEventArgs(ASPxGridView grid, GridViewDataColumn column, TableCell cell, int visibleIndex)
        {
            this.grid = grid;
            DataColumn = column;
            Cell = cell;
            VisibleIndex = visibleIndex;
        }

        public GridViewDataColumn DataColumn { get; private set; }
        public TableCell Cell { get; private set; }
        public int VisibleIndex { get; private set; }
        public object GetValue(string fieldName) { return grid.GetRowValues(VisibleIndex, fieldName); }
    }

    public class ASPxGridViewAfterPerformCallbackEventArgs : EventArgs
    {
        public ASPxGridViewAfterPerformCallbackEventArgs(string callbackName, string args)
        {
            CallbackName = callbackName;
            Args = args;
        }

        public string CallbackName { get; private set; }
        public string Args { get; private set; }
    }

    public delegate void ASPxGridViewCustomButtonCallbackEventHandler(object sender, ASPxGridViewCustomButtonCallbackEventArgs e);
    public delegate void ASPxGridViewCustomButtonEventHandler(object sender, ASPxGridViewCustomButtonEventArgs e);
    public delegate void ASPxGridViewTableRowEventHandler(object sender, ASPxGridViewTableRowEventArgs e);
    public delegate void ASPxGridViewTableDataCellEventHandler(object sender, ASPxGridViewTableDataCellEventArgs e);
    public delegate void ASPxGridViewAfterPerformCallbackEventHandler(object sender, ASPxGridViewAfterPerformCallbackEventArgs e);
    public delegate void FilterControlOperationVisibilityEventHandler(object sender, FilterControlOperationVisibilityEventArgs e);
}

namespace DevExpress.Web.Data
{
    // A row of a grid's data source seen by field name.
    public class WebDataRow
    {
        public WebDataRow(object row) { Row = row; }

        public object Row { get; private set; }

        public object this[string fieldName] { get { return DataSourceRows.GetValue(Row, fieldName); } }
    }

    public class ASPxDataInsertingEventArgs : CancelEventArgs
    {
        public ASPxDataInsertingEventArgs(OrderedDictionary newValues) { NewValues = newValues; }
        public OrderedDictionary NewValues { get; private set; }
    }

    public class ASPxDataUpdatingEventArgs : CancelEventArgs
    {
        public ASPxDataUpdatingEventArgs(OrderedDictionary keys, OrderedDictionary oldValues, OrderedDictionary newValues)
        {
            Keys = keys;
            OldValues = oldValues;
            NewValues = newValues;
        }

        public OrderedDictionary Keys { get; private set; }
        public OrderedDictionary OldValues { get; private set; }
        public OrderedDictionary NewValues { get; private set; }
    }

    public class ASPxDataDeletingEventArgs : CancelEventArgs
    {
        public ASPxDataDeletingEventArgs(OrderedDictionary keys, OrderedDictionary values)
        {
            Keys = keys;
            Values = values;
        }

        public OrderedDictionary Keys { get; private set; }
        public OrderedDictionary Values { get; private set; }
    }

    public delegate void ASPxDataInsertingEventHandler(object sender, ASPxDataInsertingEventArgs e);
    public delegate void ASPxDataUpdatingEventHandler(object sender, ASPxDataUpdatingEventArgs e);
    public delegate void ASPxDataDeletingEventHandler(object sender, ASPxDataDeletingEventArgs e);
}
