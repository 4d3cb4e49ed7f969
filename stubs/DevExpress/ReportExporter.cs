// Stand-in for the XtraReports/XtraPrinting export engine (DevExpress): writes a stand-in XtraReport as a PDF
// (PDFsharp: bands on landscape/portrait pages, detail table rows flowing over pages, page infos filled in),
// as plain RTF text (labels as paragraphs, tables as RTF table rows), as CSV text and as an XLS workbook in
// the Excel XML spreadsheet text format (table rows as sheet rows).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using DevExpress.XtraPrinting;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;

namespace DevExpress.XtraReports.UI
{
    internal static class ReportExporter
    {
        private const double Point = 0.72; // points per report unit (a hundredth of an inch)
        private const double Twip = 14.4;  // twips per report unit
        private static readonly object FontLock = new object();

        // Bands in the order they print on a page.
        private static List<Band> Ordered(XtraReport report)
        {
            List<Band> bands = new List<Band>();
            foreach (Type type in new[] { typeof(TopMarginBand), typeof(ReportHeaderBand), typeof(PageHeaderBand), typeof(DetailBand), typeof(ReportFooterBand), typeof(PageFooterBand), typeof(BottomMarginBand) })
                foreach (Band band in report.Bands)
                    if (band.GetType() == type) bands.Add(band);
            return bands;
        }

        private static IEnumerable<XRTableRow> TableRows(XtraReport report)
        {
            foreach (Band band in Ordered(report))
                foreach (XRControl control in band.Controls)
                    if (control is XRTable)
                        foreach (XRTableRow row in ((XRTable)control).Rows)
                            yield return row;
        }

        public static void WriteCsv(XtraReport report, Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
            foreach (XRTableRow row in TableRows(report))
            {
                List<string> cells = new List<string>();
                foreach (XRTableCell cell in row.Cells)
                {
                    string text = cell.Text ?? "";
                    cells.Add(text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text);
                }
                writer.Write(string.Join(",", cells.ToArray()));
                writer.Write("\r\n");
            }
            writer.Flush();
        }

        public static void WriteXls(XtraReport report, Stream stream, XlsExportOptions options)
        {
            string sheet = string.IsNullOrEmpty(options.SheetName) ? "Sheet" : options.SheetName;
            foreach (char c in "[]:*?/\\") sheet = sheet.Replace(c, ' ');
            if (sheet.Length > 31) sheet = sheet.Substring(0, 31);
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
            writer.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<?mso-application progid=\"Excel.Sheet\"?>\r\n");
            writer.Write("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\r\n");
            writer.Write("<Worksheet ss:Name=\"{0}\">\r\n<Table>\r\n", SecurityElement.Escape(sheet));
            foreach (XRTableRow row in TableRows(report))
            {
                writer.Write("<Row>");
                foreach (XRTableCell cell in row.Cells)
                {
                    string text = cell.Text ?? "";
                    double number;
                    bool isNumber = text.Length > 0 && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
                    string link = options.ExportHyperlinks && Uri.IsWellFormedUriString(text, UriKind.Absolute) ? " ss:HRef=\"" + SecurityElement.Escape(text) + "\"" : "";
                    writer.Write("<Cell{0}><Data ss:Type=\"{1}\">{2}</Data></Cell>", link, isNumber ? "Number" : "String", SecurityElement.Escape(text));
                }
                writer.Write("</Row>\r\n");
            }
            writer.Write("</Table>\r\n</Worksheet>\r\n</Workbook>\r\n");
            writer.Flush();
        }

