/*
 * Renders either the home page or one category's landing page, chosen by HomePageMode. In home
 * page mode it shows up to six quick links and one link block for each head category except ID 1.
 * Otherwise it takes the title and description from Category, adds one block per subcategory of
 * CategoryId, and inserts a clearing div after every second block. Each block is a
 * CtrlLandingPageCategoryLinkBlock loaded from its ascx file, with its settings applied before it
 * is added to CategoryLinkBlocks.
 */
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using DevExpress.Web.ASPxEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage
{
    public partial class CtrlLandingPage : BaseControl
    {
        private Category _category;

        public int CategoryId { get; set; }
        public bool HomePageMode { get; set; }
        /// <summary>
        /// Resolved lazily from CategoryId on the first read and cached after that. Changing
        /// CategoryId later does not refresh it, and assigning a value skips the lookup entirely. A
        /// null result is looked up again on the next read.
        /// </summary>
        public Category Category
        {
            get
            {
                if (this._category == null)
                {
                    Categories.AppManager = this.AppManager;
                    this._category = Categories.GetCategory(this.CategoryId);
                }
                return this._category;
            }
            set
            {
                this._category = value;
            }
        }


        public override void BaseControlLoad()
        {
            this.CategoryLinkBlocks.Attributes["class"] = "categorylinkblocks";

            if (this.HomePageMode)
            {
                // In home page mode the title and description are blanked, and the dedicated home
                // title and quick links panels are shown instead.
                this.PageTitle = string.Empty;
                this.PageDescription = string.Empty;
                this.HomePageTitle.Visible = true;
                this.QuickLinks.Visible = true;

                this.GenerateQuickLinks();

                foreach (Category category in Categories.HeadCategories.Where(headCategory => headCategory.ID != 1/* Tüm Çalışmalarım : Bu kategoriyi anasayfada göstermiyoruz */))
                    this.AddCategoryLinkBlock(category, true, false);
            }
            else
            {
                this.PageTitle = this.Category.Title;
                this.PageDescription = this.Category.Description;
                this.HomePageTitle.Visible = false;
                this.QuickLinks.Visible = false;

                /*
                 * Her 2 satırda bir kategori ve linkler içeren blok sonlanıp yeni satırda yeniden yaratılması için 
                 * index kullanılır.
                */
                int index = 0;
                // Subcategory blocks use landing-page styling and sort their links by title. For
                // example, with five subcategories a clearer follows the 2nd and the 4th block,
                // and the 5th block is left open.
                foreach (Category category in Categories.GetSubCategories(this.CategoryId))
                {
                    this.AddCategoryLinkBlock(category, false, true);
                    index++;
                    if (index % 2 == 0)
                    {
                        HtmlGenericControl clearer_div = new HtmlGenericControl("div");
                        clearer_div.Attributes.Add("class", "clearer_div");
                        this.CategoryLinkBlocks.Controls.Add(clearer_div);
                    }
                }
            }
        }

        private void AddCategoryLinkBlock(Category category, bool homePageMode, bool sortLinksAlphabetically)
        {
            // The child's BaseControlLoad reads Category and HomePageMode, so they are set before
            // the control joins the tree.
            CtrlLandingPageCategoryLinkBlock categoryLinkBlock = (CtrlLandingPageCategoryLinkBlock)this.LoadControl("~/Controls/Homepage/CtrlLandingPageCategoryLinkBlock.ascx");
            categoryLinkBlock.Category = category;
            categoryLinkBlock.HomePageMode = homePageMode;
            categoryLinkBlock.SortLinksAlphabetically = sortLinksAlphabetically;
            this.CategoryLinkBlocks.Controls.Add(categoryLinkBlock);
        }

        private void GenerateQuickLinks()
        {
            // A QuickLinkOrderNumber of -1 marks a feature that is not a quick link. FindAll
            // returns a new list, so the sort below does not reorder the user's own list.
            List<UserFeature> quickLinkFeatures = this.CurrentUser.UserFeatures.FindAll(f => f.QuickLinkOrderNumber != -1);

            // Sorts in ascending order number. List.Sort is not stable, so features with equal
            // numbers may come out in any order.
            quickLinkFeatures.Sort(CompareFeatures);

            int index = 0;
            foreach (UserFeature featureitem in quickLinkFeatures)
            {
                // Index runs 0 to 5 before the break, so at most six quick links are rendered.
                if (index > 5)
                    break;

                // The parameterless HtmlGenericControl constructor renders a span.
                HtmlGenericControl quickLinkDiv = new HtmlGenericControl();
                quickLinkDiv.Attributes.Add("class", "quicklinkdiv");
                ASPxButton quickLink = new ASPxButton()
                {
                    PostBackUrl = "~/" + featureitem.Url,
                    CssClass = "quicklink",
                    EnableDefaultAppearance = false,
                    AllowFocus = false,
                    Width = 169,
                    Height = 163
                };

                quickLink.BackgroundImage.ImageUrl = featureitem.QuickLinkUrl;
                // The hover, pressed and checked images come from swapping "Blue" for "Orange" in
                // the URL. This replacement is case-sensitive, and a URL without "Blue" shows the
                // same image in every state.
                quickLink.HoverStyle.BackgroundImage.ImageUrl = featureitem.QuickLinkUrl.Replace("Blue", "Orange");
                quickLink.PressedStyle.BackgroundImage.ImageUrl = featureitem.QuickLinkUrl.Replace("Blue", "Orange");
                quickLink.CheckedStyle.BackgroundImage.ImageUrl = featureitem.QuickLinkUrl.Replace("Blue", "Orange");
                quickLinkDiv.Controls.Add(quickLink);
                this.QuickLinks.Controls.Add(quickLinkDiv);

                index++;
            }
        }
        /// <summary>
        /// Comparison for List.Sort. It returns 1, -1 or 0 according to QuickLinkOrderNumber alone.
        /// </summary>
        public static int CompareFeatures(UserFeature x, UserFeature y)
        {
            if (x.QuickLinkOrderNumber > y.QuickLinkOrderNumber)
                return 1;
            else if (y.QuickLinkOrderNumber > x.QuickLinkOrderNumber)
                return -1;

            return 0;
        }
    }
}
