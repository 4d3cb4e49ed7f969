// Stand-in for the DevExpress ASP.NET navigation and layout controls (ASPxMenu, ASPxTabControl, ASPxRoundPanel,
// ASPxPanel, ASPxCallbackPanel, ASPxPopupControl, ASPxHiddenField): plain ASP.NET controls that keep their
// state in ViewState, render simple HTML and raise their server events from ordinary postbacks.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxMenu
{
    /// <summary>
    /// Imitates DevExpress navigation and layout controls as plain ASP.NET controls: their state
    /// goes through ViewState, menu clicks and tab switches arrive as ordinary postbacks whose
    /// argument is the item name or the tab index, and the callback events of the panel and the
    /// popup are raised from full postbacks.
    /// </summary>
    public class MenuItem
    {
        public MenuItem() { }
        public MenuItem(string text, string name) { Text = text; Name = name; }

        public string Name { get; set; }
        public string Text { get; set; }
        public string NavigateUrl { get; set; } = "";
        public string Target { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public bool ClientEnabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public ImageProperties Image { get; } = new ImageProperties();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public MenuItemCollection Items { get; } = new MenuItemCollection();
        public MenuItem Parent { get; internal set; }
    }

    public class MenuItemCollection : List<MenuItem>
    {
        // Finds an item by name at any depth.
        public MenuItem FindByName(string name)
        {
            foreach (MenuItem item in this)
            {
                if (item.Name == name) return item;
                MenuItem found = item.Items.FindByName(name);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class MenuClientSideEvents
    {
        public string ItemClick { get; set; } = "";
    }

    public class MenuItemEventArgs : EventArgs
    {
        public MenuItemEventArgs(MenuItem item) { Item = item; }
        public MenuItem Item { get; private set; }
    }

    public delegate void MenuItemEventHandler(object source, MenuItemEventArgs e);

    public class ASPxMenu : ASPxWebControl, IPostBackEventHandler
    {
        public ASPxMenu() : base(HtmlTextWriterTag.Ul) { }

        public event MenuItemEventHandler ItemClick;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public MenuItemCollection Items { get; } = new MenuItemCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public MenuClientSideEvents ClientSideEvents { get; } = new MenuClientSideEvents();

        public MenuItem SelectedItem
        {
            get { return Items.FindByName((string)ViewState["SelectedItem"]); }
            set { ViewState["SelectedItem"] = value == null ? null : value.Name; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderItems(writer, Items);
        }

        private void RenderItems(HtmlTextWriter writer, MenuItemCollection items)
        {
            foreach (MenuItem item in items)
            {
                if (!item.Visible) continue;
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                bool enabled = item.Enabled && item.ClientEnabled;
                if (enabled)
                {
                    string href = item.NavigateUrl.Length > 0 ? ResolveClientUrl(item.NavigateUrl) : "javascript:" + PostBackReference(item.Name);
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, href);
                    if (item.Target.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Target, item.Target);
                }
                writer.RenderBeginTag(enabled ? HtmlTextWriterTag.A : HtmlTextWriterTag.Span);
                item.Image.Render(writer, this);
                writer.WriteEncodedText(item.Text ?? item.Name ?? "");
                writer.RenderEndTag();
                if (item.Items.Count > 0)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Ul);
                    RenderItems(writer, item.Items);
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
        }

        // The event argument is the name of the clicked item.
        public void RaisePostBackEvent(string eventArgument)
        {
            MenuItem item = Items.FindByName(eventArgument);
            if (item == null || !item.Enabled) return;
            SelectedItem = item;
            if (ItemClick != null) ItemClick(this, new MenuItemEventArgs(item));
        }
    }
}

namespace DevExpress.Web.ASPxTabControl
{
    public class TabPage : Control, INamingContainer
    {
        public TabPage() { }
        public TabPage(string text, string name) { Text = text; Name = name; }

        public string Name { get; set; }
        public string Text { get; set; }
        public bool Enabled { get; set; } = true;
        public ImageProperties TabImage { get; } = new ImageProperties();

        public int Index { get { return Parent is ASPxPageControl ? ((ASPxPageControl)Parent).TabPages.IndexOf(this) : -1; } }

        public bool IsActive { get { return Parent is ASPxPageControl && ((ASPxPageControl)Parent).ActiveTabIndex == Index; } }
    }

    public class TabPageCollection : List<TabPage>
    {
        private readonly ASPxPageControl owner;

        internal TabPageCollection(ASPxPageControl owner) { this.owner = owner; }

        public new void Add(TabPage page)
        {
            base.Add(page);
            owner.Controls.Add(page);
        }

        public TabPage FindByName(string name) { return Find(p => p.Name == name); }
    }

    // Tab pages are child controls; the active one is rendered with its content, the others as tab links.
    public class ASPxPageControl : ASPxWebControl, IPostBackEventHandler, INamingContainer
    {
        public ASPxPageControl() : base(HtmlTextWriterTag.Div)
        {
            TabPages = new TabPageCollection(this);
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TabPageCollection TabPages { get; private set; }

        public int ActiveTabIndex { get { return Get("ActiveTabIndex", 0); } set { Set("ActiveTabIndex", value); } }

        public TabPage ActiveTabPage
        {
            get { return ActiveTabIndex >= 0 && ActiveTabIndex < TabPages.Count ? TabPages[ActiveTabIndex] : null; }
            set { ActiveTabIndex = TabPages.IndexOf(value); }
        }

        protected override void AddParsedSubObject(object obj)
        {
            if (obj is TabPage) TabPages.Add((TabPage)obj);
            else base.AddParsedSubObject(obj);
        }

        /// <summary>
        /// The real page control sends every page's content by default and switches tabs on the
        /// client; this stub renders only the active page's content, so every tab switch here takes
        /// a postback.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (TabPage page in TabPages)
            {
                if (!page.Visible) continue;
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                if (page.Enabled && !page.IsActive)
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:" + PostBackReference(page.Index.ToString(CultureInfo.InvariantCulture)));
                writer.RenderBeginTag(page.IsActive ? HtmlTextWriterTag.B : HtmlTextWriterTag.A);
                page.TabImage.Render(writer, this);
                writer.WriteEncodedText(page.Text ?? page.Name ?? "");
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            if (ActiveTabPage != null && ActiveTabPage.Visible)
                ActiveTabPage.RenderControl(writer);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            int index;
            if (int.TryParse(eventArgument, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) && index >= 0 && index < TabPages.Count && TabPages[index].Enabled)
                ActiveTabIndex = index;
        }
    }
}

namespace DevExpress.Web.ASPxPanel
{
    public class PanelContent : Control
    {
    }

    public class ASPxPanel : ASPxWebControl
    {
        public ASPxPanel() : base(HtmlTextWriterTag.Div) { }
    }
}

namespace DevExpress.Web.ASPxRoundPanel
{
    // A panel with a header (image and text) above its content.
    public class ASPxRoundPanel : ASPxWebControl
    {
        private readonly AppearanceStyle headerStyle = new AppearanceStyle();
        private readonly AppearanceStyle content = new AppearanceStyle();

        public ASPxRoundPanel() : base(HtmlTextWriterTag.Div) { }

        public string HeaderText { get { return Get("HeaderText", ""); } set { Set("HeaderText", value); } }
        public ImageProperties HeaderImage { get { return new ImageProperties(State, "HeaderImage."); } }
        public BorderSettings Border { get { return new BorderSettings(State, "Border."); } }
        public Paddings ContentPaddings { get { return new Paddings(State, "ContentPaddings."); } }
        public AppearanceStyle HeaderStyle { get { return headerStyle; } }
        public AppearanceStyle Content { get { return content; } }
        public Unit GroupBoxCaptionOffsetX { get { return Get("GroupBoxCaptionOffsetX", Unit.Empty); } set { Set("GroupBoxCaptionOffsetX", value); } }
        public Unit GroupBoxCaptionOffsetY { get { return Get("GroupBoxCaptionOffsetY", Unit.Empty); } set { Set("GroupBoxCaptionOffsetY", value); } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            Border.AddStyles(writer, null);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (HeaderText.Length > 0 || HeaderImage.Url.Length > 0)
            {
                headerStyle.Render(writer, this);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                HeaderImage.Render(writer, this);
                writer.WriteEncodedText(HeaderText);
                writer.RenderEndTag();
            }
            content.Render(writer, this);
            ContentPaddings.AddStyles(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            base.RenderContents(writer);
            writer.RenderEndTag();
        }
    }
}

namespace DevExpress.Web.ASPxCallbackPanel
{
    // A panel whose Callback event is raised by a postback carrying the callback parameter.
    public class ASPxCallbackPanel : DevExpress.Web.ASPxPanel.ASPxPanel, IPostBackEventHandler, INamingContainer
    {
        public event CallbackEventHandlerBase Callback;

        /// <summary>
        /// The real panel raises Callback from a client callback that refreshes only its own
        /// content; here a full postback carries the parameter and the whole page is rendered
        /// again.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            if (Callback != null) Callback(this, new CallbackEventArgsBase(eventArgument));
        }
    }
}

namespace DevExpress.Web.ASPxPopupControl
{
    public class PopupControlContentControl : Control
    {
    }

    public class PopupWindowCallbackArgs : CallbackEventArgsBase
    {
        public PopupWindowCallbackArgs(string parameter) : base(parameter) { }
    }

    public delegate void PopupWindowCallbackEventHandler(object source, PopupWindowCallbackArgs e);

    // A window whose content is rendered only while ShowOnPageLoad is set; WindowCallback is raised by a postback.
    public class ASPxPopupControl : ASPxWebControl, IPostBackEventHandler, INamingContainer
    {
        public ASPxPopupControl() : base(HtmlTextWriterTag.Div) { }

        public event PopupWindowCallbackEventHandler WindowCallback;

        public bool ShowOnPageLoad { get { return Get("ShowOnPageLoad", false); } set { Set("ShowOnPageLoad", value); } }
        public string HeaderText { get { return Get("HeaderText", ""); } set { Set("HeaderText", value); } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (!ShowOnPageLoad) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (HeaderText.Length > 0)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.H4);
                writer.WriteEncodedText(HeaderText);
                writer.RenderEndTag();
            }
            base.RenderContents(writer);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (WindowCallback != null) WindowCallback(this, new PopupWindowCallbackArgs(eventArgument));
        }
    }
}

namespace DevExpress.Web.ASPxHiddenField
{
    // Named values kept in ViewState and posted back as name=value lines in a hidden input.
    public class ASPxHiddenField : ASPxWebControl, IPostBackDataHandler
    {
        public ASPxHiddenField() : base(HtmlTextWriterTag.Input) { }

        private Dictionary<string, object> Values
        {
            get
            {
                Dictionary<string, object> values = (Dictionary<string, object>)ViewState["Values"];
                if (values == null) ViewState["Values"] = values = new Dictionary<string, object>();
                return values;
            }
        }

        public void Add(string name, object value) { Values[name] = value; ViewState.SetItemDirty("Values", true); }
        public bool Contains(string name) { return Values.ContainsKey(name); }
        public object Get(string name) { object value; return Values.TryGetValue(name, out value) ? value : null; }
        public void Remove(string name) { Values.Remove(name); ViewState.SetItemDirty("Values", true); }
        public object this[string name] { get { return Get(name); } set { Add(name, value); } }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.RegisterRequiresPostBack(this);
        }

        /// <summary>
        /// The real control keeps its values' types when it passes them to the client and back;
        /// this stub writes only strings and value types as name=value text, so other objects never
        /// reach the client, and a posted line replaces only a missing or string entry, always as a
        /// string.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
                if (pair.Value is string || pair.Value is ValueType)
                    lines.Add(pair.Key + "=" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            writer.AddAttribute(HtmlTextWriterAttribute.Value, string.Join("\n", lines.ToArray()));
        }

        // A value the page's script changed comes back as text.
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null) return false;
            foreach (string line in posted.Split('\n'))
            {
                int eq = line.IndexOf('=');
                if (eq <= 0) continue;
                string name = line.Substring(0, eq), value = line.Substring(eq + 1);
                object current = Get(name);
                if (current == null || current is string) Add(name, value);
            }
            return false;
        }

        public void RaisePostDataChangedEvent() { }
    }
}
