// Stand-in for DevExpress.Web.ASPxClasses (DevExpress ASP.NET controls; and ASPxEditors.WebColumnBase): the common base of the stand-in
// controls (state kept in ViewState), image/padding/border settings, styles and callback arguments.
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxClasses
{
    /// <summary>
    /// Supplies a common control base that reads and writes every property through ViewState,
    /// giving back a default when the key is unset, and setting groups (image, paddings, border)
    /// that store under a key prefix in a given or private StateBag and write inline styles or an
    /// img tag, plus an appearance style and callback argument types.
    /// </summary>
    public enum CheckState { Unchecked, Checked, Indeterminate }

    // Base of every stand-in control: a WebControl whose properties live in ViewState.
    public abstract class ASPxWebControl : WebControl
    {
        protected ASPxWebControl() : base(HtmlTextWriterTag.Div) { }
        protected ASPxWebControl(HtmlTextWriterTag tag) : base(tag) { }

        protected T Get<T>(string key, T defaultValue)
        {
            object value = ViewState[key];
            return value == null ? defaultValue : (T)value;
        }

        protected void Set(string key, object value)
        {
            ViewState[key] = value;
        }

        internal StateBag State { get { return ViewState; } }

        public string ClientInstanceName { get { return Get("ClientInstanceName", ""); } set { Set("ClientInstanceName", value); } }
        /// <summary>
        /// CssFilePath, CssPostfix, SpriteCssFilePath and EnableDefaultAppearance are only stored
        /// here and never read when rendering, whereas DevExpress uses them to choose and link the
        /// control's theme styles.
        /// </summary>
        public string CssFilePath { get { return Get("CssFilePath", ""); } set { Set("CssFilePath", value); } }
        public string CssPostfix { get { return Get("CssPostfix", ""); } set { Set("CssPostfix", value); } }
        public string SpriteCssFilePath { get { return Get("SpriteCssFilePath", ""); } set { Set("SpriteCssFilePath", value); } }
        public bool EnableDefaultAppearance { get { return Get("EnableDefaultAppearance", true); } set { Set("EnableDefaultAppearance", value); } }
        public bool ClientEnabled { get { return Get("ClientEnabled", true); } set { Set("ClientEnabled", value); } }
        public string Cursor { get { return Get("Cursor", ""); } set { Set("Cursor", value); } }

        // Whether the control and all its parents are visible.
        public bool IsVisible()
        {
            return Visible;
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (!ClientEnabled)
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            if (Cursor.Length > 0)
                writer.AddStyleAttribute("cursor", Cursor);
        }

        // Postback reference for an event argument of this control (form post, no client script library).
        protected string PostBackReference(string argument)
        {
            return Page != null ? Page.ClientScript.GetPostBackEventReference(this, argument) : "";
        }
    }

    // A group of settings kept in the owner's ViewState under a prefix.
    public abstract class StateProperties
    {
        private readonly StateBag bag;
        private readonly string prefix;

        protected StateProperties(StateBag bag, string prefix)
        {
            this.bag = bag ?? new StateBag();
            this.prefix = prefix;
        }

        protected T Get<T>(string key, T defaultValue)
        {
            object value = bag[prefix + key];
            return value == null ? defaultValue : (T)value;
        }

        protected void Set(string key, object value)
        {
            bag[prefix + key] = value;
        }
    }

    public class ImageProperties : StateProperties
    {
        public ImageProperties() : base(null, "") { }
        internal ImageProperties(StateBag bag, string prefix) : base(bag, prefix) { }

        public string Url { get { return Get("Url", ""); } set { Set("Url", value); } }
        public string ToolTip { get { return Get("ToolTip", ""); } set { Set("ToolTip", value); } }

        internal void Render(HtmlTextWriter writer, Control owner)
        {
            if (Url.Length == 0)
                return;
            writer.AddAttribute(HtmlTextWriterAttribute.Src, owner.ResolveClientUrl(Url));
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, ToolTip);
            if (ToolTip.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }
    }

    public class BackgroundImage : StateProperties
    {
        public BackgroundImage() : base(null, "") { }
        public string ImageUrl { get { return Get("ImageUrl", ""); } set { Set("ImageUrl", value); } }
    }

    public class Paddings : StateProperties
    {
        public Paddings() : base(null, "") { }
        internal Paddings(StateBag bag, string prefix) : base(bag, prefix) { }

        public Unit PaddingTop { get { return Get("Top", Unit.Empty); } set { Set("Top", value); } }
        public Unit PaddingRight { get { return Get("Right", Unit.Empty); } set { Set("Right", value); } }
        public Unit PaddingBottom { get { return Get("Bottom", Unit.Empty); } set { Set("Bottom", value); } }
        public Unit PaddingLeft { get { return Get("Left", Unit.Empty); } set { Set("Left", value); } }

        internal void AddStyles(HtmlTextWriter writer)
        {
            if (!PaddingTop.IsEmpty) writer.AddStyleAttribute("padding-top", PaddingTop.ToString());
            if (!PaddingRight.IsEmpty) writer.AddStyleAttribute("padding-right", PaddingRight.ToString());
            if (!PaddingBottom.IsEmpty) writer.AddStyleAttribute("padding-bottom", PaddingBottom.ToString());
            if (!PaddingLeft.IsEmpty) writer.AddStyleAttribute("padding-left", PaddingLeft.ToString());
        }
    }

    public class BorderSettings : StateProperties
    {
        public BorderSettings() : base(null, "") { }
        internal BorderSettings(StateBag bag, string prefix) : base(bag, prefix) { }

        public Color BorderColor { get { return Get("Color", Color.Empty); } set { Set("Color", value); } }
        public BorderStyle BorderStyle { get { return Get("Style", BorderStyle.NotSet); } set { Set("Style", value); } }
        public Unit BorderWidth { get { return Get("Width", Unit.Empty); } set { Set("Width", value); } }

        internal void AddStyles(HtmlTextWriter writer, string side)
        {
            string name = side == null ? "border" : "border-" + side;
            if (!BorderColor.IsEmpty) writer.AddStyleAttribute(name + "-color", ColorTranslator.ToHtml(BorderColor));
            if (BorderStyle != BorderStyle.NotSet) writer.AddStyleAttribute(name + "-style", BorderStyle.ToString().ToLowerInvariant());
            if (!BorderWidth.IsEmpty) writer.AddStyleAttribute(name + "-width", BorderWidth.ToString());
        }
    }

    // An element style: the ASP.NET style plus paddings, borders and background image.
    public class AppearanceStyle : Style
    {
        private readonly Paddings paddings = new Paddings();
        private readonly BorderSettings border = new BorderSettings();
        private readonly BorderSettings borderBottom = new BorderSettings();
        private readonly BackgroundImage backgroundImage = new BackgroundImage();

        public Paddings Paddings { get { return paddings; } }
        public BorderSettings Border { get { return border; } }
        public BorderSettings BorderBottom { get { return borderBottom; } }
        public BackgroundImage BackgroundImage { get { return backgroundImage; } }
        public VerticalAlign VerticalAlign { get; set; }

        internal void Render(HtmlTextWriter writer, Control owner)
        {
            AddAttributesToRender(writer);
            paddings.AddStyles(writer);
            border.AddStyles(writer, null);
            borderBottom.AddStyles(writer, "bottom");
            if (VerticalAlign != VerticalAlign.NotSet)
                writer.AddStyleAttribute(HtmlTextWriterStyle.VerticalAlign, VerticalAlign.ToString().ToLowerInvariant());
            if (backgroundImage.ImageUrl.Length > 0)
                writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundImage, "url(" + owner.ResolveClientUrl(backgroundImage.ImageUrl) + ")");
        }
    }

    public class CallbackEventArgsBase : EventArgs
    {
        public CallbackEventArgsBase(string parameter)
        {
            Parameter = parameter;
        }

        public string Parameter { get; private set; }
    }

    public delegate void CallbackEventHandlerBase(object source, CallbackEventArgsBase e);

}

namespace DevExpress.Web.ASPxEditors
{
    // The base of grid and tree list columns (FarmReports reaches it through this namespace).
    public abstract class WebColumnBase
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
    }
}

namespace DevExpress.Web.ASPxClasses.Internal
{
    // An image element of a stand-in control.
    public class InternalImage : System.Web.UI.WebControls.Image
    {
    }
}
