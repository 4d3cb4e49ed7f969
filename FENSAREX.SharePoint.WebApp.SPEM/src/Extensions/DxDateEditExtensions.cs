/*
 * Puts a date into an ASPxDateEdit unless it equals one of the SQL datetime bounds, swallowing any
 * exception.
 */
using System;
using DevExpress.Web.ASPxEditors;

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class DxDateEditExtensions
    {
        public static void SetDateValue(this ASPxDateEdit dateEdit, DateTime value)
        {
            try
            {
                // Only exact equality with SqlDateTime.MinValue or MaxValue is skipped, and in
                // that case the editor keeps its previous date.
                if (value != System.Data.SqlTypes.SqlDateTime.MinValue.Value && value != System.Data.SqlTypes.SqlDateTime.MaxValue.Value)
                {
                    dateEdit.Date = value;
                }
            }
            catch
            {
            }
        }
    }
}
