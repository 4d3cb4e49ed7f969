using System;
using DevExpress.Web.ASPxEditors;

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class DxComboBoxExtensions
    {
        /// <summary>
        /// Get drop down list selected integer value
        /// </summary>
        /// <param name="listBox"></param>
        /// <returns></returns>
        public static int GetSelectedIntValue(this ASPxComboBox listBox)
        {
            try
            {
                return Convert.ToInt32(listBox.SelectedItem.Value);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Set dropdown SelectedItem
        /// </summary>
        /// <param name="listBox"></param>
        /// <param name="value"></param>
        public static void SetSelectedItem(this ASPxComboBox listBox, string value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    listBox.Items.FindByValue(value).Selected = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Get drop down list selected string value
        /// </summary>
        /// <param name="listBox"></param>
        /// <returns></returns>
        public static string GetSelectedStringValue(this ASPxComboBox listBox)
        {
            try
            {
                return Convert.ToString(listBox.SelectedItem.Value);
            }
            catch
            {
                return "";
            }
        }
    
    }
}
