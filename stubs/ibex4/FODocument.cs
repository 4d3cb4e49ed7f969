// Stand-in for ibex4.FODocument of the ibex4 XSL-FO renderer: applies the given XSLT (where one is given)
// and writes the text of the FO, block by block, into a PDF with PDFsharp; named images are drawn where
// an fo:external-graphic names them. No FO layout is done.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Xsl;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;

namespace ibex4
{
    public class FODocument
    {
        private const double Margin = 50, FontSize = 10, LineHeight = 14, ImageHeight = 16;

        private static readonly object FontLock = new object();

        private readonly Dictionary<string, byte[]> namedImages = new Dictionary<string, byte[]>();

        public FODocument()
        {
            lock (FontLock)
            {
                // PDFsharp's core build finds no system fonts outside Windows: the package's own
                // fail-safe resolver gives it the fonts it ships.
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new FailsafeFontResolver();
            }
        }

        public void addNamedImage(string name, byte[] image)
        {
            namedImages[name] = image;
        }

        // The last argument is passed as false by every caller, which keeps using the output stream
        // afterwards; the stand-in never closes the streams.
        public void generate(Stream xml, Stream xsl, Stream pdf, bool flag)
        {
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load(XmlReader.Create(xsl));
            MemoryStream fo = new MemoryStream();
            transform.Transform(XmlReader.Create(xml), null, fo);
            fo.Position = 0;
            generate(fo, pdf, flag);
        }

        public void generate(Stream fo, Stream pdf, bool flag)
        {
            XmlDocument foDocument = new XmlDocument();
            foDocument.Load(fo);
            List<object> items = new List<object>();
            StringBuilder line = new StringBuilder();
            Collect(foDocument.DocumentElement, items, line);
            Flush(items, line);

            PdfDocument document = new PdfDocument();
            PdfPage page = document.AddPage();
            XGraphics gfx = XGraphics.FromPdfPage(page);
            XFont font = new XFont("Arial", FontSize);
            double y = Margin;
            foreach (object item in items)
            {
                XImage image = item is byte[] bytes ? XImage.FromStream(new MemoryStream(bytes)) : null;
                double height = image != null ? ImageHeight : LineHeight;
                if (y + height > page.Height.Point - Margin)
                {
                    gfx.Dispose();
                    page = document.AddPage();
                    gfx = XGraphics.FromPdfPage(page);
                    y = Margin;
                }
                if (image != null)
                    gfx.DrawImage(image, Margin, y, ImageHeight * image.PixelWidth / image.PixelHeight, ImageHeight);
                else
                    gfx.DrawString((string)item, font, XBrushes.Black, Margin, y + FontSize);
                y += height;
            }
            gfx.Dispose();
            document.Save(pdf, false);
        }

        // Each fo:block gives its own line(s); inline content joins the line it stands in.
        private void Collect(XmlNode node, List<object> items, StringBuilder line)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child is XmlText || child is XmlCDataSection)
                {
                    line.Append(child.Value);
                }
                else if (child is XmlElement element)
                {
                    if (element.LocalName == "external-graphic")
                    {
                        string name = Regex.Replace(element.GetAttribute("src"), @"^\s*url\(\s*['""]?|['""]?\s*\)\s*$", "");
                        if (namedImages.TryGetValue(name, out byte[] image))
                        {
                            Flush(items, line);
                            items.Add(image);
                        }
                    }
                    else if (element.LocalName == "block")
                    {
                        Flush(items, line);
                        Collect(element, items, line);
                        Flush(items, line);
                    }
                    else
                    {
                        Collect(element, items, line);
                    }
                }
            }
        }

        private static void Flush(List<object> items, StringBuilder line)
        {
            string text = Regex.Replace(line.ToString(), @"\s+", " ").Trim();
            if (text.Length > 0)
                items.Add(text);
            line.Length = 0;
        }
    }
}
