// Stand-in for the PDFCreatorTool_HTML2PDF renderer that ships beside CaldeBex.exe, written for this project;
// not the vendor's program. Usage: PDFCreatorTool_HTML2PDF.exe "<html file>" "<pdf file>".
// It writes the HTML's text (tags stripped) into a PDF with PdfSharpCore.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace PDFCreatorTool_HTML2PDF
{
    internal static class Program
    {
        private const double Margin = 50;

        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: PDFCreatorTool_HTML2PDF <html file> <pdf file>");
                return 2;
            }
            try
            {
                WritePdf(HtmlToText(File.ReadAllText(args[0])), args[1]);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("PDFCreatorTool_HTML2PDF: " + ex.Message);
                return 1;
            }
        }

        private static string HtmlToText(string html)
        {
            string s = Regex.Replace(html, @"<!--.*?-->|<(head|style|script)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<(br|/?(p|div|tr|li|h[1-6]|table))\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<(td|th)\b[^>]*>", " ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = WebUtility.HtmlDecode(s);
            StringBuilder text = new StringBuilder();
            bool blank = true;
            foreach (string raw in s.Split('\n'))
            {
                string line = Regex.Replace(raw, @"\s+", " ").Trim();
                if (line.Length == 0 && blank) continue;
                blank = line.Length == 0;
                text.Append(line).Append('\n');
            }
            return text.ToString().TrimEnd();
        }

        private static void WritePdf(string text, string pdfFile)
        {
            PdfDocument document = new PdfDocument();
            XFont font = new XFont("DejaVu Sans", 10);
            PdfPage page = document.AddPage();
            XGraphics gfx = XGraphics.FromPdfPage(page);
            double width = page.Width.Point - 2 * Margin, lineHeight = font.GetHeight(), y = Margin;
            foreach (string paragraph in text.Split('\n'))
            {
                foreach (string line in Wrap(paragraph, font, gfx, width))
                {
                    if (y + lineHeight > page.Height.Point - Margin)
                    {
                        gfx.Dispose();
                        page = document.AddPage();
                        gfx = XGraphics.FromPdfPage(page);
                        y = Margin;
                    }
                    gfx.DrawString(line, font, XBrushes.Black, Margin, y, XStringFormats.TopLeft);
                    y += lineHeight;
                }
            }
            gfx.Dispose();
            document.Save(pdfFile);
        }

        // Breaks a paragraph into lines that fit the width; a word longer than a line is cut.
        private static List<string> Wrap(string paragraph, XFont font, XGraphics gfx, double width)
        {
            List<string> lines = new List<string>();
            string line = "";
            foreach (string word in paragraph.Split(' '))
            {
                string candidate = line.Length == 0 ? word : line + " " + word;
                if (gfx.MeasureString(candidate, font).Width <= width)
                {
                    line = candidate;
                    continue;
                }
                if (line.Length > 0) lines.Add(line);
                line = word;
                while (gfx.MeasureString(line, font).Width > width)
                {
                    int n = 1;
                    while (n + 1 < line.Length && gfx.MeasureString(line.Substring(0, n + 1), font).Width <= width) n++;
                    lines.Add(line.Substring(0, n));
                    line = line.Substring(n);
                }
            }
            lines.Add(line);
            return lines;
        }
    }
}
