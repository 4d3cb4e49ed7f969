/*
 * Sets a checkbox's Checked state and swallows any exception, so a null checkbox makes the call do
 * nothing.
 */
using DevExpress.Web.ASPxEditors;

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class DxCheckBoxExtensions
    {
        /// <summary>
        /// Set checkbox state
        /// </summary>
        /// <param name="checkBox"></param>
        /// <param name="isChecked"></param>
        public static void SetCheckBoxState(this ASPxCheckBox checkBox, bool isChecked)
        {
            try
            {
                checkBox.Checked = isChecked;
            }
            catch
            {
            }
        }
    }
}