        public static void WriteRtf(XtraReport report, Stream stream)
        {
            StringBuilder rtf = new StringBuilder();
            rtf.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fswiss Arial;}}");
            rtf.AppendFormat(CultureInfo.InvariantCulture, @"\paperw{0}\paperh{1}\margl{2}\margr{3}\margt{4}\margb{5}{6}",
                (int)(report.PageWidth * Twip), (int)(report.PageHeight * Twip), (int)(report.Margins.Left * Twip), (int)(report.Margins.Right * Twip),
                (int)(report.Margins.Top * Twip), (int)(report.Margins.Bottom * Twip), report.Landscape ? @"\landscape" : "");
            rtf.Append("\r\n");
            foreach (Band band in Ordered(report))
            {
                foreach (XRControl control in band.Controls)
                {
                    XRTable table = control as XRTable;
                    if (table != null)
                    {
                        foreach (XRTableRow row in table.Rows)
                        {
                            rtf.Append(@"\trowd\trgaph60");
                            float[] widths = table.CellWidths(row);
                            double right = control.LocationFloat.X;
                            for (int i = 0; i < row.Cells.Count; i++)
                            {
                                right += widths[i];
                                rtf.Append(@"\clbrdrt\brdrs\clbrdrl\brdrs\clbrdrb\brdrs\clbrdrr\brdrs\cellx").Append((int)(right * Twip));
                            }
                            foreach (XRTableCell cell in row.Cells)
                                rtf.Append(@"\pard\intbl").Append(FontSize(cell)).Append(' ').Append(RtfText(cell.Text)).Append(@"\cell");
                            rtf.Append("\\row\r\n");
                        }
                    }
                    else
                    {
                        string text = control is XRPageInfo ? ((XRPageInfo)control).GetText(1, 1) : control.Text;
                        if (!string.IsNullOrEmpty(text))
                            rtf.Append(@"\pard").Append(FontSize(control)).Append(' ').Append(RtfText(text)).Append("\\par\r\n");
                    }
                }
            }
            rtf.Append("}");
            byte[] bytes = Encoding.ASCII.GetBytes(rtf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string FontSize(XRControl control)
        {
            Font font = control.EffectiveFont;
            string size = @"\fs" + (int)Math.Round((font == null ? 8.25 : font.SizeInPoints) * 2);
            return font != null && font.Bold ? size + @"\b" : size + @"\b0";
        }

        private static string RtfText(string text)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in text ?? "")
            {
                if (c == '\\' || c == '{' || c == '}') result.Append('\\').Append(c);
                else if (c == '\n') result.Append(@"\line ");
                else if (c == '\r') continue;
                else if (c > 127) result.Append(@"\u").Append((int)(short)c).Append('?');
                else result.Append(c);
            }
            return result.ToString();
        }

        private class PdfState
        {
            public PdfDocument Document;
            public PdfPage Page;
            public XGraphics Graphics;
            public double Y;
            public double Bottom;
            public double Left;
        }

        public static void WritePdf(XtraReport report, Stream stream)
        {
            lock (FontLock)
            {
                // PDFsharp's core build finds no system fonts outside Windows: the package's fail-safe
                // resolver gives it the fonts it ships.
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new FailsafeFontResolver();
            }
            double width = report.PageWidth * Point, height = report.PageHeight * Point;
            if (report.Landscape && width < height)
            {
                double swap = width;
                width = height;
                height = swap;
            }
            List<Band> bands = Ordered(report);
            Band pageHeader = bands.Find(b => b is PageHeaderBand), pageFooter = bands.Find(b => b is PageFooterBand);
            Band topMargin = bands.Find(b => b is TopMarginBand), bottomMargin = bands.Find(b => b is BottomMarginBand);
            double footerHeight = pageFooter == null ? 0 : pageFooter.HeightF * Point;

            PdfState state = new PdfState { Document = new PdfDocument(), Left = report.Margins.Left * Point };
            state.Bottom = height - report.Margins.Bottom * Point - footerHeight;
            Action newPage = () =>
            {
                if (state.Graphics != null)
                {
                    if (pageFooter != null) DrawBand(state, pageFooter, state.Bottom);
                    state.Graphics.Dispose();
                }
                state.Page = state.Document.AddPage();
                state.Page.Width = XUnit.FromPoint(width);
                state.Page.Height = XUnit.FromPoint(height);
                state.Graphics = XGraphics.FromPdfPage(state.Page);
                if (topMargin != null) DrawBand(state, topMargin, 0);
                state.Y = report.Margins.Top * Point;
                if (pageHeader != null) state.Y = DrawBand(state, pageHeader, state.Y);
            };
            newPage();
            foreach (Band band in bands)
            {
                if (band is TopMarginBand || band is BottomMarginBand || band is PageHeaderBand || band is PageFooterBand) continue;
                double bandTop = state.Y;
                foreach (XRControl control in band.Controls)
                {
                    XRTable table = control as XRTable;
                    if (table == null)
                    {
                        DrawControl(state, control, bandTop, 1, 1);
                        state.Y = Math.Max(state.Y, bandTop + (control.LocationFloat.Y + control.HeightF) * Point);
                        continue;
                    }
                    double y = Math.Max(state.Y, bandTop + table.LocationFloat.Y * Point);
                    foreach (XRTableRow row in table.Rows)
                    {
                        double rowHeight = RowHeight(row);
                        if (y + rowHeight > state.Bottom && y > report.Margins.Top * Point + 1)
                        {
                            newPage();
                            y = bandTop = state.Y;
                        }
                        DrawRow(state, table, row, y, rowHeight);
                        y += rowHeight;
                    }
                    state.Y = y;
                }
            }
            if (pageFooter != null) DrawBand(state, pageFooter, state.Bottom);
            state.Graphics.Dispose();

            // Margin bands at the foot of each page, now that the page count is known.
            int count = state.Document.PageCount;
            for (int i = 0; i < count && bottomMargin != null; i++)
            {
                state.Page = state.Document.Pages[i];
                state.Graphics = XGraphics.FromPdfPage(state.Page, XGraphicsPdfPageOptions.Append);
                foreach (XRControl control in bottomMargin.Controls)
                    DrawControl(state, control, height - report.Margins.Bottom * Point, i + 1, count);
                state.Graphics.Dispose();
            }
            state.Document.Save(stream, false);
        }

        // Draws the controls of a band at the given top; returns the y below the band.
        private static double DrawBand(PdfState state, Band band, double top)
        {
            double bottom = top + band.HeightF * Point;
            foreach (XRControl control in band.Controls)
            {
                XRTable table = control as XRTable;
                if (table == null)
                {
                    DrawControl(state, control, top, state.Document.PageCount, state.Document.PageCount);
                    continue;
                }
                double y = top + table.LocationFloat.Y * Point;
                foreach (XRTableRow row in table.Rows)
                {
                    double rowHeight = RowHeight(row);
                    DrawRow(state, table, row, y, rowHeight);
                    y += rowHeight;
                }
                bottom = Math.Max(bottom, y);
            }
            return bottom;
        }

        private static XFont PdfFont(XRControl control)
        {
            Font font = control.EffectiveFont;
            XFontStyleEx style = XFontStyleEx.Regular;
            if (font != null && font.Bold) style |= XFontStyleEx.Bold;
            if (font != null && font.Italic) style |= XFontStyleEx.Italic;
            return new XFont("Arial", font == null ? 8.25 : font.SizeInPoints, style);
        }

        private static double RowHeight(XRTableRow row)
        {
            double height = 0;
            foreach (XRTableCell cell in row.Cells)
            {
                Font font = cell.EffectiveFont;
                height = Math.Max(height, (font == null ? 8.25 : font.SizeInPoints) * 1.2 + (cell.Padding.Top + cell.Padding.Bottom + 6) * Point);
            }
            return Math.Max(height, 12);
        }

        private static void DrawRow(PdfState state, XRTable table, XRTableRow row, double y, double rowHeight)
        {
            float[] widths = table.CellWidths(row);
            double x = state.Left + table.LocationFloat.X * Point;
            for (int i = 0; i < row.Cells.Count; i++)
            {
                XRTableCell cell = row.Cells[i];
                XRect rect = new XRect(x, y, widths[i] * Point, rowHeight);
                Color back = cell.EffectiveBackColor;
                if (!back.IsEmpty && back.A > 0)
                    state.Graphics.DrawRectangle(new XSolidBrush(XColor.FromArgb(back.ToArgb())), rect);
                BorderSide borders = cell.EffectiveBorders;
                XPen pen = new XPen(XColors.DarkGray, 0.5);
                if ((borders & BorderSide.Top) != 0) state.Graphics.DrawLine(pen, rect.TopLeft, rect.TopRight);
                if ((borders & BorderSide.Bottom) != 0) state.Graphics.DrawLine(pen, rect.BottomLeft, rect.BottomRight);
                if ((borders & BorderSide.Left) != 0) state.Graphics.DrawLine(pen, rect.TopLeft, rect.BottomLeft);
                if ((borders & BorderSide.Right) != 0) state.Graphics.DrawLine(pen, rect.TopRight, rect.BottomRight);
                DrawText(state, cell, (cell.Text ?? "").Replace("\r", "").Replace('\n', ' '), rect);
                x += widths[i] * Point;
            }
        }

        private static void DrawControl(PdfState state, XRControl control, double top, int pageNumber, int pageCount)
        {
            XRect rect = new XRect(state.Left + control.LocationFloat.X * Point, top + control.LocationFloat.Y * Point, control.WidthF * Point, control.HeightF * Point);
            string text = control is XRPageInfo ? ((XRPageInfo)control).GetText(pageNumber, pageCount) : control.Text ?? "";
            string[] lines = text.Replace("\r", "").Split('\n');
            double lineHeight = PdfFont(control).GetHeight();
            for (int i = 0; i < lines.Length; i++)
                DrawText(state, control, lines[i], new XRect(rect.X, rect.Y + i * lineHeight, rect.Width, Math.Max(lineHeight, rect.Height / lines.Length)));
        }

        // One line of text in the rectangle, cut to its width, aligned as the control's style says.
        private static void DrawText(PdfState state, XRControl control, string text, XRect rect)
        {
            if (text.Length == 0 || rect.Width <= 4) return;
            XFont font = PdfFont(control);
            XRect inner = new XRect(rect.X + 2, rect.Y, rect.Width - 4, rect.Height);
            while (text.Length > 1 && state.Graphics.MeasureString(text, font).Width > inner.Width)
                text = text.Substring(0, text.Length - 1);
            string alignment = control.EffectiveTextAlignment.ToString();
            XStringFormat format = new XStringFormat
            {
                Alignment = alignment.EndsWith("Right") ? XStringAlignment.Far : alignment.EndsWith("Center") ? XStringAlignment.Center : XStringAlignment.Near,
                LineAlignment = alignment.StartsWith("Top") ? XLineAlignment.Near : alignment.StartsWith("Bottom") ? XLineAlignment.Far : XLineAlignment.Center
            };
            state.Graphics.DrawString(text, font, XBrushes.Black, inner, format);
        }
    }
}
