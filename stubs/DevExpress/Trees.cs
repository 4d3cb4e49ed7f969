// Stand-in for DevExpress.Web.ASPxTreeView and DevExpress.Web.ASPxTreeList (DevExpress ASP.NET trees): nodes
// kept in memory, built in virtual mode from the VirtualModeCreateChildren event or from a bound data source;
// checked, expanded and selected nodes are kept in ViewState by node name/key and read back from posted
// check boxes; rendered as nested HTML lists / an indented table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace DevExpress.Web.ASPxTreeView
{
    public class TreeViewNode
    {
        public TreeViewNode()
        {
            Nodes = new TreeViewNodeCollection(this);
        }

        public TreeViewNode(string text, string name) : this()
        {
            Text = text;
            Name = name;
        }

        public virtual string Name { get; set; }
        public string Text { get; set; }
        public string ToolTip { get; set; } = "";
        public string NavigateUrl { get; set; } = "";
        public bool Checked { get; set; }
        public bool AllowCheck { get; set; } = true;
        public bool Expanded { get; set; }
        public bool Enabled { get; set; } = true;
        public object DataItem { get; set; }
        public ImageProperties Image { get; } = new ImageProperties();
        public AppearanceStyle TextStyle { get; } = new AppearanceStyle();
        public TreeViewNodeCollection Nodes { get; private set; }
        public TreeViewNode Parent { get; internal set; }
        public ASPxTreeView TreeView { get; internal set; }
        internal bool ChildrenLoaded { get; set; }

        // Checked when the node is checked, Indeterminate when only some node below it is.
        public CheckState CheckState
        {
            get
            {
                if (Checked) return CheckState.Checked;
                return AnyChecked(Nodes) ? CheckState.Indeterminate : CheckState.Unchecked;
            }
        }

        private static bool AnyChecked(TreeViewNodeCollection nodes)
        {
            foreach (TreeViewNode node in nodes)
                if (node.Checked || AnyChecked(node.Nodes)) return true;
            return false;
        }
    }

    public class TreeViewVirtualNode : TreeViewNode
    {
        public TreeViewVirtualNode() { }
        public TreeViewVirtualNode(string name, string text) : this(name, text, "") { }
        public TreeViewVirtualNode(string name, string text, string imageUrl)
        {
            Name = name;
            Text = text;
            Image.Url = imageUrl ?? "";
        }

        public bool IsLeaf { get; set; }
    }

    public class TreeViewNodeCollection : List<TreeViewNode>
    {
        private readonly TreeViewNode owner;

        internal TreeViewNodeCollection(TreeViewNode owner) { this.owner = owner; }

        public new void Add(TreeViewNode node)
        {
            node.Parent = owner;
            SetTree(node, owner.TreeView);
            base.Add(node);
        }

        public TreeViewNode Add(string text, string name)
        {
            TreeViewNode node = new TreeViewNode(text, name);
            Add(node);
            return node;
        }

        public new void AddRange(IEnumerable<TreeViewNode> nodes)
        {
            foreach (TreeViewNode node in nodes) Add(node);
        }

        internal static void SetTree(TreeViewNode node, ASPxTreeView tree)
        {
            node.TreeView = tree;
            foreach (TreeViewNode child in node.Nodes) SetTree(child, tree);
        }

        // Finds a node by name at any depth below this collection.
        public TreeViewNode FindByName(string name)
        {
            foreach (TreeViewNode node in this)
            {
                if (node.Name == name) return node;
                TreeViewNode found = node.Nodes.FindByName(name);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class TreeViewNodeEventArgs : EventArgs
    {
        public TreeViewNodeEventArgs(TreeViewNode node) { Node = node; }
        public TreeViewNode Node { get; private set; }
    }

    public class TreeViewVirtualModeCreateChildrenEventArgs : EventArgs
    {
        public TreeViewVirtualModeCreateChildrenEventArgs(string nodeName) { NodeName = nodeName; }
        public string NodeName { get; private set; }
        public IList<TreeViewVirtualNode> Children { get; set; }
    }

    public delegate void TreeViewNodeEventHandler(object source, TreeViewNodeEventArgs e);
    public delegate void TreeViewVirtualModeCreateChildrenEventHandler(object source, TreeViewVirtualModeCreateChildrenEventArgs e);

    public class ASPxTreeView : ASPxWebControl, IPostBackEventHandler, IPostBackDataHandler
    {
        private readonly TreeViewNode rootNode = new TreeViewNode();
        private TreeViewVirtualModeCreateChildrenEventHandler virtualModeCreateChildren;

        public ASPxTreeView() : base(HtmlTextWriterTag.Div)
        {
            rootNode.TreeView = this;
        }

        public event TreeViewNodeEventHandler NodeClick;
        /// <summary>
        /// In this stub CheckedChanged is never raised: LoadPostData only copies the posted check
        /// boxes into the nodes and ViewState, returns false, and RaisePostDataChangedEvent is
        /// empty. DevExpress raises ASPxTreeView.CheckedChanged on the server after a node's
        /// checked state changes.
        /// </summary>
        public event TreeViewNodeEventHandler CheckedChanged;
        /// <summary>
        /// NodeDataBound is never raised here, because this stub has no data binding for
        /// ASPxTreeView; nodes come only from Nodes or from VirtualModeCreateChildren. DevExpress
        /// raises it for each node it builds from a bound data source.
        /// </summary>
        public event TreeViewNodeEventHandler NodeDataBound;

        // Wiring this event puts the tree in virtual mode: its nodes are asked for level by level.
        public event TreeViewVirtualModeCreateChildrenEventHandler VirtualModeCreateChildren
        {
            add { virtualModeCreateChildren += value; }
            remove { virtualModeCreateChildren -= value; }
        }

        public bool AllowCheckNodes { get { return Get("AllowCheckNodes", false); } set { Set("AllowCheckNodes", value); } }

        public TreeViewNode RootNode
        {
            get
            {
                EnsureVirtualNodes();
                return rootNode;
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TreeViewNodeCollection Nodes { get { return RootNode.Nodes; } }

        public TreeViewNode SelectedNode
        {
            get
            {
                string name = (string)ViewState["SelectedNode"];
                return name == null ? null : Nodes.FindByName(name);
            }
            set { ViewState["SelectedNode"] = value == null ? null : value.Name; }
        }

        private bool IsVirtual { get { return virtualModeCreateChildren != null; } }

        private void EnsureVirtualNodes()
        {
            if (!IsVirtual || rootNode.ChildrenLoaded) return;
            LoadChildren(rootNode, false);
        }

        // Asks the page for the children of a node; keeps loading below nodes that are expanded.
        private void LoadChildren(TreeViewNode parent, bool all)
        {
            parent.ChildrenLoaded = true;
            TreeViewVirtualModeCreateChildrenEventArgs args = new TreeViewVirtualModeCreateChildrenEventArgs(parent == rootNode ? "" : parent.Name);
            virtualModeCreateChildren(this, args);
            if (args.Children == null) return;
            List<string> checkedNames = StateList("CheckedNodes"), expandedNames = StateList("ExpandedNodes");
            foreach (TreeViewVirtualNode child in args.Children)
            {
                if (checkedNames.Contains(child.Name)) child.Checked = true;
                if (expandedNames.Contains(child.Name)) child.Expanded = true;
                parent.Nodes.Add(child);
                if (!child.IsLeaf && (child.Expanded || all))
                {
                    child.Expanded |= all;
                    LoadChildren(child, all);
                }
            }
        }

        private List<string> StateList(string key)
        {
            string[] saved = (string[])ViewState[key];
            return saved == null ? new List<string>() : new List<string>(saved);
        }

        // Builds the virtual tree anew from the page's data; checked and expanded state is dropped.
        public void RefreshVirtualTree()
        {
            ViewState.Remove("CheckedNodes");
            ViewState.Remove("ExpandedNodes");
            rootNode.Nodes.Clear();
            rootNode.ChildrenLoaded = false;
            EnsureVirtualNodes();
        }

        public void ExpandAll()
        {
            EnsureVirtualNodes();
            ExpandAll(rootNode);
        }

        private void ExpandAll(TreeViewNode node)
        {
            foreach (TreeViewNode child in node.Nodes)
            {
                child.Expanded = true;
                TreeViewVirtualNode virtualNode = child as TreeViewVirtualNode;
                if (IsVirtual && virtualNode != null && !virtualNode.IsLeaf && !child.ChildrenLoaded)
                    LoadChildren(child, true);
                else
                    ExpandAll(child);
            }
        }

        private static IEnumerable<TreeViewNode> AllNodes(TreeViewNode parent)
        {
            foreach (TreeViewNode node in parent.Nodes)
            {
                yield return node;
                foreach (TreeViewNode below in AllNodes(node)) yield return below;
            }
        }

        protected override object SaveViewState()
        {
            if (rootNode.ChildrenLoaded || rootNode.Nodes.Count > 0)
            {
                List<string> checkedNames = new List<string>(), expandedNames = new List<string>();
                foreach (TreeViewNode node in AllNodes(rootNode))
                {
                    if (node.Checked) checkedNames.Add(node.Name);
                    if (node.Expanded) expandedNames.Add(node.Name);
                }
                ViewState["CheckedNodes"] = checkedNames.ToArray();
                ViewState["ExpandedNodes"] = expandedNames.ToArray();
            }
            return base.SaveViewState();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.RegisterRequiresPostBack(this);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<input type=\"hidden\" name=\"{0}$shown\" value=\"1\"/>", UniqueID);
            RenderNodes(writer, Nodes);
        }

        private void RenderNodes(HtmlTextWriter writer, TreeViewNodeCollection nodes)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (TreeViewNode node in nodes)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                TreeViewVirtualNode virtualNode = node as TreeViewVirtualNode;
                bool hasChildren = node.Nodes.Count > 0 || (virtualNode != null && !virtualNode.IsLeaf);
                if (hasChildren)
                    writer.Write("<a href=\"javascript:{0}\">{1}</a> ", PostBackReference("expand:" + node.Name).Replace("\"", "&quot;"), node.Expanded ? "-" : "+");
                if (node.AllowCheck && AllowCheckNodes)
                    writer.Write("<input type=\"checkbox\" name=\"{0}$chk\" value=\"{1}\"{2}/>", UniqueID, System.Web.HttpUtility.HtmlAttributeEncode(node.Name), node.Checked ? " checked=\"checked\"" : "");
                node.Image.Render(writer, this);
                if (node.ToolTip.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Title, node.ToolTip);
                writer.AddAttribute(HtmlTextWriterAttribute.Href, node.NavigateUrl.Length > 0 ? ResolveClientUrl(node.NavigateUrl) : "javascript:" + PostBackReference("click:" + node.Name));
                node.TextStyle.Render(writer, this);
                writer.RenderBeginTag(node == SelectedNode ? HtmlTextWriterTag.B : HtmlTextWriterTag.A);
                writer.WriteEncodedText(node.Text ?? "");
                writer.RenderEndTag();
                if (node.Expanded && node.Nodes.Count > 0) RenderNodes(writer, node.Nodes);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        // The posted check boxes give the checked nodes among those rendered.
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (postCollection[UniqueID + "$shown"] == null) return false;
            List<string> posted = new List<string>(postCollection.GetValues(UniqueID + "$chk") ?? new string[0]);
            List<string> checkedNames = StateList("CheckedNodes");
            foreach (TreeViewNode node in AllNodes(rootNode))
                node.Checked = posted.Contains(node.Name);
            checkedNames.RemoveAll(n => !posted.Contains(n));
            foreach (string name in posted) if (!checkedNames.Contains(name)) checkedNames.Add(name);
            ViewState["CheckedNodes"] = checkedNames.ToArray();
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        // Event arguments: "click:NodeName", "expand:NodeName".
        public void RaisePostBackEvent(string eventArgument)
        {
            int colon = (eventArgument ?? "").IndexOf(':');
            if (colon < 0) return;
            TreeViewNode node = Nodes.FindByName(eventArgument.Substring(colon + 1));
            if (node == null) return;
            if (eventArgument.StartsWith("click:", StringComparison.Ordinal))
            {
                SelectedNode = node;
                if (NodeClick != null) NodeClick(this, new TreeViewNodeEventArgs(node));
            }
            else if (eventArgument.StartsWith("expand:", StringComparison.Ordinal))
            {
                node.Expanded = !node.Expanded;
                if (node.Expanded && IsVirtual && !node.ChildrenLoaded) LoadChildren(node, false);
            }
        }
    }
}

namespace DevExpress.Web.ASPxTreeList
{
    public class TreeListNode
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal TreeListNode(ASPxTreeList treeList, object key, object dataItem)
        {
            TreeList = treeList;
            Key = Convert.ToString(key, CultureInfo.InvariantCulture);
            DataItem = dataItem;
            ChildNodes = new TreeListNodeCollection();
        }

        public ASPxTreeList TreeList { get; private set; }
        public string Key { get; private set; }
        public object DataItem { get; private set; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodeCollection ChildNodes { get; private set; }
        public bool AllowSelect { get; set; } = true;
        public bool Expanded { get; set; }
        public int Level { get { return ParentNode == null ? 1 : ParentNode.Level + 1; } }

        public bool Selected
        {
            get { return TreeList.SelectedKeys.Contains(Key); }
            set
            {
                TreeList.SelectedKeys.Remove(Key);
                if (value) TreeList.SelectedKeys.Add(Key);
            }
        }

        // A value set on the node itself, else the field of its data item.
        public object this[string fieldName]
        {
            get { return GetValue(fieldName); }
            set { values[fieldName] = value; }
        }

        public object GetValue(string fieldName)
        {
            object value;
            if (values.TryGetValue(fieldName, out value)) return value;
            return DataItem == null ? null : DataSourceRows.GetValue(DataItem, fieldName);
        }
    }

    public class TreeListNodeCollection : List<TreeListNode>
    {
    }

    public class TreeListColumn : WebColumnBase
    {
        public int VisibleIndex { get; set; } = -1;
    }

    public class TreeListDataColumn : TreeListColumn
    {
        public string FieldName { get; set; }

        [TemplateContainer(typeof(TreeListDataCellTemplateContainer))]
        public ITemplate DataCellTemplate { get; set; }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public TreeListColumn this[string name]
        {
            get { return Find(c => c.Name == name) ?? Find(c => c is TreeListDataColumn && ((TreeListDataColumn)c).FieldName == name); }
        }
    }

    public class TreeListSettingsPager
    {
        public int PageSize { get; set; } = 10;
    }

    public class TreeListDataCellTemplateContainer : Control, INamingContainer, IDataItemContainer
    {
        internal TreeListDataCellTemplateContainer(TreeListNode node, TreeListDataColumn column, int index)
        {
            Node = node;
            Column = column;
            Index = index;
        }

        public TreeListNode Node { get; private set; }
        public TreeListDataColumn Column { get; private set; }
        public int Index { get; private set; }
        public object DataItem { get { return Node.DataItem; } }
        public object Value { get { return GetValue(Column.FieldName); } }
        public object GetValue(string fieldName) { return Node.GetValue(fieldName); }
        int IDataItemContainer.DataItemIndex { get { return Index; } }
        int IDataItemContainer.DisplayIndex { get { return Index; } }
    }

    public class TreeListHtmlRowEventArgs : EventArgs
    {
        public TreeListHtmlRowEventArgs(TreeListNode node, TableRow row)
        {
            Node = node;
            Row = row;
        }

        public TreeListNode Node { get; private set; }
        public TableRow Row { get; private set; }
        public object GetValue(string fieldName) { return Node.GetValue(fieldName); }
    }

    public delegate void TreeListHtmlRowEventHandler(object sender, TreeListHtmlRowEventArgs e);

    // A tree of rows, bound (KeyFieldName/ParentFieldName) or filled with AppendNode; selection kept by key.
    public class ASPxTreeList : ASPxWebControl, IPostBackEventHandler, IPostBackDataHandler, INamingContainer
    {
        private readonly TreeListNodeCollection nodes = new TreeListNodeCollection();
        private readonly Dictionary<string, Control> containers = new Dictionary<string, Control>();
        private List<string> selectedKeys;

        public ASPxTreeList() : base(HtmlTextWriterTag.Div) { }

        public event TreeListHtmlRowEventHandler HtmlRowPrepared;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TreeListSettingsPager SettingsPager { get; } = new TreeListSettingsPager();
        public TreeListNodeCollection Nodes { get { return nodes; } }
        public object DataSource { get; set; }
        public string KeyFieldName { get { return Get("KeyFieldName", ""); } set { Set("KeyFieldName", value); } }
        public string ParentFieldName { get { return Get("ParentFieldName", ""); } set { Set("ParentFieldName", value); } }
        public string Caption { get { return Get("Caption", ""); } set { Set("Caption", value); } }
        public int PageIndex { get { return Get("PageIndex", 0); } set { Set("PageIndex", value); } }

        internal List<string> SelectedKeys
        {
            get
            {
                if (selectedKeys == null)
                {
                    string[] saved = (string[])ViewState["SelectedKeys"];
                    selectedKeys = saved == null ? new List<string>() : new List<string>(saved);
                }
                return selectedKeys;
            }
        }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            nodes.Clear();
            if (DataSource == null) return;
            List<TreeListNode> all = new List<TreeListNode>();
            Dictionary<string, TreeListNode> byKey = new Dictionary<string, TreeListNode>();
            int index = 0;
            foreach (object row in DataSourceRows.Enumerate(DataSource))
            {
                object key = KeyFieldName.Length > 0 ? DataSourceRows.GetValue(row, KeyFieldName) : index;
                TreeListNode node = new TreeListNode(this, key, row);
                all.Add(node);
                byKey[node.Key] = node;
                index++;
            }
            foreach (TreeListNode node in all)
            {
                string parentKey = ParentFieldName.Length > 0 ? Convert.ToString(node.GetValue(ParentFieldName), CultureInfo.InvariantCulture) : null;
                TreeListNode parent;
                if (parentKey != null && parentKey != node.Key && byKey.TryGetValue(parentKey, out parent))
                {
                    node.ParentNode = parent;
                    parent.ChildNodes.Add(node);
                }
                else nodes.Add(node);
            }
        }

        public TreeListNode AppendNode(object key, TreeListNode parentNode)
        {
            TreeListNode node = new TreeListNode(this, key, null) { ParentNode = parentNode };
            (parentNode == null ? nodes : parentNode.ChildNodes).Add(node);
            return node;
        }

        public void ClearNodes() { nodes.Clear(); }

        public void ExpandAll()
        {
            foreach (TreeListNode node in AllNodes()) node.Expanded = true;
        }

        public List<TreeListNode> GetSelectedNodes()
        {
            return AllNodes().FindAll(n => SelectedKeys.Contains(n.Key));
        }

        public List<TreeListNode> FindNodesByFieldValue(string fieldName, object value)
        {
            return AllNodes().FindAll(n => Equals(n.GetValue(fieldName), value) || Convert.ToString(n.GetValue(fieldName), CultureInfo.InvariantCulture) == Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        private List<TreeListNode> AllNodes()
        {
            List<TreeListNode> all = new List<TreeListNode>();
            Collect(nodes, all);
            return all;
        }

        private static void Collect(TreeListNodeCollection from, List<TreeListNode> into)
        {
            foreach (TreeListNode node in from)
            {
                into.Add(node);
                Collect(node.ChildNodes, into);
            }
        }

        protected override object SaveViewState()
        {
            ViewState["SelectedKeys"] = SelectedKeys.ToArray();
            return base.SaveViewState();
        }

        // Template containers for the rows shown are made before rendering so their bindings run.
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.RegisterRequiresPostBack(this);
            Controls.Clear();
            containers.Clear();
            int index = 0;
            foreach (TreeListNode node in PageNodes())
            {
                foreach (TreeListColumn column in Columns)
                {
                    TreeListDataColumn dataColumn = column as TreeListDataColumn;
                    if (dataColumn == null || dataColumn.DataCellTemplate == null) continue;
                    TreeListDataCellTemplateContainer container = new TreeListDataCellTemplateContainer(node, dataColumn, index);
                    dataColumn.DataCellTemplate.InstantiateIn(container);
                    Controls.Add(container);
                    container.DataBind();
                    containers[node.Key + ":" + Columns.IndexOf(column)] = container;
                }
                index++;
            }
        }

        private List<TreeListNode> PageNodes()
        {
            List<TreeListNode> shown = new List<TreeListNode>();
            foreach (TreeListNode node in nodes) AddShown(node, shown);
            // This stub pages whenever PageSize is above zero, so with the default of 10 only the
            // first ten shown rows appear. DevExpress ASPxTreeList shows all nodes unless
            // SettingsPager.Mode turns paging on.
            int size = SettingsPager.PageSize;
            if (size <= 0) return shown;
            int first = PageIndex * size;
            return first >= shown.Count ? new List<TreeListNode>() : shown.GetRange(first, Math.Min(size, shown.Count - first));
        }

        private static void AddShown(TreeListNode node, List<TreeListNode> shown)
        {
            shown.Add(node);
            if (node.Expanded) foreach (TreeListNode child in node.ChildNodes) AddShown(child, shown);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.Write("<input type=\"hidden\" name=\"{0}$shown\" value=\"1\"/>", UniqueID);
            Table table = new Table();
            if (Caption.Length > 0) table.Caption = Caption;
            TableRow header = new TableRow();
            header.Cells.Add(new TableHeaderCell());
            foreach (TreeListColumn column in Columns)
                if (column.Visible) header.Cells.Add(new TableHeaderCell { Text = System.Web.HttpUtility.HtmlEncode(column.Caption ?? column.Name ?? "") });
            table.Rows.Add(header);
            foreach (TreeListNode node in PageNodes())
            {
                TableRow row = new TableRow();
                TableCell select = new TableCell();
                string indent = new string('\u00a0', (node.Level - 1) * 4);
                select.Controls.Add(new LiteralControl(indent + (node.ChildNodes.Count > 0 ? "<a href=\"javascript:" + PostBackReference("expand:" + node.Key).Replace("\"", "&quot;") + "\">" + (node.Expanded ? "-" : "+") + "</a>" : "")));
                // This stub gives every node whose AllowSelect is true a selection check box.
                // DevExpress shows selection check boxes only when SettingsSelection.Enabled is
                // set, and that setting is off by default.
                if (node.AllowSelect)
                    select.Controls.Add(new LiteralControl(string.Format("<input type=\"checkbox\" name=\"{0}$sel\" value=\"{1}\"{2}/>", UniqueID, System.Web.HttpUtility.HtmlAttributeEncode(node.Key), node.Selected ? " checked=\"checked\"" : "")));
                row.Cells.Add(select);
                foreach (TreeListColumn column in Columns)
                {
                    if (!column.Visible) continue;
                    TableCell cell = new TableCell();
                    Control container;
                    if (containers.TryGetValue(node.Key + ":" + Columns.IndexOf(column), out container))
                        cell.Controls.Add(new LiteralControl(RenderToString(container)));
                    else if (column is TreeListDataColumn)
                        cell.Text = System.Web.HttpUtility.HtmlEncode(Convert.ToString(node.GetValue(((TreeListDataColumn)column).FieldName), CultureInfo.CurrentCulture));
                    row.Cells.Add(cell);
                }
                if (HtmlRowPrepared != null) HtmlRowPrepared(this, new TreeListHtmlRowEventArgs(node, row));
                table.Rows.Add(row);
            }
            table.RenderControl(writer);
            writer.RenderEndTag();
        }

        private static string RenderToString(Control control)
        {
            using (System.IO.StringWriter text = new System.IO.StringWriter(CultureInfo.InvariantCulture))
            {
                control.RenderControl(new HtmlTextWriter(text));
                return text.ToString();
            }
        }

        // The posted check boxes give the selected keys among the rows rendered.
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (postCollection[UniqueID + "$shown"] == null) return false;
            SelectedKeys.Clear();
            SelectedKeys.AddRange(postCollection.GetValues(UniqueID + "$sel") ?? new string[0]);
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument != null && eventArgument.StartsWith("expand:", StringComparison.Ordinal))
            {
                TreeListNode node = AllNodes().Find(n => n.Key == eventArgument.Substring(7));
                if (node != null) node.Expanded = !node.Expanded;
            }
        }
    }
}
