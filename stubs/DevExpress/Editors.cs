// Stand-in for DevExpress.Web.ASPxEditors and ASPxUploadControl (DevExpress ASP.NET editors): labels, buttons, check boxes, text,
// date, spin, combo and list boxes as plain ASP.NET controls that keep their values in ViewState, read
// their posted values back and render simple HTML inputs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxEditors
{
    /// <summary>
    /// Each editor keeps its value in ViewState and renders a plain input, select or span. Through
    /// ASPxEditBase it registers for postback data, so LoadPostData compares the posted field with
    /// the stored value and raises the change event only when they differ. List editors post the
    /// index of the chosen item, and DataSourceRows fills their items from tables, views or object
    /// lists.
    /// </summary>
    public class ASPxLabel : ASPxWebControl
    {
        public ASPxLabel() : base(HtmlTextWriterTag.Span) { }

        public string Text { get { return Get("Text", ""); } set { Set("Text", value); } }
        public bool EncodeHtml { get { return Get("EncodeHtml", true); } set { Set("EncodeHtml", value); } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(EncodeHtml ? System.Web.HttpUtility.HtmlEncode(Text) : Text);
        }
    }

    public class ASPxHyperLink : ASPxWebControl
    {
        public ASPxHyperLink() : base(HtmlTextWriterTag.A) { }

        public string Text { get { return Get("Text", ""); } set { Set("Text", value); } }
        public string NavigateUrl { get { return Get("NavigateUrl", ""); } set { Set("NavigateUrl", value); } }
        public string Target { get { return Get("Target", ""); } set { Set("Target", value); } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (NavigateUrl.Length > 0 && Enabled)
                writer.AddAttribute(HtmlTextWriterAttribute.Href, ResolveClientUrl(NavigateUrl));
            if (Target.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Target, Target);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.WriteEncodedText(Text);
        }
    }

    public class ASPxImage : ASPxWebControl
    {
        public ASPxImage() : base(HtmlTextWriterTag.Img) { }

        public string ImageUrl { get { return Get("ImageUrl", ""); } set { Set("ImageUrl", value); } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(ImageUrl));
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, ToolTip);
        }
    }

    public class ButtonStyle : AppearanceStyle
    {
    }

    public class ASPxButton : ASPxWebControl, IPostBackEventHandler
    {
        private readonly ButtonStyle hoverStyle = new ButtonStyle(), pressedStyle = new ButtonStyle(), checkedStyle = new ButtonStyle();

        public ASPxButton() : base(HtmlTextWriterTag.Input) { }

        public event EventHandler Click;

        public string Text { get { return Get("Text", ""); } set { Set("Text", value); } }
        public string PostBackUrl { get { return Get("PostBackUrl", ""); } set { Set("PostBackUrl", value); } }
        public bool AllowFocus { get { return Get("AllowFocus", true); } set { Set("AllowFocus", value); } }
        /// <summary>
        /// AutoPostBack is stored but never read: the button always renders as a submit input and
        /// so always posts the form, whereas in DevExpress a button with AutoPostBack false handles
        /// its click on the client only.
        /// </summary>
        public bool AutoPostBack { get { return Get("AutoPostBack", true); } set { Set("AutoPostBack", value); } }
        public BackgroundImage BackgroundImage { get; } = new BackgroundImage();
        /// <summary>
        /// The hover, pressed and checked styles are kept but never rendered in this stub, unlike
        /// DevExpress, which applies them as the button changes state.
        /// </summary>
        public ButtonStyle HoverStyle { get { return hoverStyle; } }
        public ButtonStyle PressedStyle { get { return pressedStyle; } }
        public ButtonStyle CheckedStyle { get { return checkedStyle; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            if (!Enabled)
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            if (PostBackUrl.Length > 0)
                writer.AddAttribute("formaction", ResolveClientUrl(PostBackUrl));
            if (BackgroundImage.ImageUrl.Length > 0)
                writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundImage, "url(" + ResolveClientUrl(BackgroundImage.ImageUrl) + ")");
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (Enabled && Click != null)
                Click(this, EventArgs.Empty);
        }
    }

    // Base of the editors that read a posted value back.
    public abstract class ASPxEditBase : ASPxWebControl, IPostBackDataHandler
    {
        protected ASPxEditBase(HtmlTextWriterTag tag) : base(tag) { }

        /// <summary>
        /// AutoPostBack is never read here, so changing a value in the browser does not post the
        /// page; in DevExpress an editor with AutoPostBack true posts back as soon as its value
        /// changes.
        /// </summary>
        public bool AutoPostBack { get { return Get("AutoPostBack", false); } set { Set("AutoPostBack", value); } }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null)
                Page.RegisterRequiresPostBack(this);
        }

        protected abstract bool LoadPostedValue(string postedValue, NameValueCollection postCollection);

        protected virtual void OnValueChanged() { }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            return Enabled && LoadPostedValue(postCollection[postDataKey], postCollection);
        }

        public void RaisePostDataChangedEvent()
        {
            OnValueChanged();
        }
    }

    [System.Web.UI.ValidationProperty("Text")]
    public class ASPxTextBox : ASPxEditBase
    {
        public ASPxTextBox() : base(HtmlTextWriterTag.Input) { }

        public virtual string Text { get { return Get("Text", ""); } set { Set("Text", value); } }
        public bool Password { get { return Get("Password", false); } set { Set("Password", value); } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, Password ? "password" : "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (!Password)
                writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            if (!Enabled)
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
        }

        protected override bool LoadPostedValue(string postedValue, NameValueCollection postCollection)
        {
            if (postedValue == null || postedValue == Text)
                return false;
            Text = postedValue;
            return true;
        }
    }

    public class ASPxSpinEdit : ASPxTextBox
    {
        public object Value
        {
            get
            {
                decimal number;
                return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.InvariantCulture, out number) ? (object)number : null;
            }
            set { Text = value == null ? "" : Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// MinValue and MaxValue are only stored: LoadPostedValue accepts any number that parses,
        /// while the DevExpress spin editor keeps its value within the range these set.
        /// </summary>
        public decimal MinValue { get { return Get("MinValue", 0m); } set { Set("MinValue", value); } }
        public decimal MaxValue { get { return Get("MaxValue", 0m); } set { Set("MaxValue", value); } }

        protected override bool LoadPostedValue(string postedValue, NameValueCollection postCollection)
        {
            decimal number;
            if (postedValue != null && !decimal.TryParse(postedValue, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                return false;
            return base.LoadPostedValue(postedValue, postCollection);
        }
    }

    public class ASPxDateEdit : ASPxEditBase
    {
        private const string Format = "yyyy-MM-dd";

        public ASPxDateEdit() : base(HtmlTextWriterTag.Input) { }

        public DateTime Date { get { return Get("Date", DateTime.MinValue); } set { Set("Date", value); } }
        public DateTime MinDate { get { return Get("MinDate", DateTime.MinValue); } set { Set("MinDate", value); } }
        public DateTime MaxDate { get { return Get("MaxDate", DateTime.MinValue); } set { Set("MaxDate", value); } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "date");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Date == DateTime.MinValue ? "" : Date.ToString(Format, CultureInfo.InvariantCulture));
            if (MinDate != DateTime.MinValue) writer.AddAttribute("min", MinDate.ToString(Format, CultureInfo.InvariantCulture));
            if (MaxDate != DateTime.MinValue) writer.AddAttribute("max", MaxDate.ToString(Format, CultureInfo.InvariantCulture));
        }

        protected override bool LoadPostedValue(string postedValue, NameValueCollection postCollection)
        {
            if (postedValue == null)
                return false;
            DateTime date = DateTime.MinValue;
            if (postedValue.Length > 0 && !DateTime.TryParseExact(postedValue, Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return false;
            if (date == Date)
                return false;
            Date = date;
            return true;
        }
    }

    public class ASPxCheckBox : ASPxEditBase
    {
        public ASPxCheckBox() : base(HtmlTextWriterTag.Span) { }

        public event EventHandler CheckedChanged;

        public bool Checked { get { return Get("Checked", false); } set { Set("Checked", value); } }
        public string Text { get { return Get("Text", ""); } set { Set("Text", value); } }

        protected virtual string InputType { get { return "checkbox"; } }
        protected virtual string InputName { get { return UniqueID; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, InputType);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, InputName);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_I");
            if (Checked) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            if (!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            if (Text.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.For, ClientID + "_I");
                writer.RenderBeginTag(HtmlTextWriterTag.Label);
                writer.WriteEncodedText(Text);
                writer.RenderEndTag();
            }
        }

        protected override bool LoadPostedValue(string postedValue, NameValueCollection postCollection)
        {
            bool posted = postCollection[InputName] == UniqueID;
            if (posted == Checked)
                return false;
            Checked = posted;
            return true;
        }

        protected override void OnValueChanged()
        {
            if (CheckedChanged != null)
                CheckedChanged(this, EventArgs.Empty);
        }
    }

    public class ASPxRadioButton : ASPxCheckBox
    {
        public string GroupName { get { return Get("GroupName", ""); } set { Set("GroupName", value); } }

        protected override string InputType { get { return "radio"; } }
        protected override string InputName { get { return GroupName.Length > 0 ? GroupName : UniqueID; } }
    }

    public class ListEditItem
    {
        public ListEditItem() : this("", null) { }
        public ListEditItem(string text) : this(text, text) { }
        public ListEditItem(string text, object value) : this(text, value, "") { }
        public ListEditItem(string text, object value, string imageUrl)
        {
            Text = text;
            Value = value;
            ImageUrl = imageUrl;
        }

        internal ListEditItemCollection Collection { get; set; }

        public string Text { get; set; }
        public object Value { get; set; }
        public string ImageUrl { get; set; }
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }

        public bool Selected
        {
            get { return Collection != null && Collection.Owner.SelectedIndex == Index; }
            set
            {
                if (Collection == null) return;
                if (value) Collection.Owner.SelectedIndex = Index;
                else if (Selected) Collection.Owner.SelectedIndex = -1;
            }
        }

        public override string ToString() { return Text; }
    }

    public class ListEditItemCollection : List<ListEditItem>
    {
        internal ListEditItemCollection(ASPxListEdit owner) { Owner = owner; }

        internal ASPxListEdit Owner { get; private set; }

        public new ListEditItem Add(ListEditItem item)
        {
            item.Collection = this;
            base.Add(item);
            return item;
        }

        public ListEditItem Add(string text) { return Add(new ListEditItem(text)); }
        public ListEditItem Add(string text, object value) { return Add(new ListEditItem(text, value)); }
        public ListEditItem Add(string text, object value, string imageUrl) { return Add(new ListEditItem(text, value, imageUrl)); }

        public new void Insert(int index, ListEditItem item)
        {
            item.Collection = this;
            base.Insert(index, item);
        }

        public ListEditItem FindByValue(object value)
        {
            return Find(i => Equals(i.Value, value) || (i.Value != null && value != null && i.Value.ToString() == value.ToString()));
        }

        public ListEditItem FindByText(string text) { return Find(i => i.Text == text); }
    }

    public class ListBoxColumn
    {
        public ListBoxColumn() { }
        public ListBoxColumn(string fieldName) : this(fieldName, fieldName) { }
        public ListBoxColumn(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
    }

    public class ListBoxColumnCollection : List<ListBoxColumn>
    {
    }

    // Base of the list editors: items are kept in ViewState (text and value as strings), the selection by index.
    public abstract class ASPxListEdit : ASPxEditBase
    {
        private ListEditItemCollection items;

        protected ASPxListEdit(HtmlTextWriterTag tag) : base(tag) { }

        public event EventHandler SelectedIndexChanged;

        public ListEditItemCollection Items { get { return items ?? (items = new ListEditItemCollection(this)); } }
        public ListBoxColumnCollection Columns { get; } = new ListBoxColumnCollection();
        public object DataSource { get; set; }
        public string TextField { get { return Get("TextField", ""); } set { Set("TextField", value); } }
        public string ValueField { get { return Get("ValueField", ""); } set { Set("ValueField", value); } }
        public string ImageUrlField { get { return Get("ImageUrlField", ""); } set { Set("ImageUrlField", value); } }
        public Type ValueType { get; set; }
        public int SelectedIndex { get { return Get("SelectedIndex", -1); } set { Set("SelectedIndex", value); } }

        public ListEditItem SelectedItem
        {
            get { return SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null; }
            set { SelectedIndex = value == null ? -1 : Items.IndexOf(value); }
        }

        public object Value
        {
            get { return SelectedItem == null ? null : SelectedItem.Value; }
            set
            {
                ListEditItem item = Items.FindByValue(value);
                SelectedIndex = item == null ? -1 : item.Index;
            }
        }

        // Fills Items from DataSource: TextField/ValueField name the fields (the first column/property when unset).
        public void DataBindItems()
        {
            Items.Clear();
            SelectedIndex = -1;
            if (DataSource == null)
                return;
            foreach (object row in DataSourceRows.Enumerate(DataSource))
            {
                string valueField = ValueField.Length > 0 ? ValueField : (Columns.Count > 0 ? Columns[0].FieldName : null);
                object value = DataSourceRows.GetValue(row, valueField);
                string textField = TextField.Length > 0 ? TextField : (Columns.Count > 0 ? Columns[0].FieldName : valueField);
                object text = DataSourceRows.GetValue(row, textField);
                if (Columns.Count > 1 && TextField.Length == 0)
                {
                    List<string> parts = new List<string>();
                    foreach (ListBoxColumn column in Columns)
                        parts.Add(Convert.ToString(DataSourceRows.GetValue(row, column.FieldName), CultureInfo.CurrentCulture));
                    text = string.Join("; ", parts.ToArray());
                }
                Items.Add(Convert.ToString(text, CultureInfo.CurrentCulture), value, ImageUrlField.Length > 0 ? Convert.ToString(DataSourceRows.GetValue(row, ImageUrlField)) : "");
            }
        }

        public override void DataBind()
        {
            base.DataBind();
            DataBindItems();
        }

        protected override object SaveViewState()
        {
            ArrayList saved = new ArrayList();
            foreach (ListEditItem item in Items)
                saved.Add(new[] { item.Text, item.Value == null ? null : Convert.ToString(item.Value, CultureInfo.InvariantCulture), item.ImageUrl });
            return new Pair(base.SaveViewState(), saved);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair pair = savedState as Pair;
            if (pair == null)
            {
                base.LoadViewState(savedState);
                return;
            }
            base.LoadViewState(pair.First);
            Items.Clear();
            foreach (string[] item in (ArrayList)pair.Second)
                Items.Add(item[0], ConvertValue(item[1]), item[2]);
        }

        private object ConvertValue(string value)
        {
            if (value == null || ValueType == null || ValueType == typeof(string))
                return value;
            return Convert.ChangeType(value, ValueType, CultureInfo.InvariantCulture);
        }

        protected void RenderItems(HtmlTextWriter writer)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, i.ToString(CultureInfo.InvariantCulture));
                if (i == SelectedIndex) writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.WriteEncodedText(Items[i].Text ?? "");
                writer.RenderEndTag();
            }
        }

        protected override bool LoadPostedValue(string postedValue, NameValueCollection postCollection)
        {
            int index;
            if (postedValue == null || !int.TryParse(postedValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) || index == SelectedIndex)
                return false;
            SelectedIndex = index;
            return true;
        }

        protected override void OnValueChanged()
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, EventArgs.Empty);
        }
    }

    public class ASPxComboBox : ASPxListEdit
    {
        public ASPxComboBox() : base(HtmlTextWriterTag.Select) { }

        public string Text
        {
            get { return SelectedItem != null ? SelectedItem.Text : Get("Text", ""); }
            set
            {
                ListEditItem item = Items.FindByText(value);
                SelectedIndex = item == null ? -1 : item.Index;
                Set("Text", value);
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderItems(writer);
        }
    }

    public class ASPxListBox : ASPxListEdit
    {
        public ASPxListBox() : base(HtmlTextWriterTag.Select) { }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Size, "8");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderItems(writer);
        }
    }

    public class ASPxRadioButtonList : ASPxListEdit
    {
        public ASPxRadioButtonList() : base(HtmlTextWriterTag.Div) { }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "radio");
                writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
                writer.AddAttribute(HtmlTextWriterAttribute.Value, i.ToString(CultureInfo.InvariantCulture));
                if (i == SelectedIndex) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
                writer.WriteEncodedText(Items[i].Text ?? "");
                writer.WriteBreak();
            }
        }
    }

    public class FilterControlOperationVisibilityEventArgs : EventArgs
    {
        public FilterControlOperationVisibilityEventArgs(FilterControlPropertyInfo propertyInfo, ClauseType operation)
        {
            PropertyInfo = propertyInfo;
            Operation = operation;
            Visible = true;
        }

        public FilterControlPropertyInfo PropertyInfo { get; private set; }
        public ClauseType Operation { get; private set; }
        public bool Visible { get; set; }
    }

    public class FilterControlPropertyInfo
    {
        public FilterControlPropertyInfo(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; private set; }
    }

    // Reads the rows and field values of a data source (DataTable, DataView, DataSet's first table or any IEnumerable).
    public static class DataSourceRows
    {
        public static IEnumerable Enumerate(object dataSource)
        {
            if (dataSource is DataSet) dataSource = ((DataSet)dataSource).Tables.Count > 0 ? ((DataSet)dataSource).Tables[0] : null;
            if (dataSource is DataTable) return ((DataTable)dataSource).DefaultView;
            if (dataSource is IListSource) return ((IListSource)dataSource).GetList();
            return dataSource as IEnumerable ?? new object[0];
        }

        public static List<string> FieldNames(object dataSource)
        {
            List<string> names = new List<string>();
            if (dataSource is DataSet) dataSource = ((DataSet)dataSource).Tables.Count > 0 ? ((DataSet)dataSource).Tables[0] : null;
            DataTable table = dataSource as DataTable ?? (dataSource is DataView ? ((DataView)dataSource).Table : null);
            if (table != null)
            {
                foreach (DataColumn column in table.Columns)
                    names.Add(column.ColumnName);
                return names;
            }
            IEnumerable rows = Enumerate(dataSource);
            Type itemType = null;
            Type listType = rows.GetType();
            if (listType.IsGenericType && listType.GetGenericArguments().Length == 1)
                itemType = listType.GetGenericArguments()[0];
            if (itemType == null)
                foreach (object row in rows) { itemType = row.GetType(); break; }
            if (itemType != null)
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(itemType))
                    names.Add(property.Name);
            return names;
        }

        public static object GetValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return row;
            if (row is DataRowView)
            {
                DataRowView view = (DataRowView)row;
                return view.Row.Table.Columns.Contains(fieldName) ? view[fieldName] : null;
            }
            if (row is DataRow)
            {
                DataRow dataRow = (DataRow)row;
                return dataRow.Table.Columns.Contains(fieldName) ? dataRow[fieldName] : null;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            return property == null ? null : property.GetValue(row);
        }
    }
}

