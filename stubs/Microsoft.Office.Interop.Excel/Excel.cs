// Stand-in for the Excel COM interop assembly (Windows and Excel only, not served by any
// registry), as 012's LogInsightFormatter calls it: a new Application, Workbooks.Add,
// Sheets.Add, Cells[row, col] = value, ActiveWorkbook.SaveAs, Close, Quit. Cells are kept in
// memory and SaveAs writes the workbook as an XML Spreadsheet 2003 file, which Excel and
// LibreOffice open. Formats, formulas and the other SaveAs options are not handled.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal = -4143 }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        public Workbook ActiveWorkbook { get; internal set; }

        public Workbooks Workbooks { get; }

        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        /// <summary>
        /// Quit here only forgets the active workbook and never closes or saves anything, unlike
        /// Excel, where it ends the Excel application.
        /// </summary>
        public void Quit()
        {
            ActiveWorkbook = null;
        }
    }

    public class Workbooks
    {
        readonly Application app;

        internal Workbooks(Application app)
        {
            this.app = app;
        }

        public Workbook Add()
        {
            var book = new Workbook();
            app.ActiveWorkbook = book;
            return book;
        }
    }

    public class Workbook
    {
        public Sheets Sheets { get; } = new Sheets();

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            using (var w = XmlWriter.Create((string)Filename, new XmlWriterSettings { Indent = true }))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ss);
                w.WriteAttributeString("xmlns", "ss", null, ss);
                foreach (var sheet in Sheets.List)
                {
                    w.WriteStartElement("Worksheet", ss);
                    w.WriteAttributeString("Name", ss, sheet.Name);
                    w.WriteStartElement("Table", ss);
                    foreach (var row in sheet.Cells.Values.GroupBy(c => c.Key.Item1).OrderBy(g => g.Key))
                    {
                        w.WriteStartElement("Row", ss);
                        w.WriteAttributeString("Index", ss, row.Key.ToString(CultureInfo.InvariantCulture));
                        foreach (var cell in row.OrderBy(c => c.Key.Item2))
                        {
                            w.WriteStartElement("Cell", ss);
                            w.WriteAttributeString("Index", ss, cell.Key.Item2.ToString(CultureInfo.InvariantCulture));
                            w.WriteStartElement("Data", ss);
                            bool number = cell.Value is int || cell.Value is long || cell.Value is double || cell.Value is decimal || cell.Value is float;
                            w.WriteAttributeString("Type", ss, number ? "Number" : "String");
                            w.WriteString(Convert.ToString(cell.Value, CultureInfo.InvariantCulture));
                            w.WriteEndElement();
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        /// <summary>
        /// Close does nothing in this stub and ignores all three arguments, unlike Excel, which
        /// closes the workbook and saves it first when SaveChanges is true.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }

    public class Sheets
    {
        internal readonly List<Worksheet> List = new List<Worksheet> { new Worksheet("Sheet1") };

        /// <summary>A new sheet goes before the others, as Excel puts it before the active one.</summary>
        public object Add()
        {
            var sheet = new Worksheet("Sheet" + (List.Count + 1));
            List.Insert(0, sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        /// <summary>
        /// Any name is taken here and written by SaveAs as it stands, unlike Excel, which rejects a
        /// sheet name longer than 31 characters, one already used by another sheet or one holding
        /// characters such as a slash or colon.
        /// </summary>
        public string Name { get; set; }

        public Range Cells { get; } = new Range();

        internal Worksheet(string name)
        {
            Name = name;
        }
    }

    public class Range
    {
        internal readonly Dictionary<Tuple<int, int>, object> Values = new Dictionary<Tuple<int, int>, object>();

        /// <summary>
        /// Reading a cell gives the stored value itself, or null for an empty cell, unlike Excel,
        /// where Cells[row, col] gives a Range object.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                object v;
                Values.TryGetValue(Tuple.Create(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex)), out v);
                return v;
            }
            set
            {
                var key = Tuple.Create(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex));
                if (value == null) Values.Remove(key); else Values[key] = value;
            }
        }
    }
}
