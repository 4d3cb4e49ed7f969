/*
 * Page helpers that build a hidden export grid from a DataTable, read request parameters with
 * fallback values, and stream a file to the browser as a download attachment.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using DevExpress.XtraPrinting;
using System.Web.UI;
using DevExpress.Web.ASPxGridView;
using DevExpress.Data.Filtering;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class PageExtensions
    {
        /// <summary>
        /// The grid is added to the page's controls so it takes part in the page life cycle, but it
        /// stays hidden. ExportRowId is required because it becomes the key field, and that column
        /// name is then passed to HideGridViewColumn.
        /// </summary>
        public static ASPxGridView GetExportGrid(this Page page, string reportTitle, DataTable dt)
        {
            if (!dt.Columns.Contains("ExportRowId"))
                throw new Exception("Data table for export must contain a column called ExportRowId to be exported properly.");

            ASPxGridView grid = new ASPxGridView();
            grid.ID = "ShellExportGrid";
            grid.Settings.ShowTitlePanel = true;
            page.Controls.Add(grid);

            grid.AutoGenerateColumns = true;
            grid.SettingsText.Title = reportTitle;
            grid.Visible = false;
            grid.Settings.ShowTitlePanel = false;
            grid.KeyFieldName = "ExportRowId";
            grid.DataSource = dt;
            grid.DataBind();
            grid.HideGridViewColumn(grid.KeyFieldName);

            return grid;
        }

        public static int GetParamIntValue(this Page page, string name)
        {
            try
            {
                // Returns -1 when the value is not numeric or does not fit in an int. A missing
                // parameter comes back as null, which Convert.ToInt32 turns into 0, not -1.
                return Convert.ToInt32(GetParamStringValue(page, name));
            }
            catch
            {
                return -1;
            }
        }

        public static string GetParamStringValue(this Page page, string name)
        {
            try
            {
                // Params merges the query string, form, cookies and server variables. An absent
                // name returns null; the empty-string fallback applies only when an exception is
                // thrown.
                return page.Request.Params[name];
            }
            catch
            {
                return "";
            }
        }

        public static void SendFileToClient(this Page page, string fileType, string exportFileNameWithoutExtension, Stream stream)
        {
            if (page == null || stream == null) { return; }

            HttpResponse response = page.Response;
            if (!response.IsClientConnected) { return; }

            response.ClearHeaders();
            response.ContentType = "application/" + fileType;
            response.Clear();
            // The extension is the lower-cased file type: type "PDF" with name "report" gives
            // "report.pdf", while the content type keeps "application/PDF".
            response.AppendHeader("Content-Disposition", "attachment;filename=" + exportFileNameWithoutExtension + "." + fileType.ToLower());

            stream.Seek(0, SeekOrigin.Begin);
            byte[] buffer = null;
            long length = stream.Length;
            // Writes in 8192-byte chunks. When fewer bytes remain, a buffer of exactly that size
            // is made, so 20000 bytes go out as 8192, 8192 and then 3616.
            while (length > 0)
            {
                if (length < 8192)
                {
                    buffer = new byte[length];
                }
                else if (buffer == null)
                {
                    buffer = new byte[8192];
                }

                stream.Read(buffer, 0, buffer.Length);
                response.BinaryWrite(buffer);

                length -= buffer.Length;
            }

            // Response.End aborts the request thread, so nothing after a call to this method runs
            // for that request.
            response.End();
        }
    }
}
