/*
 * Picks which of seven landing-page controls the default page shows. The choice comes from a
 * "category" request parameter and from whether the current user has delegated features in that
 * category. BasePageLoad resolves the category and falls back to the home view when the user has
 * none. It then sets a help link or help title, copies the chosen control's title and description
 * onto the hosting BasePage, and hides every other landing control.
 */
using FENSAREX.SharePoint.Core.SPEM.Data;
using CategoryData = FENSAREX.SharePoint.Core.SPEM.Data.Category;
using FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// This is the Default page for the WebApp.
    /// </summary>
    public partial class Default : FeatureBasePage
    {
        #region Overrides of Page

        /// <summary>
        /// Fixed key reported to FeatureBasePage, the same for every request.
        /// </summary>
        public override string FeatureKey
        {
            get
            {
                return "Default";
            }
        }

        #endregion

        #region Overrides of FeatureBasePage

        public override void BasePageLoad()
        {
            // When the page is not a BasePage, nothing below runs and no landing control's
            // visibility is changed here.
            var basePage = Page as BasePage;
            if (basePage != null)
            {
                // A missing parameter becomes the empty string, which matches no case below and so
                // ends in the home view.
                var category = GetParameter("category") ?? string.Empty;

                //set page urls and titles
                Categories.AppManager = CurrentAppManager;
                // The category string is looked up as given, empty string included, and the result
                // scopes the delegated-feature check below.
                CategoryData pageCategory = Categories.GetCategory(category);

                //determine if the user has the right to view the default page module
                var adminFeatures = Features.GetDelegatedFeatures(CurrentUser, pageCategory, true);
                // With no delegated features for this category, "1" replaces the category; it
                // matches no case, so the default branch runs. For example, category=7 with an
                // empty feature list shows HomeLandingPage, not AdminLandingPage.
                if (adminFeatures.Count == 0)
                {
                    category = "1";
                }

                // Matching is an exact string comparison, so values such as "03" or " 3" fall to
                // the default branch.
                switch (category)
                {
                    case "2":
                        basePage.HelpUrl = "ManageSharePointAccounts.htm";
                        SetLandingPageTitle(ManageUsersLandingPage, basePage);
                        SetLandingPageVisibility(false, true, false, false, false, false, false);
                        break;
                    case "3":
                        basePage.HelpUrl = "ManagingPermissions.htm";
                        SetLandingPageTitle(ManagePermissionsLandingPage, basePage);
                        SetLandingPageVisibility(false, false, true, false, false, false, false);
                        break;
                    case "4":
                        basePage.HelpUrl = "ReportSharePointAccounts.htm";
                        SetLandingPageTitle(ReportsLandingPage, basePage);
                        SetLandingPageVisibility(false, false, false, true, false, false, false);
                        break;
                    case "5":
                        basePage.HelpUrl = "SearchSitesListsItems.htm";
                        SetLandingPageTitle(SearchSharePointLandingPage, basePage);
                        SetLandingPageVisibility(false, false, false, false, true, false, false);
                        break;
                    case "6":
                        basePage.HelpUrl = "ManagingSharePointEnterpriseManager.htm";
                        SetLandingPageTitle(MyOptionsLandingPage, basePage);
                        SetLandingPageVisibility(false, false, false, false, false, true, false);
                        break;
                    case "7":
                        basePage.HelpUrl = "SharePointEMAdmin.htm";
                        SetLandingPageTitle(AdminLandingPage, basePage);
                        SetLandingPageVisibility(false, false, false, false, false, false, true);
                        break;
                    // Reached for "1", the empty string or any unknown value. This branch sets
                    // HelpTitle instead of HelpUrl, so HelpUrl keeps whatever value it already
                    // had.
                    default:
                        basePage.HelpTitle = CurrentFeature.Title;
                        SetLandingPageTitle(HomeLandingPage, basePage);
                        SetLandingPageVisibility(true, false, false, false, false, false, false);
                        break;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Copies only title and description; visibility is set separately by
        /// SetLandingPageVisibility.
        /// </summary>
        private void SetLandingPageTitle(CtrlLandingPage landingPage, BasePage basePage)
        {
            basePage.PageTitle = landingPage.PageTitle;
            basePage.PageDescription = landingPage.PageDescription;
        }

        /// <summary>
        /// Flags map by position to home, manage users, manage permissions, reports, search, my
        /// options and admin. Each call in BasePageLoad passes exactly one true, so one landing
        /// control is visible.
        /// </summary>
        private void SetLandingPageVisibility(bool homeLandingPageVisible, bool manageUsersLandingPageVisible,
                                              bool managePermissionsLandingPageVisible, bool reportsLandingPageVisible, bool searchSharePointLandingPageVisible,
                                              bool myOptionsLandingPageVisible, bool adminLandingPageVisible)
        {
            SetVisibility(HomeLandingPage, homeLandingPageVisible);
            SetVisibility(ManageUsersLandingPage, manageUsersLandingPageVisible);
            SetVisibility(ManagePermissionsLandingPage, managePermissionsLandingPageVisible);
            SetVisibility(ReportsLandingPage, reportsLandingPageVisible);
            SetVisibility(SearchSharePointLandingPage, searchSharePointLandingPageVisible);
            SetVisibility(MyOptionsLandingPage, myOptionsLandingPageVisible);
            SetVisibility(AdminLandingPage, adminLandingPageVisible);
        }

        private void SetVisibility(CtrlLandingPage landingPage, bool visible)
        {
            landingPage.Visible = visible;
        }

        #endregion
    }
}
