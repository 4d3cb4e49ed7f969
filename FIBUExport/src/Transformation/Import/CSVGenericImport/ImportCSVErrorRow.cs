/*
 * Holds one failed row of a CSV import (its row number, the data field involved, an error message,
 * the raw line text and any exception) and renders it as an HTML table for an error report. The
 * parameterless constructor leaves the strings empty and the references null, so GetHtml has to
 * cope with unset values. The properties let callers fill the object in after construction; Row is
 * stored but GetHtml does not write it.
 */
using System;
using System.Net;
using System.Xml;
using System.Text;
using FIBUExport.Resources;
using FIBUExport.Configuration.Export.CSV;

namespace FIBUExport.Transformation.Import.CSVGenericImport
{
  public class ImportCSVErrorRow
  {
    private int row;
    private DataField dataField;
    private string errorMessage = string.Empty;
    private string originalRow = string.Empty;
    private Exception exception;


    public ImportCSVErrorRow()
    {

    }

    public ImportCSVErrorRow(int row, DataField dataField, string errorMessage, string originalRow, Exception exception)
    {
      this.row = row;
      this.dataField = dataField;
      this.errorMessage = errorMessage;
      this.originalRow = originalRow;
      this.exception = exception;

    }


    /// <summary>
    /// Builds a self-contained table fragment: a header cell spanning both columns with a localized
    /// title, then four label/value rows with German labels, then a line break so consecutive
    /// errors stack. Every value passes through WebUtility.HtmlEncode, so characters such as &lt;
    /// or &amp; in a CSV line appear as text and do not break the table.
    /// </summary>
    public string GetHtml()
    {
      StringBuilder stringBuilder = new StringBuilder();

      stringBuilder.AppendLine("<table>");
      stringBuilder.AppendLine("<tr>");
      stringBuilder.AppendLine("<th colspan=2>" + Resource.GetString("S643") + "</th>");
      stringBuilder.AppendLine("</tr>");

      stringBuilder.AppendLine("<tr>");
      stringBuilder.AppendLine("<td class=row1>Datenfeld:</td>");
      // A null DataField gives an empty cell instead of an exception, and Convert.ToString also
      // turns a null Alias into an empty string.
      stringBuilder.AppendLine(string.Format("<td>{0}</td>", WebUtility.HtmlEncode((dataField != null) ? Convert.ToString(dataField.Alias) : "")));
      stringBuilder.AppendLine("</tr>");

      stringBuilder.AppendLine("<tr>");
      stringBuilder.AppendLine("<td class=row1>Fehlermeldung:</td>");
      stringBuilder.AppendLine(string.Format("<td>{0}</td>", WebUtility.HtmlEncode(errorMessage)));
      stringBuilder.AppendLine("</tr>");

      stringBuilder.AppendLine("<tr>");
      stringBuilder.AppendLine("<td class=row1>Originalzeile:</td>");
      stringBuilder.AppendLine(string.Format("<td>{0}</td>", WebUtility.HtmlEncode(originalRow)));
      stringBuilder.AppendLine("</tr>");

      stringBuilder.AppendLine("<tr>");
      stringBuilder.AppendLine("<td class=row1>Exception:</td>");
      // Convert.ToString gives an empty string for a null exception; otherwise the exception's
      // ToString text is written, which includes its type, message and stack trace.
      stringBuilder.AppendLine(string.Format("<td>{0}</td>", WebUtility.HtmlEncode(Convert.ToString(exception))));
      stringBuilder.AppendLine("</tr>");

      stringBuilder.AppendLine("</table>");
      stringBuilder.AppendLine("<br/>");

      return stringBuilder.ToString();
    }

    public void GetXML(XmlDocument doc)
    {

    }

    public int Row
    {
      get { return row; }
      set { row = value; }
    }

    public DataField DataField
    {
      get { return dataField; }
      set { dataField = value; }
    }

    public string ErrorMessage
    {
      get { return errorMessage; }
      set { errorMessage = value; }
    }

    public string OriginalRow
    {
      get { return originalRow; }
      set { originalRow = value; }
    }

    public Exception Exception
    {
      get { return exception; }
      set { exception = value; }
    }
  }
}
