// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): the page controls the SPEM pages use (long operation page, people picker) and the meeting workspace check.
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.SharePoint.WebControls
{
    /// <summary>A person or group the picker resolved.</summary>
    public class PickerEntity
    {
        public PickerEntity()
        {
            EntityData = new Hashtable();
        }

        public string Key { get; set; }
        public string DisplayText { get; set; }
        public string Description { get; set; }
        public string EntityType { get; set; }
        public bool IsResolved { get; set; }
        public Hashtable EntityData { get; set; }
    }

    /// <summary>A text box for account names separated by ';' or ','; each entry becomes an entity on post-back.</summary>
    public class EntityEditor : WebControl, IPostBackDataHandler
    {
        private ArrayList entities = new ArrayList();

        public EntityEditor() : base(HtmlTextWriterTag.Input)
        {
            AllowEmpty = true;
            MultiSelect = true;
        }

        public bool AllowEmpty { get; set; }
        public bool MultiSelect { get; set; }
        public bool ValidatorEnabled { get; set; }

        public string CommaSeparatedAccounts
        {
            get { return string.Join(",", Entities.Cast<PickerEntity>().Select(e => e.Key).ToArray()); }
            set { UpdateEntities(value); }
        }

        public ArrayList Entities
        {
            get { return entities; }
        }

        public ArrayList ResolvedEntities
        {
            get { return new ArrayList(entities.Cast<PickerEntity>().Where(e => e.IsResolved).ToList()); }
        }

        public ArrayList Accounts
        {
            get { return new ArrayList(ResolvedEntities.Cast<PickerEntity>().Select(e => e.Key).ToList()); }
        }

        /// <summary>Turns one entered name into an entity; pickers refine this.</summary>
        public virtual PickerEntity ValidateEntity(PickerEntity needsValidation)
        {
            needsValidation.IsResolved = !string.IsNullOrEmpty(needsValidation.Key);
            return needsValidation;
        }

        public void UpdateEntities(string text)
        {
            entities = new ArrayList();
            foreach (string name in (text ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).Where(s => s.Length > 0))
            {
                entities.Add(ValidateEntity(new PickerEntity { Key = name, DisplayText = name }));
                if (!MultiSelect) break;
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, CommaSeparatedAccounts);
            base.AddAttributesToRender(writer);
        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            UpdateEntities(postCollection[postDataKey]);
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }

    public class EntityEditorWithPicker : EntityEditor
    {
    }

    public class PeopleEditor : EntityEditorWithPicker
    {
        /// <summary>Kinds of entity the picker accepts, e.g. "User,SecGroup".</summary>
        public string SelectionSet { get; set; }
    }
}

namespace Microsoft.SharePoint
{
    /// <summary>Shows a "please wait" page while a long task runs, then sends the browser on.</summary>
    public sealed class SPLongOperation : IDisposable
    {
        private readonly Page page;

        public SPLongOperation(Page page)
        {
            this.page = page;
        }

        public string LeadingHTML { get; set; }
        public string TrailingHTML { get; set; }

        /// <summary>Writes the waiting page and sends it to the browser before the work starts.</summary>
        public void Begin()
        {
            HttpResponse response = page.Response;
            response.Write("<html><body><div>" + LeadingHTML + "</div><div>" + TrailingHTML + "</div>");
            response.Flush();
        }

        /// <summary>Sends the browser to the URL once the work is done.</summary>
        public void End(string strRedirectPage)
        {
            string url = page.ResolveUrl(strRedirectPage);
            page.Response.Write("<script type=\"text/javascript\">window.location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';</script></body></html>");
            page.Response.End();
        }

        public void Dispose()
        {
        }
    }
}

namespace Microsoft.SharePoint.Meetings
{
    public static class SPMeeting
    {
        /// <summary>Whether the web was made from the Meeting Workspace template (id 2).</summary>
        public static bool IsMeetingWorkspaceWeb(SPWeb web)
        {
            return web.WebTemplateId == 2;
        }
    }
}
