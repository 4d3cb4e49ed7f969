/*
 * Renders one category as a block: an icon and a title, followed by links to the features the
 * current user is delegated within that category. Category and HomePageMode must be set before
 * BaseControlLoad runs. In home page mode, features follow the category's own feature order, at
 * most three are linked, and a "more" link to the category page stands in for the rest. Otherwise
 * every delegated feature is listed alphabetically with its description in its own div. A block
 * with no features hides itself.
 */
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using DevExpress.Web.ASPxEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage
{
    public partial class CtrlLandingPageCategoryLinkBlock : BaseControl
    {
        public bool HomePageMode { get; set; }
        public bool SortLinksAlphabetically { get; set; }
        public Category Category { get; set; }

        public override void BaseControlLoad()
        {
            // Category is dereferenced immediately, so a null Category throws here.
            this.DxCategoryIconButton.BackgroundImage.ImageUrl = this.Category.ImageUrl;
            this.DxCategoryTitleHyperLink.Text = this.Category.Title;

            if (this.HomePageMode)
            {
                this.CategoryLinkBlock.Attributes["class"] = "hompage_categorylinkblock";
                // Same Blue-to-Orange URL swap as the quick links; a URL without "Blue" keeps a
                // single image.
                this.DxCategoryIconButton.HoverStyle.BackgroundImage.ImageUrl = this.Category.ImageUrl.Replace("Blue", "Orange");
                this.DxCategoryIconButton.PressedStyle.BackgroundImage.ImageUrl = this.Category.ImageUrl.Replace("Blue", "Orange");
                this.DxCategoryIconButton.CheckedStyle.BackgroundImage.ImageUrl = this.Category.ImageUrl.Replace("Blue", "Orange");
                this.DxCategoryIconButton.Style.Add("cursor", "pointer");
                // The chained assignment points both the title link and the icon's postback at the
                // category's landing page. In the other branch, the icon gets no target here.
                this.DxCategoryTitleHyperLink.NavigateUrl = this.DxCategoryIconButton.PostBackUrl = "~/Default.aspx?category=" + this.Category.ID;
                this.DxCategoryTitleHyperLink.CssClass = "homepage_category_title_hyperlink";
                this.FeatureHyperLinks.Attributes["class"] = "homepage_feature_hyperlinks";
            }
            else
            {
                this.CategoryLinkBlock.Attributes["class"] = "landingpage_categorylinkblock";
                this.DxCategoryTitleHyperLink.CssClass = "landingpage_category_title_hyperlink";
                this.FeatureHyperLinks.Attributes["class"] = "landingpage_feature_hyperlinks";
            }

            // The delegated feature list is computed once and drives both branches: it filters in
            // home mode and is sorted in landing mode.
            List<Feature> features = Features.GetDelegatedFeatures(this.CurrentUser, this.Category, true);

            List<Feature> expectedFeatures = new List<Feature>();
            if (this.HomePageMode)
            {
                // The category's features are walked in the order GetCategoryFeatures gives. Each
                // one is kept only if a delegated feature has the same ID, so delegation decides
                // membership while the category's ordering decides position.
                Dictionary<Feature, int> displayOrderSortedFeatures = Categories.GetCategoryFeatures(this.Category.ID, true);
                foreach (Feature displayOrderSortedFeature in displayOrderSortedFeatures.ToList())
                {
                    // Matching is by ID rather than by reference, so the category's own Feature
                    // object is the one added.
                    if (features.Find(f => f.ID == displayOrderSortedFeature.ID) != null)
                        expectedFeatures.Add(displayOrderSortedFeature);
                }
            }
            else
            {
                expectedFeatures = features.SortAlphabeticallyByTitle();
            }

            // Worked example in home mode: with five features, indices 0, 1 and 2 become links,
            // and at index 3 the "more" link is added and the loop stops, giving four links. With
            // exactly three features, no "more" link appears. With four, the fourth feature is
            // never linked directly.
            if (expectedFeatures.Count > 0)
            {
                int i = 0;
                foreach (Feature feature in expectedFeatures)
                {
                    if (this.HomePageMode)
                    {
                        if (i < 3)
                        {
                            this.AddFeatureHyperLink(feature.Title, "~/" + feature.Url, "homepage_feature_hyperlink", this.FeatureHyperLinks);
                        }
                        else if (i >= 3)
                        {
                            this.AddFeatureHyperLink(Assets.Resources.Default.HomeLandingPageMoreLinkText, "~/Default.aspx?category=" + this.Category.ID, "homepage_feature_hyperlink", this.FeatureHyperLinks);
                            break;
                        }
                        i++;
                    }
                    else
                    {
                        // In landing mode there is no limit, and each feature gets a block
                        // containing its link and its description.
                        this.AddFeatureLinkBlock(feature.Title, "~/" + feature.Url, "landingpage_feature_hyperlink", feature.Description, "landingpage_feature_description");
                    }
                }
            }
            //Delegation'dan dolayı herhangi bir feature'a sahip değilse ekrandan kaldırılır.
            else
                this.Visible = false;
        }

        /// <summary>
        /// Builds a div holding one feature's hyperlink followed by its description label, then
        /// appends the div to FeatureHyperLinks.
        /// </summary>
        private void AddFeatureLinkBlock(string linkText, string linkNavigateUrl, string linkCssClass, string descriptionText, string descriptionCssClass)
        {
            HtmlGenericControl featureLinkBlock = new HtmlGenericControl("div");
            featureLinkBlock.Attributes.Add("class", "landingpage_feature_linkblock");
            this.AddFeatureHyperLink(linkText, linkNavigateUrl, linkCssClass, featureLinkBlock);

            ASPxLabel featureDescription = new ASPxLabel();
            featureDescription.Text = descriptionText;
            featureDescription.CssClass = descriptionCssClass;
            featureLinkBlock.Controls.Add(featureDescription);
            this.FeatureHyperLinks.Controls.Add(featureLinkBlock);
        }

        /// <summary>
        /// Shared by both modes; parentControl decides where the link lands. In home mode that is
        /// FeatureHyperLinks directly, and in landing mode it is the per-feature div from
        /// AddFeatureLinkBlock.
        /// </summary>
        private void AddFeatureHyperLink(string text, string navigateUrl, string cssClass, HtmlGenericControl parentControl)
        {
            ASPxHyperLink featureHyperLink = new ASPxHyperLink();
            featureHyperLink.Text = text;
            featureHyperLink.NavigateUrl = navigateUrl;
            featureHyperLink.CssClass = cssClass;

            parentControl.Controls.Add(featureHyperLink);
        }
    }
}
