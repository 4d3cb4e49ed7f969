/*
 * Spin editor helpers that read the value as an int and set it from an int, hiding any exception.
 */
using System;

using DevExpress.Web.ASPxEditors;


namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class DxSpinEditExtensions
    {
        public static int GetIntSpinValue(this ASPxSpinEdit spinEdit) 
        {
            // Convert.ToInt32 rounds to even, so 2.5 gives 2. A null value gives 0, and a failed
            // conversion gives -1.
            try 
            {
                return Convert.ToInt32(spinEdit.Value);
            }
            catch 
            {
                // Error.
                return -1;
            }
        }

        public static void SetNumberSpinValue(this ASPxSpinEdit spinEdit, int value) 
        {
            try 
            {
                spinEdit.Value = value;        
            }
            catch 
            {
                
            }
        }
    }
}
