/*
 * Rebuilds the navigation menu on every load from the head categories the current user may use,
 * linking each to the default page with its ID in the query string. Nothing is added when there is
 * no current user.
 */
using FENSAREX.SharePoint.Core.SPEM.Data;
using DevExpress.Web.ASPxMenu;
using System.Collections.Generic;
using System.Linq;
namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public partial class CtrlNavigationMenu : BaseControl
    {
        public override void BaseControlLoad()
        {
            // Items are cleared first so that repeated loads do not stack duplicate entries.
            this.DxNavigationMenu.Items.Clear();

            if (this.CurrentUser != null)
            {
                Categories.AppManager = this.AppManager;
                // A head category is kept only when GetDelegatedFeatures finds at least one
                // feature for this user in it. ID 1 skips that test.
                List<Category> validCategories = Categories.HeadCategories.Where(category => category.ID == 1/* Tüm Çalışmalarım : Her zaman göstersin*/ 
                    || Features.GetDelegatedFeatures(this.CurrentUser, category, true).Count>0).ToList();

                foreach(Category category in validCategories)
                {
                    MenuItem menuItem = new MenuItem()
                    {
                        Text = category.Title,
                        NavigateUrl = "~/Default.aspx?category=" + category.ID
                    };

                    // ID 1 drops the category parameter and links to the bare default page.
                    if (category.ID == 1/* Tüm Çalışmalarım */)
                        menuItem.NavigateUrl = "~/Default.aspx";

                    this.DxNavigationMenu.Items.Add(menuItem);
                }
            }
        }
    }
}
