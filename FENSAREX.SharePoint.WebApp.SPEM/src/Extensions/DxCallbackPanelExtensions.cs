/*
 * Sets a property on a DevExpress control found by ID inside an ASPxCallbackPanel, optionally one
 * level down inside a named page control. Every method returns quietly when a control is not
 * found, and swallows any exception, including a cast failure when the ID belongs to a control of
 * another type or a null panel.
 */
using System.Web.UI;
using System.Drawing;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTabControl;

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class DxCallbackPanelExtensions
    {
        /// <summary>
        /// FindControl returns null for an unknown ID and the cast keeps it null, so the null check
        /// covers a missing control.
        /// </summary>
        public static void SetCheckBoxValue(this ASPxCallbackPanel panel, string controlName, bool isChecked)
        {
            try
            {
                ASPxCheckBox control = (ASPxCheckBox)panel.FindControl(controlName);
                if (control != null)
                {
                    control.Checked = isChecked;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Text and URL are set together, only when the hyperlink is found.
        /// </summary>
        public static void SetHyperLinkValue(this ASPxCallbackPanel panel, string controlName, string displayText, string navigationUrl)
        {
            try
            {
                ASPxHyperLink control = (ASPxHyperLink)panel.FindControl(controlName);
                if (control != null)
                {
                    control.Text = displayText;
                    control.NavigateUrl = navigationUrl;
                }
            }
            catch
            {
            }
        }

        public static void SetImageValue(this ASPxCallbackPanel panel, string controlName, string imageUrl)
        {
            try
            {
                ASPxImage control = (ASPxImage)panel.FindControl(controlName);
                if (control != null)
                {
                    control.ImageUrl = imageUrl;
                }
            }
            catch
            {
            }
        }

        public static void SetLabelValue(this ASPxCallbackPanel panel, string controlName, string displayText)
        {
            try
            {
                ASPxLabel control = (ASPxLabel)panel.FindControl(controlName);
                if (control != null)
                {
                    control.Text = displayText;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The page control is found by ID, and the tab page by its Name in TabPages rather than by
        /// control ID. Only that tab's header image URL changes.
        /// </summary>
        public static void SetNestedTabPageTabImageValue(this ASPxCallbackPanel panel, string tabControlName, string tabPageName, string imageUrl)
        {
            try
            {
                ASPxPageControl tabControl = (ASPxPageControl)panel.FindControl(tabControlName);
                if (tabControl != null)
                {
                    TabPage tPage = tabControl.TabPages.FindByName(tabPageName);
                    if (tPage != null)
                    {
                        tPage.TabImage.Url = imageUrl;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The checkbox is looked up through the page control's FindControl rather than the
        /// panel's, so nestedControlName is resolved inside the tab control.
        /// </summary>
        public static void SetNestedTabPageCheckBoxValue(this ASPxCallbackPanel panel, string tabControlName, string nestedControlName, bool isChecked)
        {
            try
            {
                ASPxPageControl tabControl = (ASPxPageControl)panel.FindControl(tabControlName);

                if (tabControl != null)
                {
                    ASPxCheckBox control = (ASPxCheckBox)tabControl.FindControl(nestedControlName);
                    if (control != null)
                    {
                        control.Checked = isChecked;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same two-step lookup as the nested checkbox method, setting the image URL instead.
        /// </summary>
        public static void SetNestedTabPageImageValue(this ASPxCallbackPanel panel, string tabControlName, string nestedControlName, string imageUrl)
        {
            try
            {
                ASPxPageControl tabControl = (ASPxPageControl)panel.FindControl(tabControlName);

                if (tabControl != null)
                {
                    ASPxImage control = (ASPxImage)tabControl.FindControl(nestedControlName);
                    if (control != null)
                    {
                        control.ImageUrl = imageUrl;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same two-step lookup, changing only the label's text colour.
        /// </summary>
        public static void SetNestedTabPageLabelColorValue(this ASPxCallbackPanel panel, string tabControlName, string nestedControlName, Color color)
        {
            try
            {
                ASPxPageControl tabControl = (ASPxPageControl)panel.FindControl(tabControlName);
                if (tabControl != null)
                {
                    ASPxLabel control = (ASPxLabel)tabControl.FindControl(nestedControlName);
                    if (control != null)
                    {
                        control.ForeColor = color;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
