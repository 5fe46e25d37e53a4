// Stand-in for Korzh EasyQuery.NET (commercial, not served by any registry), as 013 uses it: a
// query is the chosen result columns, conditions and sort columns over a DbModel; the panels
// change it and it tells its listeners. It can describe its conditions in words and save itself
// as XML.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using Korzh.EasyQuery.Db;

namespace Korzh.EasyQuery
{
    public class ColumnsChangeEventArgs : EventArgs { }
    public class ConditionsChangeEventArgs : EventArgs { }
    public class SortOrderChangedEventArgs : EventArgs { }

    public delegate void ColumnsChangedEventHandler(object sender, ColumnsChangeEventArgs e);
    public delegate void ConditionsChangedEventHandler(object sender, ConditionsChangeEventArgs e);
    public delegate void SortOrderChangedEventHandler(object sender, SortOrderChangedEventArgs e);

    public class QueryTextFormats
    {
        public bool UseHtml { get; set; }
        public bool UseMathSymbolsForOperators { get; set; }
    }

    internal class Operator
    {
        public string ID, Symbol, Words;
        public bool NeedsValue = true;

        public static readonly Operator[] All =
        {
            new Operator { ID = "Equal", Symbol = "=", Words = "is equal to" },
            new Operator { ID = "NotEqual", Symbol = "\u2260", Words = "is not equal to" },
            new Operator { ID = "LessThan", Symbol = "<", Words = "is less than" },
            new Operator { ID = "LessOrEqual", Symbol = "\u2264", Words = "is less than or equal to" },
            new Operator { ID = "GreaterThan", Symbol = ">", Words = "is greater than" },
            new Operator { ID = "GreaterOrEqual", Symbol = "\u2265", Words = "is greater than or equal to" },
            new Operator { ID = "StartsWith", Symbol = "starts with", Words = "starts with" },
            new Operator { ID = "Contains", Symbol = "contains", Words = "contains" },
            new Operator { ID = "IsNull", Symbol = "is empty", Words = "is empty", NeedsValue = false },
            new Operator { ID = "IsNotNull", Symbol = "is not empty", Words = "is not empty", NeedsValue = false },
        };

        public static Operator Find(string id) { return All.FirstOrDefault(o => o.ID == id); }
    }

    internal class Condition
    {
        public EntityAttr Attr;
        public Operator Op = Operator.All[0];
        public string Value = "";

        // A condition whose value is not filled in yet is left out of the query.
        public bool IsComplete { get { return !Op.NeedsValue || !string.IsNullOrEmpty(Value); } }
    }

    internal class SortColumn
    {
        public EntityAttr Attr;
        public bool Descending;
    }
}

namespace Korzh.EasyQuery.Db
{
    public enum FormatType { All, MySql }

    public class SqlFormats
    {
        internal char Quote = '"';
        internal bool BackslashEscapes;

        // Names tables with their database: db.table.
        public bool UseDbName { get; set; }

        // MySql quotes names with backticks and escapes backslashes in strings; All keeps the
        // ANSI double quotes.
        public void SetDefaultFormats(FormatType type)
        {
            Quote = type == FormatType.MySql ? '`' : '"';
            BackslashEscapes = type == FormatType.MySql;
        }
    }

    public class DbQuery
    {
        internal readonly List<EntityAttr> Columns = new List<EntityAttr>();
        internal readonly List<Condition> Conditions = new List<Condition>();
        internal readonly List<SortColumn> SortColumns = new List<SortColumn>();
        readonly SqlFormats _formats = new SqlFormats();

        public DbModel Model { get; set; }

        public SqlFormats Formats { get { return _formats; } }

        public event ColumnsChangedEventHandler ColumnsChanged;
        public event ConditionsChangedEventHandler ConditionsChanged;
        public event SortOrderChangedEventHandler SortOrderChanged;

        internal void OnColumnsChanged() { if (ColumnsChanged != null) ColumnsChanged(this, new ColumnsChangeEventArgs()); }
        internal void OnConditionsChanged() { if (ConditionsChanged != null) ConditionsChanged(this, new ConditionsChangeEventArgs()); }
        internal void OnSortOrderChanged() { if (SortOrderChanged != null) SortOrderChanged(this, new SortOrderChangedEventArgs()); }

        public void Clear()
        {
            Columns.Clear();
            Conditions.Clear();
            SortColumns.Clear();
            OnColumnsChanged();
            OnConditionsChanged();
            OnSortOrderChanged();
        }

        public string GetConditionsText(QueryTextFormats formats)
        {
            var parts = new List<string>();
            foreach (Condition c in Conditions.Where(c => c.IsComplete))
            {
                string text = c.Attr.Caption + " " + (formats.UseMathSymbolsForOperators ? c.Op.Symbol : c.Op.Words) +
                              (c.Op.NeedsValue ? " '" + c.Value + "'" : "");
                parts.Add(formats.UseHtml ? HttpUtility.HtmlEncode(text) : text);
            }
            return string.Join(formats.UseHtml ? "<br />and " : " and ", parts);
        }

        public string SaveToString()
        {
            return new XElement("query",
                new XElement("columns", Columns.Select(a => new XElement("column", new XAttribute("attr", a.ID)))),
                new XElement("conditions", Conditions.Select(c => new XElement("condition",
                    new XAttribute("attr", c.Attr.ID), new XAttribute("operator", c.Op.ID), new XAttribute("value", c.Value)))),
                new XElement("sort", SortColumns.Select(s => new XElement("column",
                    new XAttribute("attr", s.Attr.ID), new XAttribute("direction", s.Descending ? "desc" : "asc"))))).ToString();
        }
    }
}
