// Stand-in for Korzh.Utils' CSV export (commercial EasyQuery.NET, not served by any registry),
// as 013 ReportDesigner and reportviewer call it: a DataTable as CSV with a header line.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Korzh.Utils.Db
{
    public class CsvFormats
    {
        internal char Separator = ',';
        internal bool IncludeHeader = true;

        public static CsvFormats Default { get { return new CsvFormats(); } }
    }

    public static class DbExport
    {
        public static void ExportToCsv(DataTable table, TextWriter writer, CsvFormats formats)
        {
            if (formats.IncludeHeader)
                WriteLine(writer, formats, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            foreach (DataRow row in table.Rows)
                WriteLine(writer, formats, row.ItemArray.Select(v =>
                    v == null || v is DBNull ? "" :
                    v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) :
                    Convert.ToString(v, CultureInfo.InvariantCulture)));
        }

        static void WriteLine(TextWriter writer, CsvFormats formats, System.Collections.Generic.IEnumerable<string> values)
        {
            writer.Write(string.Join(formats.Separator.ToString(), values.Select(v =>
                v.IndexOfAny(new[] { formats.Separator, '"', '\r', '\n' }) >= 0 ? "\"" + v.Replace("\"", "\"\"") + "\"" : v)));
            writer.Write("\r\n");
        }
    }
}
