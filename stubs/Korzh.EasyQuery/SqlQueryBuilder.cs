// Stand-in for Korzh EasyQuery.NET's SQL builder (commercial, not served by any registry), as
// 013 calls it: SELECT of the query's columns FROM the first table used, INNER JOINs along the
// model's links to every other table used (through tables between them where needed), WHERE
// all complete conditions hold, ORDER BY the sort columns. Values become SQL literals of the
// column's kind; a value that does not fit its column's kind throws FormatException.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Korzh.EasyQuery.Db
{
    public class SqlQueryBuilder
    {
        readonly DbQuery _query;

        public SqlQueryBuilder(DbQuery query)
        {
            _query = query;
            Result = new SqlQueryResult();
        }

        public SqlQueryResult Result { get; private set; }

        public void BuildSQL()
        {
            var conditions = _query.Conditions.Where(c => c.IsComplete).ToList();
            if (_query.Columns.Count == 0)
            {
                Result.SQL = "";
                return;
            }
            var used = _query.Columns.Concat(conditions.Select(c => c.Attr)).Concat(_query.SortColumns.Select(s => s.Attr))
                                     .Select(a => a.Table).Distinct().ToList();
            foreach (Table t in used)
                if (!_query.Model.Tables.Contains(t)) throw new InvalidOperationException("Table " + t.Alias + " is not in the model.");

            var sql = new StringBuilder("SELECT ");
            sql.Append(string.Join(", ", _query.Columns.Select(a => Name(a) + " AS " + Quote(a.Caption))));
            sql.Append("\r\nFROM ").Append(TableRef(used[0]));
            foreach (var join in Joins(used))
            {
                Table a = join.Item2.Table1, b = join.Item2.Table2;
                sql.Append("\r\nINNER JOIN ").Append(TableRef(join.Item1)).Append(" ON (")
                   .Append(string.Join(" AND ", join.Item2.Conditions.Select(c =>
                        Quote(a.Alias) + "." + Quote(c.Item1) + " " + c.Item2 + " " + Quote(b.Alias) + "." + Quote(c.Item3))))
                   .Append(")");
            }
            if (conditions.Count > 0)
                sql.Append("\r\nWHERE (").Append(string.Join(" AND ", conditions.Select(Predicate))).Append(")");
            if (_query.SortColumns.Count > 0)
                sql.Append("\r\nORDER BY ").Append(string.Join(", ", _query.SortColumns.Select(s => Name(s.Attr) + (s.Descending ? " DESC" : " ASC"))));
            Result.SQL = sql.ToString();
        }

        // The tables to join after the first, each with the link that joins it to one before it.
        List<Tuple<Table, TableLink>> Joins(List<Table> used)
        {
            var joined = new List<Table> { used[0] };
            var joins = new List<Tuple<Table, TableLink>>();
            foreach (Table target in used.Skip(1))
            {
                if (joined.Contains(target)) continue;
                // Breadth-first from the target until a joined table is reached.
                var from = new Dictionary<Table, Tuple<Table, TableLink>> { { target, null } };
                var queue = new Queue<Table>(new[] { target });
                Table hit = null;
                while (queue.Count > 0 && hit == null)
                {
                    Table current = queue.Dequeue();
                    foreach (TableLink link in _query.Model.Links)
                    {
                        Table other = link.Table1 == current ? link.Table2 : link.Table2 == current ? link.Table1 : null;
                        if (other == null || from.ContainsKey(other) || !_query.Model.Tables.Contains(other)) continue;
                        from[other] = Tuple.Create(current, link);
                        if (joined.Contains(other)) { hit = other; break; }
                        queue.Enqueue(other);
                    }
                }
                if (hit == null) throw new InvalidOperationException("No link joins " + target.Alias + " to " + used[0].Alias + ".");
                for (Table t = hit; t != target; t = from[t].Item1)
                {
                    joins.Add(from[t]);
                    joined.Add(from[t].Item1);
                }
            }
            return joins;
        }

        string Predicate(Condition c)
        {
            string name = Name(c.Attr);
            switch (c.Op.ID)
            {
                case "IsNull": return name + " IS NULL";
                case "IsNotNull": return name + " IS NOT NULL";
                case "StartsWith": return name + " LIKE " + Text(LikeEscape(c.Value) + "%");
                case "Contains": return name + " LIKE " + Text("%" + LikeEscape(c.Value) + "%");
            }
            string op = c.Op.ID == "Equal" ? "=" : c.Op.ID == "NotEqual" ? "<>" : c.Op.ID == "LessThan" ? "<"
                      : c.Op.ID == "LessOrEqual" ? "<=" : c.Op.ID == "GreaterThan" ? ">" : ">=";
            return name + " " + op + " " + Literal(c.Attr.Kind, c.Value);
        }

        string Literal(AttrKind kind, string value)
        {
            switch (kind)
            {
                case AttrKind.Number:
                    return decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                case AttrKind.Bool:
                    string v = value.Trim().ToLowerInvariant();
                    if (v == "true" || v == "1") return "1";
                    if (v == "false" || v == "0") return "0";
                    throw new FormatException("'" + value + "' is not true or false.");
                case AttrKind.Date:
                    return "'" + DateTime.Parse(value, CultureInfo.CurrentCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                default:
                    return Text(value);
            }
        }

        string Text(string value)
        {
            if (_query.Formats.BackslashEscapes) value = value.Replace("\\", "\\\\");
            return "'" + value.Replace("'", "''") + "'";
        }

        string LikeEscape(string value)
        {
            return value.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
        }

        string Name(EntityAttr a) { return Quote(a.Table.Alias) + "." + Quote(a.Column); }

        string TableRef(Table t)
        {
            string name = _query.Formats.UseDbName && !string.IsNullOrEmpty(t.DBName) ? Quote(t.DBName) + "." + Quote(t.Name) : Quote(t.Name);
            return name + " " + Quote(t.Alias);
        }

        string Quote(string name)
        {
            char q = _query.Formats.Quote;
            return q + name.Replace(q.ToString(), new string(q, 2)) + q;
        }
    }

    public class SqlQueryResult
    {
        public string SQL { get; internal set; }
    }
}
