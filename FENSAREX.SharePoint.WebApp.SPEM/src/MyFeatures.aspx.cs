/*
 * Builds, on first load, a three-column grid of styled round panels, one for each head category
 * that has delegated features for the current user, each panel listing those features as links.
 * LoadCategories walks the head categories and calls CreateFeaturesTable for each one. That call
 * sets two flags which the caller reads right afterwards, so the per-category flag is reset before
 * each call. Once the grid is built, BasePageLoad shows either the features panel or the
 * no-features panel, depending on whether any category produced a link.
 */
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxPanel;
using DevExpress.Web.ASPxRoundPanel;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public class MyFeatures : FeatureBasePage
    {
        // ReSharper disable InconsistentNaming
        protected Panel PanelNoFeatures;
        protected ASPxRoundPanel DxRoundPanelNoFeatures;
        protected Panel PanelFeatures;
        // ReSharper restore InconsistentNaming

        private bool _hasFeatures;
        /// <summary>
        /// Reset by LoadCategories before each category and set by CreateFeaturesTable when it adds
        /// a link. _hasFeatures is set in the same place but never reset, so it tells BasePageLoad
        /// whether any category had a feature.
        /// </summary>
        private bool _categoryHasFeatures;

        public override string FeatureKey
        {
            get { return "Features"; }
        }

        public override void BasePageLoad()
        {
            // Runs on every request, postbacks included, because it comes before the early return.
            ClearSessionState();

            // Postbacks skip building the grid and choosing the visible panel; both happen only on
            // the first load.
            if (IsPostBack) return;

            LoadCategories();

            // Exactly one of the two panels is made visible.
            if (_hasFeatures)
            {
                PanelNoFeatures.Visible = false; 
                PanelFeatures.Visible = true;
            }
            else
            {
                PanelNoFeatures.Visible = true; 
                PanelFeatures.Visible = false;   
            }
        }

        /// <summary>
        /// Creates a (styled) round panel user control.
        /// </summary>
        private ASPxRoundPanel CreateRoundPanelControl(string headerText, string headerImageUrl, string id)
        {
            // ID and ClientInstanceName get the same string, so server code and client script
            // refer to the panel by one name.
            var control = new ASPxRoundPanel
                              {
                                  ID = id,
                                  ClientInstanceName = id,
                                  Font = {Name = "Verdana", Size = FontUnit.Parse("8pt")},
                                  Width = Unit.Percentage(100),
                                  CssFilePath = "~/App_Themes/Office2010Blue/{0}/styles.css",
                                  CssPostfix = "Office2010Blue",
                                  SpriteCssFilePath = "~/App_Themes/Office2010Blue/{0}/sprite.css",
                                  EnableDefaultAppearance = false,
                                  GroupBoxCaptionOffsetX = Unit.Pixel(6),
                                  GroupBoxCaptionOffsetY = Unit.Pixel(-19),
                              };
            control.Border.BorderColor = System.Drawing.ColorTranslator.FromHtml("#83B0EC");
            control.Border.BorderStyle = BorderStyle.Solid;
            control.Border.BorderWidth = Unit.Pixel(1);

            control.Content.BackColor = System.Drawing.Color.White;
            control.ContentPaddings.PaddingBottom = Unit.Pixel(10);
            control.ContentPaddings.PaddingLeft = Unit.Pixel(9);
            control.ContentPaddings.PaddingRight = Unit.Pixel(11);
            control.ContentPaddings.PaddingTop = Unit.Pixel(10);

            control.HeaderText = headerText;
            control.HeaderImage.Url = headerImageUrl;

            control.HeaderStyle.Border.BorderColor = System.Drawing.ColorTranslator.FromHtml("#83B0EC");
            control.HeaderStyle.Border.BorderStyle = BorderStyle.Solid;
            control.HeaderStyle.Border.BorderWidth = Unit.Pixel(1);
            // The header's border is set as a whole first, then its bottom edge is recoloured,
            // which leaves a differently coloured line under the header.
            control.HeaderStyle.BorderBottom.BorderColor = System.Drawing.ColorTranslator.FromHtml("#DA4A26");
            control.HeaderStyle.Font.Bold = true;
            control.HeaderStyle.VerticalAlign = VerticalAlign.Middle;
            control.HeaderStyle.Paddings.PaddingBottom = Unit.Pixel(6);
            control.HeaderStyle.Paddings.PaddingLeft = Unit.Pixel(9);
            control.HeaderStyle.Paddings.PaddingRight = Unit.Pixel(11);
            control.HeaderStyle.Paddings.PaddingTop = Unit.Pixel(3);

            return control;
        }

        /// <summary>
        /// Creates a (styled) description label control.
        /// </summary>
        private ASPxLabel CreateDescriptionLabelControl(string text, string id)
        {
            var control = new ASPxLabel
            {
                ID = id,
                CssFilePath = "~/App_Themes/Office2003Blue/{0}/styles.css",
                CssPostfix = "Office2003Blue",
                Font = { Italic = true },
                Text = text,
                ForeColor = System.Drawing.ColorTranslator.FromHtml("#666666"),
            };

            return control;
        }

        /// <summary>
        /// Creates a (styled) hyperlink control.
        /// </summary>
        private ASPxHyperLink CreateHyperLinkTextControl(string text, string navigateUrl, string toolTip, string id)
        {
            var control = new ASPxHyperLink
                              {
                                  ID = id,
                                  CssFilePath = "~/App_Themes/Office2003Blue/{0}/styles.css",
                                  CssPostfix = "Office2003Blue",
                                  Text = text,
                                  NavigateUrl = navigateUrl,
                                  Cursor = "hand",
                                  ToolTip = toolTip,
                              };
            return control;
        }

        /// <summary>
        /// Will load the categories into the page.
        /// </summary>
        private void LoadCategories()
        {
            // The outer grid starts with one row of three cells whose widths add up to 100%.
            var myTable = new BasicTable
                              {
                                  CellPadding = 5, 
                                  CellSpacing = 2,
                                  Width = Unit.Percentage(100)
                              };
            int rowCount = 0, colCount = 0;

            myTable.AddRow(3);
            myTable.SetCellWidth(rowCount, 0, Unit.Percentage(33));
            myTable.SetCellWidth(rowCount, 1, Unit.Percentage(34));
            myTable.SetCellWidth(rowCount, 2, Unit.Percentage(33));

            Categories.AppManager = CurrentAppManager;

            foreach (var cat in Categories.HeadCategories)
            {
                // The panel gets a fresh GUID as its ID on each build. It is created before it is
                // known whether the category has features and is simply dropped if it has none.
                var panel = CreateRoundPanelControl(cat.Title, cat.ImageUrl, System.Guid.NewGuid().ToString());
                _categoryHasFeatures = false;
                var table = CreateFeaturesTable(cat.Description, cat);

                // A category without features takes no cell, so later panels move left. For
                // example, with A (features), B (none) and C (features), A and C fill cells 0 and
                // 1 of row 0.
                if (!_categoryHasFeatures) continue;
                panel.Controls.Add(table);
                myTable.SetCellValue(rowCount, colCount, panel);

                colCount++;

                // After the third panel in a row, colCount reaches 3, resets to 0 and a new row is
                // appended. With four panels, row 0 holds three and row 1 holds one. With exactly
                // three, row 1 stays empty.
                if (colCount <= 2) continue;
                
                colCount = 0;
                rowCount++;

                myTable.AddRow(3);
                myTable.SetCellWidth(rowCount, 0, Unit.Percentage(30));
                myTable.SetCellWidth(rowCount, 1, Unit.Percentage(30));
                myTable.SetCellWidth(rowCount, 2, Unit.Percentage(30));
            }

            PanelFeatures.Controls.Add(myTable);
        }

        /// <summary>
        /// Create the features table for the given category.
        /// </summary>
        private BasicTable CreateFeaturesTable(string categoryDescription, Category headCategory)
        {
            // The category table holds four single-cell rows: a spacer, the description, another
            // spacer and the feature list.
            var myCatTable = new BasicTable
            {
                CellPadding = 0, 
                CellSpacing = 0,
                Width = Unit.Percentage(100)
            };

            var myFeatureTable = new BasicTable 
                                     { 
                                         CellPadding = 3, 
                                         CellSpacing = 3
                                     };

            int featureCount = 0;

            // Each delegated feature of this head category for the current user, sorted by title,
            // becomes one row of links.
            foreach (var feature in Features.GetDelegatedFeatures(CurrentUser, headCategory, true).SortAlphabeticallyByTitle())
            {
                // The control ID combines the category ID and the feature ID, and the hyperlink
                // adds a "TextImage" suffix.
                var id = string.Format("DxItem-{0}-{1}", headCategory.ID, feature.ID);
                var url = "~/" + feature.Url;

                _hasFeatures = true;
                _categoryHasFeatures = true;

                // Each row has two cells, but only the second one (index 1) is filled and given
                // 100% width. featureCount serves as the row index, which matches because rows are
                // appended in order starting from 0.
                myFeatureTable.AddRow(2);

                myFeatureTable.SetCellValue(featureCount, 1, CreateHyperLinkTextControl(feature.Title, url, feature.HoverText, id + "TextImage"));
                myFeatureTable.SetCellWidth(featureCount, 1, Unit.Percentage(100));

                featureCount++;
            }

            // These rows are built even when no feature was found; in that case LoadCategories
            // discards the result because _categoryHasFeatures stays false.
            myCatTable.AddRow(1);
            myCatTable.SetCellValue(0, 0, "&nbsp;"); 
            myCatTable.SetCellWrap(0, 0, true);

            myCatTable.AddRow(1);
            myCatTable.SetCellValue(1, 0, CreateDescriptionLabelControl(categoryDescription, "DxLabelCatDescr_" + headCategory.ID));
            // The inline style lets a long description wrap inside the panel.
            myCatTable.SetCellStyles(1, 0, "white-space: normal");
            
            myCatTable.AddRow(1);
            myCatTable.SetCellValue(2, 0, "&nbsp;");
            myCatTable.SetCellWrap(2, 0, true);

            myCatTable.AddRow(1);
            myCatTable.SetCellValue(3, 0, myFeatureTable);
            myCatTable.SetCellWrap(3, 0, true);

            return myCatTable;
        }
    }
}
