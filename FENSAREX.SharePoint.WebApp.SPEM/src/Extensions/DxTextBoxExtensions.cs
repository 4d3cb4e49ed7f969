/*
 * Puts a string into a DevExpress text box and treats the wildcard "%" as an empty box.
 */
using System;

using DevExpress.Web.ASPxEditors;

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class DxTextBoxExtensions
    {
        public static void SetTextBoxValue(this ASPxTextBox textBox, string value) 
        {
            try 
            {
                // Null or empty input leaves the current text as it is rather than clearing it.
                // Only "%" clears the box.
                if (!String.IsNullOrEmpty(value)) 
                {
                    switch (value) {
                        case "%": {
                            textBox.Text = "";
                            break;
                        }
                        default: {
                            textBox.Text = value;
                            break;
                        }
                    }
                }
            }
            catch 
            {
                
            }
        }
    }
}
