/*
 * Selects a DropDownList item by value. Both methods use the same lookup, and a value with no
 * matching item, or any exception such as a null list, leaves the selection unchanged.
 */
using System;
using System.Web.UI.WebControls;

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class DropDownListExtensions
    {

        /// <summary>
        /// Set selection for dropdown list
        /// </summary>
        /// <param name="list"></param>
        /// <param name="value"></param>
        public static void SetSelectedDropDownListItem(this DropDownList list, string value)
        {
            try
            {
                ListItem foundListItem = list.Items.FindByValue(value);
                if (foundListItem != null)
                {
                    // FindByValue returns the first item with a matching value, so when several
                    // items share a value the first one is selected.
                    list.SelectedIndex = list.Items.IndexOf(foundListItem);
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Set selection for dropdown list
        /// </summary>
        /// <param name="list"></param>
        /// <param name="value"></param>
        public static void SetSelectedListItemByValue(this DropDownList list, string value)
        {
            try
            {
                ListItem foundListItem = list.Items.FindByValue(value);
                if (foundListItem != null)
                {
                    // Same behaviour as SetSelectedDropDownListItem, including the silent return
                    // when nothing matches.
                    list.SelectedIndex = list.Items.IndexOf(foundListItem);
                }
            }
            catch
            { 
            }
        }
    }
}