namespace DevExpress.Web.ASPxUploadControl
{
    using DevExpress.Web.ASPxClasses;

    public class ASPxUploadControl : ASPxWebControl
    {
        public ASPxUploadControl() : base(HtmlTextWriterTag.Input) { }

        // The files posted with this control's name.
        public UploadedFile[] UploadedFiles
        {
            get
            {
                List<UploadedFile> files = new List<UploadedFile>();
                if (Page != null && Page.Request.Files != null)
                {
                    for (int i = 0; i < Page.Request.Files.Count; i++)
                        if (Page.Request.Files.GetKey(i) == UniqueID)
                            files.Add(new UploadedFile(Page.Request.Files[i]));
                }
                return files.ToArray();
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null && Page.Form != null)
                Page.Form.Enctype = "multipart/form-data";
        }
    }

    public class UploadedFile
    {
        private readonly System.Web.HttpPostedFile file;

        internal UploadedFile(System.Web.HttpPostedFile file) { this.file = file; }

        public string FileName { get { return file.FileName; } }

        public byte[] FileBytes
        {
            get
            {
                byte[] bytes = new byte[file.ContentLength];
                file.InputStream.Position = 0;
                int read = 0;
                while (read < bytes.Length)
                {
                    int n = file.InputStream.Read(bytes, read, bytes.Length - read);
                    if (n <= 0) break;
                    read += n;
                }
                return bytes;
            }
        }
    }
}
