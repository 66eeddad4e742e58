// Stand-in for the XPS-to-PDF converter: writes the document's UTF-8 text lines onto one A4 page
// of a PDF 1.4 file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using VALNEVIK.AccountRight.API.Core.Interfaces;

namespace VALNEVIK.AccountRight.API.Stubs
{
    /// <summary>Turns text lines into a one-page PDF.</summary>
    public class PdfConverter : IPdfConverter
    {
        private const int PageWidth = 595;
        private const int PageHeight = 842;
        private const int Margin = 40;
        private const int FontSize = 10;
        private const int Leading = 14;

        public byte[] ConvertXpsToPdf(byte[] document)
        {
            // The stub reads the bytes as UTF-8 text and writes them out as lines. A real
            // XPS-to-PDF conversion would open the XPS package, a ZIP of XAML pages, and render
            // its layout; nothing here does that.
            var text = document == null ? string.Empty : Encoding.UTF8.GetString(document).TrimStart('\uFEFF');
            var lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            var lineCount = text.EndsWith("\n") ? lines.Length - 1 : lines.Length;
            var top = PageHeight - Margin - FontSize;
            var maxLines = (top - Margin) / Leading + 1;

            var content = new StringBuilder();
            content.Append("BT\n/F1 ").Append(FontSize).Append(" Tf\n").Append(Leading).Append(" TL\n")
                .Append(Margin).Append(' ').Append(top).Append(" Td\n");
            // Lines beyond what one page holds are dropped: top 792, (792 - 40) / 14 + 1 = 54
            // lines. A real conversion would go on to further pages instead.
            for (var i = 0; i < Math.Min(lineCount, maxLines); i++)
            {
                if (i > 0)
                {
                    content.Append("T*\n");
                }

                content.Append('(').Append(Escape(lines[i])).Append(") Tj\n");
            }

            content.Append("ET\n");

            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                $"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {PageWidth} {PageHeight}] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                $"<< /Length {content.Length} >>\nstream\n{content}endstream",
            };

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }

            var xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append('\n').Append("0000000000 65535 f \n");
            foreach (var offset in offsets)
            {
                pdf.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            }

            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n")
                .Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        /// <summary>The line as the body of a PDF string: ASCII only, with \, ( and ) escaped.</summary>
        private static string Escape(string line)
        {
            var escaped = new StringBuilder(line.Length);
            foreach (var c in line)
            {
                if (c == '\\' || c == '(' || c == ')')
                {
                    escaped.Append('\\').Append(c);
                }
                else if (char.IsLowSurrogate(c))
                {
                    continue;
                }
                else if (c > 126)
                {
                    escaped.Append('?');
                }
                else
                {
                    escaped.Append(c < 32 ? ' ' : c);
                }
            }

            return escaped.ToString();
        }
    }
}
