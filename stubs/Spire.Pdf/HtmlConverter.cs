// Stand-in for Spire.PDF's Qt HTML converter (commercial, Windows-only Qt plug-in, not served by
// any registry), as 006 calls it: PluginPath, then Convert(url, file, js, timeout, size, margins).
// It loads the page over HTTP (or from a file), takes its text and writes a real PDF of that
// text (Helvetica, wrapped to the page and margins). No layout, images or script are rendered.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Spire.Pdf.Graphics;

namespace Spire.Pdf.HtmlConverter.Qt
{
    public static class HtmlConverter
    {
        // The Qt plug-in folder of the original; this stand-in needs no plug-ins.
        public static string PluginPath { get; set; }

        /// <summary>
        /// The enableJavaScript argument is ignored here, while in Spire.PDF it decides whether the
        /// page's script runs before the page is rendered.
        /// </summary>
        public static void Convert(string url, string fileName, bool enableJavaScript, int timeout, SizeF pageSize, PdfMargins margins)
        {
            var request = WebRequest.Create(url);
            request.Timeout = timeout;
            string html;
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                html = reader.ReadToEnd();
            File.WriteAllBytes(fileName, TextPdfWriter.Write(HtmlToLines(html), pageSize, margins));
        }

        static string[] HtmlToLines(string html)
        {
            string s = Regex.Replace(html, @"<(script|style|head)\b.*?</\1\s*>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<!--.*?-->", " ", RegexOptions.Singleline);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<\s*/?\s*(br|p|div|tr|li|h[1-6]|table|ul|ol)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<\s*/?\s*(td|th)\b[^>]*>", " ", RegexOptions.IgnoreCase);
            s = WebUtility.HtmlDecode(Regex.Replace(s, @"<[^>]*>", ""));
            var lines = s.Split('\n');
            for (int i = 0; i < lines.Length; i++) lines[i] = lines[i].Trim();
            return Regex.Replace(string.Join("\n", lines).Trim(), @"\n{3,}", "\n\n").Split('\n');
        }
    }

    // A minimal PDF 1.4 writer: text lines in Helvetica 10pt, wrapped and paged.
    static class TextPdfWriter
    {
        const float FontSize = 10f, Leading = 12f;

        public static byte[] Write(string[] text, SizeF pageSize, PdfMargins m)
        {
            float left = m == null ? 0 : m.Left, top = m == null ? 0 : m.Top;
            float right = m == null ? 0 : m.Right, bottom = m == null ? 0 : m.Bottom;
            // Keep text off the paper's edge when the margins are zero.
            left = Math.Max(left, 20); right = Math.Max(right, 20); top = Math.Max(top, 20); bottom = Math.Max(bottom, 20);
            int perLine = Math.Max(10, (int)((pageSize.Width - left - right) / (FontSize * 0.5f)));
            int perPage = Math.Max(1, (int)((pageSize.Height - top - bottom) / Leading));

            var lines = new System.Collections.Generic.List<string>();
            foreach (string t in text)
            {
                string rest = t;
                while (rest.Length > perLine)
                {
                    int cut = rest.LastIndexOf(' ', perLine);
                    if (cut <= 0) cut = perLine;
                    lines.Add(rest.Substring(0, cut));
                    rest = rest.Substring(cut).TrimStart();
                }
                lines.Add(rest);
            }

            int pages = Math.Max(1, (lines.Count + perPage - 1) / perPage);
            var objects = new System.Collections.Generic.List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            var kids = new StringBuilder();
            for (int p = 0; p < pages; p++) kids.Append(4 + 2 * p).Append(" 0 R ");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int p = 0; p < pages; p++)
            {
                var content = new StringBuilder();
                content.Append("BT /F1 ").Append(Num(FontSize)).Append(" Tf ").Append(Num(Leading)).Append(" TL ")
                       .Append(Num(left)).Append(' ').Append(Num(pageSize.Height - top - FontSize)).Append(" Td\n");
                for (int i = p * perPage; i < Math.Min(lines.Count, (p + 1) * perPage); i++)
                    content.Append('(').Append(Escape(lines[i])).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + Num(pageSize.Width) + " " + Num(pageSize.Height) +
                            "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * p) + " 0 R >>");
                objects.Add("<< /Length " + Latin1.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new int[objects.Count];
            for (int i = 0; i < objects.Count; i++)
            {
                offsets[i] = Latin1.GetByteCount(pdf.ToString());
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = Latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offsets) pdf.Append(o.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Latin1.GetBytes(pdf.ToString());
        }

        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        static string Num(float f) { return f.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture); }

        static string Escape(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '\\' || c == '(' || c == ')') sb.Append('\\').Append(c);
                else if (c < 32) sb.Append(' ');
                else sb.Append(c > 255 ? '?' : c);
            }
            return sb.ToString();
        }
    }
}
