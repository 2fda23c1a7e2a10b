// Stand-in for DevExpress export (not served here): the grid, tree and pivot stand-ins write their
// exports as plain files: CSV text, HTML, or SpreadsheetML XML for the Excel formats (the spreadsheet
// engine is not rebuilt).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace DevExpress.XtraGrid
{
    internal static class GridExport
    {
        public static void WriteCsv(string path, List<string[]> table, string separator)
        {
            var sb = new StringBuilder();
            foreach (var row in table)
                sb.AppendLine(string.Join(separator, row.Select(v => v != null && (v.Contains(separator) || v.Contains("\"") || v.Contains("\n")) ? "\"" + v.Replace("\"", "\"\"") + "\"" : v ?? "")));
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        public static void WriteHtml(string path, List<string[]> table)
        {
            var sb = new StringBuilder("<html><body><table border=\"1\">\n");
            for (int i = 0; i < table.Count; i++)
                sb.Append("<tr>").Append(string.Concat(table[i].Select(v => (i == 0 ? "<th>" : "<td>") + WebUtility.HtmlEncode(v ?? "") + (i == 0 ? "</th>" : "</td>")))).Append("</tr>\n");
            File.WriteAllText(path, sb.Append("</table></body></html>\n").ToString(), Encoding.UTF8);
        }

        /// <summary>An Excel 2003 XML workbook with one sheet; the first row holds the captions.</summary>
        public static void WriteSpreadsheetXml(string path, List<string[]> table, string sheetName)
        {
            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            var sheet = new XElement(ss + "Table", table.Select(r => new XElement(ss + "Row", r.Select(v => new XElement(ss + "Cell", new XElement(ss + "Data", new XAttribute(ss + "Type", "String"), v ?? ""))))));
            var doc = new XDocument(new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""),
                new XElement(ss + "Workbook", new XAttribute(XNamespace.Xmlns + "ss", ss.NamespaceName),
                    new XElement(ss + "Worksheet", new XAttribute(ss + "Name", sheetName.Length > 31 ? sheetName.Substring(0, 31) : sheetName), sheet)));
            doc.Save(path);
        }
    }
}
