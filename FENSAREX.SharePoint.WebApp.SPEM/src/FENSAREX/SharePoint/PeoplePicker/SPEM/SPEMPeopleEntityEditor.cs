using System;
using System.Web;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;

namespace FENSAREX.SharePoint.PeoplePicker.SPEM
{
    /// <summary>
    /// Which user properties an entered name is matched against.
    /// </summary>
    [Flags]
    public enum SearchOption
    {
        None = 0,
        ByDisplayName = 1,
        ByAccountName = 2,
        ByTitle = 4,
        ByEMail = 8
    }

    /// <summary>
    /// People editor that resolves an entered name against the users of the current site, matching the
    /// properties SearchOption names (the account name when no option is set).
    /// </summary>
    public class SPEMPeopleEntityEditor : PeopleEditor
    {
        public SearchOption SearchOption { get; set; }

        public override PickerEntity ValidateEntity(PickerEntity needsValidation)
        {
            needsValidation.IsResolved = false;
            if (HttpContext.Current == null || string.IsNullOrEmpty(needsValidation.Key))
            {
                return needsValidation;
            }

            SearchOption options = this.SearchOption == SearchOption.None ? SearchOption.ByAccountName : this.SearchOption;
            SPWeb web = SPControl.GetContextWeb(HttpContext.Current);
            foreach (SPUser user in web.SiteUsers)
            {
                if (Matches(options, SearchOption.ByAccountName, user.LoginName, needsValidation.Key)
                    || Matches(options, SearchOption.ByDisplayName, user.Name, needsValidation.Key)
                    || Matches(options, SearchOption.ByTitle, user.Name, needsValidation.Key)
                    || Matches(options, SearchOption.ByEMail, user.Email, needsValidation.Key))
                {
                    PickerEntity entity = new PickerEntity { Key = user.LoginName, DisplayText = user.Name, IsResolved = true };
                    entity.EntityType = user.IsDomainGroup ? "SecGroup" : "User";
                    entity.EntityData["DisplayName"] = user.Name;
                    entity.EntityData["AccountName"] = user.LoginName;
                    entity.EntityData["LoginName"] = user.LoginName;
                    entity.EntityData["EMail"] = user.Email;
                    entity.EntityData["PrincipalType"] = entity.EntityType;
                    entity.EntityData["IsClaim"] = false;
                    return entity;
                }
            }
            return needsValidation;
        }

        private static bool Matches(SearchOption options, SearchOption option, string value, string entered)
        {
            return (options & option) != 0 && !string.IsNullOrEmpty(value) && string.Equals(value, entered, StringComparison.OrdinalIgnoreCase);
        }
    }
}
