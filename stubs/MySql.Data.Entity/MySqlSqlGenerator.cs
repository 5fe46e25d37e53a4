// Stand-in for MySql.Data.Entity (the EF6 provider of Connector/NET, served by no registry):
// turns EF command trees into MySQL/MariaDB SQL. Relational nodes are folded into one SELECT
// while its clauses allow it and nested as derived tables otherwise; each row value is kept as a
// tree of SQL expressions (Val) until it is printed. MariaDB has no APPLY/LATERAL: an APPLY whose
// right side is a plain correlated filter becomes a join, one that yields at most one row
// (First/FirstOrDefault, aggregates) becomes correlated scalar subqueries.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;

namespace MySql.Data.MySqlClient
{
    /// <summary>
    /// Generate sends query trees to Query and insert, update and delete trees to their own
    /// builders. Rel turns each relational node into a Sel, which holds FROM text, WHERE and HAVING
    /// lists, grouping, ordering, LIMIT and OFFSET, and a projected Val. Render prints a Sel as
    /// SQL, and Wrap nests one as a derived table when the next node's clause cannot go into it.
    /// Before translating a predicate, key or projection, each node pushes its variable name onto
    /// _scope and pops it afterwards, so Lookup finds the innermost binding. Once Target has run,
    /// DML statements emit constants as numbered MySqlParameters in Parameters rather than as
    /// literals.
    /// </summary>
    abstract class Val { }

    sealed class Col : Val
    {
        public readonly string Sql, Alias; // Alias: the table alias when this is a plain column
        public Col(string sql, string alias = null) { Sql = sql; Alias = alias; }
    }

    sealed class Rec : Val
    {
        public readonly List<KeyValuePair<string, Val>> M = new List<KeyValuePair<string, Val>>();
        public Val Get(string name) => M.First(m => m.Key == name).Value;
    }

    sealed class Sel
    {
        public string From;
        public bool Joined;
        public HashSet<string> Aliases = new HashSet<string>();
        public List<string> Where = new List<string>(), Having = new List<string>();
        public List<string> GroupBy, OrderBy;
        public bool Grouped, Distinct;
        public string Limit, Offset;
        public Val Proj;
        public Col Marker; // a column that is never NULL in a row of this select
        public bool Simple => !Grouped && !Distinct && Limit == null && Offset == null;
    }

    internal sealed class MySqlSqlGenerator
    {
        readonly List<KeyValuePair<string, Val>> _scope = new List<KeyValuePair<string, Val>>();
        int _aliases;
        bool _dml;
        public readonly List<MySqlParameter> Parameters = new List<MySqlParameter>();

        public static string Quote(string name) => "`" + name.Replace("`", "``") + "`";
        public static string Table(EntitySet es) => es.Table ?? es.Name;

        public string Generate(DbCommandTree tree)
        {
            switch (tree)
            {
                case DbQueryCommandTree q: return Query(q.Query);
                case DbInsertCommandTree i: return Insert(i);
                case DbUpdateCommandTree u: return Update(u);
                case DbDeleteCommandTree d: return Delete(d);
            }
            throw new NotSupportedException("The MySQL provider does not support " + tree.CommandTreeKind + " command trees.");
        }

        // ---------------------------------------------------------------- values and scope

        void Push(string name, Val v) => _scope.Add(new KeyValuePair<string, Val>(name, v));
        void Pop() => _scope.RemoveAt(_scope.Count - 1);
        Val Lookup(string name)
        {
            for (int i = _scope.Count - 1; i >= 0; i--) if (_scope[i].Key == name) return _scope[i].Value;
            throw new InvalidOperationException("Unbound variable " + name);
        }

        static void Leaves(Val v, List<Col> into)
        {
            if (v is Col c) into.Add(c);
            else foreach (var m in ((Rec)v).M) Leaves(m.Value, into);
        }

        static Val Map(Val v, Func<Col, Col> f)
        {
            if (v is Col c) return f(c);
            var r = new Rec();
            foreach (var m in ((Rec)v).M) r.M.Add(new KeyValuePair<string, Val>(m.Key, Map(m.Value, f)));
            return r;
        }

        static void Named(Val v, string name, List<string> into)
        {
            if (v is Col c) into.Add(c.Sql + " AS " + Quote(name));
            else foreach (var m in ((Rec)v).M) Named(m.Value, m.Key, into);
        }

        string NewAlias() => "t" + _aliases++;

        // ---------------------------------------------------------------- statements

        string Query(DbExpression e)
        {
            if (!(e.ResultType.EdmType is CollectionType)) return "SELECT " + Sql(e) + " AS `C1`";
            var s = Rel(e);
            var cols = new List<string>();
            Named(s.Proj, "C1", cols);
            return Render(s, string.Join(", ", cols));
        }

        static string Render(Sel s, string list)
        {
            var sb = new StringBuilder("SELECT ");
            if (s.Distinct) sb.Append("DISTINCT ");
            sb.Append(list);
            if (s.From != null) sb.Append(" FROM ").Append(s.From);
            if (s.Where.Count > 0) sb.Append(" WHERE ").Append(string.Join(" AND ", s.Where));
            if (s.GroupBy != null && s.GroupBy.Count > 0) sb.Append(" GROUP BY ").Append(string.Join(", ", s.GroupBy));
            if (s.Having.Count > 0) sb.Append(" HAVING ").Append(string.Join(" AND ", s.Having));
            if (s.OrderBy != null && s.OrderBy.Count > 0) sb.Append(" ORDER BY ").Append(string.Join(", ", s.OrderBy));
            if (s.Limit != null || s.Offset != null) sb.Append(" LIMIT ").Append(s.Limit ?? "18446744073709551615");
            if (s.Offset != null) sb.Append(" OFFSET ").Append(s.Offset);
            return sb.ToString();
        }

        // Nests a select as a derived table; its value becomes plain columns of it.
        Sel Wrap(Sel s)
        {
            var leaves = new List<Col>();
            Leaves(s.Proj, leaves);
            string alias = NewAlias();
            var cols = new List<string>();
            var map = new Dictionary<string, Col>();
            foreach (var c in leaves)
                if (!map.ContainsKey(c.Sql))
                {
                    string n = "C" + (map.Count + 1);
                    cols.Add(c.Sql + " AS " + Quote(n));
                    map[c.Sql] = new Col(Quote(alias) + "." + Quote(n), alias);
                }
            string marker = s.Distinct || s.Grouped || s.Marker == null ? "1" : s.Marker.Sql;
            if (!map.ContainsKey(marker))
            {
                cols.Add(marker + " AS `M`");
                map[marker] = new Col(Quote(alias) + ".`M`", alias);
            }
            var w = new Sel { From = "(" + Render(s, string.Join(", ", cols)) + ") AS " + Quote(alias), Marker = map[marker] };
            w.Aliases.Add(alias);
            w.Proj = Map(s.Proj, c => map[c.Sql]);
            return w;
        }

        Sel Simple(Sel s) => s.Simple ? s : Wrap(s);

        static string Nest(Sel s) => s.Joined ? "(" + s.From + ")" : s.From;

        // Values of the nullable side of an outer join: expressions that are not its own columns
        // must turn NULL with the row.
        static Val Nullify(Sel s) => Map(s.Proj, c => c.Alias != null && s.Aliases.Contains(c.Alias) ? c
            : new Col("CASE WHEN " + s.Marker.Sql + " IS NULL THEN NULL ELSE " + c.Sql + " END"));

        // ---------------------------------------------------------------- relational nodes

        Sel Rel(DbExpression e)
        {
            switch (e)
            {
                case DbScanExpression scan: return Scan((EntitySet)scan.Target);
                case DbFilterExpression f:
                {
                    var s = Rel(f.Input.Expression);
                    bool having = s.Grouped && !s.Distinct && s.Limit == null && s.Offset == null;
                    if (!having) s = Simple(s);
                    Push(f.Input.VariableName, s.Proj);
                    (having ? s.Having : s.Where).Add(Sql(f.Predicate));
                    Pop();
                    return s;
                }
                case DbProjectExpression p:
                {
                    var s = Rel(p.Input.Expression);
                    if (s.Distinct) s = Wrap(s);
                    Push(p.Input.VariableName, s.Proj);
                    s.Proj = Value(p.Projection);
                    Pop();
                    return s;
                }
                case DbSortExpression so:
                {
                    var s = Rel(so.Input.Expression);
                    if (s.Limit != null || s.Offset != null || s.Distinct) s = Wrap(s);
                    Push(so.Input.VariableName, s.Proj);
                    s.OrderBy = Keys(so.SortOrder);
                    Pop();
                    return s;
                }
                case DbSkipExpression sk:
                {
                    var s = Rel(sk.Input.Expression);
                    if (s.Limit != null || s.Offset != null || s.Distinct) s = Wrap(s);
                    Push(sk.Input.VariableName, s.Proj);
                    s.OrderBy = Keys(sk.SortOrder);
                    Pop();
                    s.Offset = Sql(sk.Count);
                    return s;
                }
                case DbLimitExpression l:
                {
                    var s = Rel(l.Argument);
                    if (s.Limit != null) s = Wrap(s);
                    s.Limit = Sql(l.Limit);
                    return s;
                }
                case DbDistinctExpression d:
                {
                    var s = Rel(d.Argument);
                    if (s.Limit != null || s.Offset != null) s = Wrap(s);
                    s.Distinct = true;
                    s.OrderBy = null;
                    return s;
                }
                case DbGroupByExpression g: return GroupBy(g);
                case DbJoinExpression j: return Join(new[] { j.Left, j.Right }, j.JoinCondition, j.ExpressionKind);
                case DbCrossJoinExpression cj: return Join(cj.Inputs, null, DbExpressionKind.CrossJoin);
                case DbApplyExpression a: return Apply(a);
                case DbUnionAllExpression u: return SetOp(u.Left, u.Right, "UNION ALL");
                case DbIntersectExpression i: return SetOp(i.Left, i.Right, "INTERSECT");
                case DbExceptExpression x: return SetOp(x.Left, x.Right, "EXCEPT");
                case DbNewInstanceExpression n: return Rows(n.Arguments.Select(Value).ToList());
            }
            throw new NotSupportedException("The MySQL provider does not support " + e.ExpressionKind + " here.");
        }

        Sel Scan(EntitySet es)
        {
            string alias = NewAlias();
            var s = new Sel { From = (es.DefiningQuery != null ? "(" + es.DefiningQuery + ")" : Quote(Table(es))) + " AS " + Quote(alias) };
            s.Aliases.Add(alias);
            var r = new Rec();
            foreach (var p in es.ElementType.Properties)
                r.M.Add(new KeyValuePair<string, Val>(p.Name, new Col(Quote(alias) + "." + Quote(p.Name), alias)));
            s.Proj = r;
            s.Marker = (Col)r.Get(es.ElementType.KeyMembers[0].Name);
            return s;
        }

        List<string> Keys(IEnumerable<DbSortClause> keys) => keys.Select(k => Sql(k.Expression) + (k.Ascending ? " ASC" : " DESC"))
            .Where(k => k.Contains("`")).ToList(); // a key without columns is a constant: MySQL would read it as a position

        Sel GroupBy(DbGroupByExpression g)
        {
            var s = Simple(Rel(g.Input.Expression));
            s.OrderBy = null;
            Push(g.Input.VariableName, s.Proj);
            Push(g.Input.GroupVariableName, s.Proj);
            var row = (RowType)((CollectionType)g.ResultType.EdmType).TypeUsage.EdmType;
            var r = new Rec();
            s.GroupBy = new List<string>();
            int i = 0;
            foreach (var k in g.Keys)
            {
                string sql = Sql(k);
                s.GroupBy.Add(sql.Contains("`") ? sql : "COALESCE(" + sql + ")");
                r.M.Add(new KeyValuePair<string, Val>(row.Properties[i++].Name, new Col(sql)));
            }
            foreach (var a in g.Aggregates)
                r.M.Add(new KeyValuePair<string, Val>(row.Properties[i++].Name, new Col(Aggregate(a))));
            Pop();
            Pop();
            s.Grouped = true;
            s.Proj = r;
            s.Marker = null;
            return s;
        }

        string Aggregate(DbAggregate a)
        {
            var fa = a as DbFunctionAggregate;
            if (fa == null) throw new NotSupportedException("The MySQL provider supports function aggregates only.");
            string fn;
            switch (fa.Function.Name)
            {
                case "Count": case "BigCount": fn = "COUNT"; break;
                case "Sum": case "Avg": case "Min": case "Max": fn = fa.Function.Name.ToUpperInvariant(); break;
                case "StDev": fn = "STDDEV_SAMP"; break;
                case "StDevP": fn = "STDDEV_POP"; break;
                case "Var": fn = "VAR_SAMP"; break;
                case "VarP": fn = "VAR_POP"; break;
                default: throw new NotSupportedException("Aggregate " + fa.Function.Name);
            }
            return fn + "(" + (fa.Distinct ? "DISTINCT " : "") + string.Join(", ", fa.Arguments.Select(Sql)) + ")";
        }

        Sel Join(IList<DbExpressionBinding> inputs, DbExpression condition, DbExpressionKind kind)
        {
            if (kind == DbExpressionKind.FullOuterJoin) throw new NotSupportedException("MySQL has no FULL OUTER JOIN.");
            var sels = inputs.Select(b => { var x = Simple(Rel(b.Expression)); x.OrderBy = null; return x; }).ToList();
            var s = sels[0];
            var r = new Rec();
            r.M.Add(new KeyValuePair<string, Val>(inputs[0].VariableName, s.Proj));
            for (int i = 1; i < sels.Count; i++)
            {
                var right = sels[i];
                if (kind == DbExpressionKind.CrossJoin)
                {
                    s.From += " CROSS JOIN " + Nest(right);
                    s.Where.AddRange(right.Where);
                    r.M.Add(new KeyValuePair<string, Val>(inputs[i].VariableName, right.Proj));
                }
                else
                {
                    Push(inputs[0].VariableName, s.Proj);
                    Push(inputs[1].VariableName, right.Proj);
                    var on = new List<string> { Sql(condition) };
                    Pop();
                    Pop();
                    if (kind == DbExpressionKind.LeftOuterJoin)
                    {
                        on.AddRange(right.Where);
                        s.From += " LEFT OUTER JOIN " + Nest(right) + " ON " + string.Join(" AND ", on);
                        r.M.Add(new KeyValuePair<string, Val>(inputs[1].VariableName, Nullify(right)));
                    }
                    else
                    {
                        s.From += " INNER JOIN " + Nest(right) + " ON " + string.Join(" AND ", on);
                        s.Where.AddRange(right.Where);
                        r.M.Add(new KeyValuePair<string, Val>(inputs[1].VariableName, right.Proj));
                    }
                }
                s.Aliases.UnionWith(right.Aliases);
            }
            s.Joined = true;
            s.Proj = r;
            return s;
        }

        Sel Apply(DbApplyExpression a)
        {
            bool outer = a.ExpressionKind == DbExpressionKind.OuterApply;
            var s = Simple(Rel(a.Input.Expression));
            s.OrderBy = null;
            Push(a.Input.VariableName, s.Proj);
            var right = Rel(a.Apply.Expression);
            Pop();
            Val rv;
            if (right.Simple)
            {
                // a correlated filter: the correlation goes into the join condition
                string on = right.Where.Count == 0 ? "1 = 1" : string.Join(" AND ", right.Where);
                s.From += (outer ? " LEFT OUTER JOIN " : " INNER JOIN ") + Nest(right) + " ON " + on;
                s.Aliases.UnionWith(right.Aliases);
                s.Joined = true;
                rv = outer ? Nullify(right) : right.Proj;
            }
            else if (right.Offset == null && (right.Limit == "1" || right.Grouped && right.GroupBy.Count == 0 && right.Limit == null))
            {
                // at most one row: each value is a correlated scalar subquery
                bool alwaysOne = right.Grouped && right.Having.Count == 0;
                if (!outer && !alwaysOne) s.Where.Add("EXISTS (" + Render(right, "1") + ")");
                if (!right.Grouped && !right.Distinct && right.Marker != null)
                    right.OrderBy = (right.OrderBy ?? new List<string>()).Concat(new[] { right.Marker.Sql }).ToList();
                rv = Map(right.Proj, c => new Col("(" + Render(right, c.Sql) + ")"));
            }
            else throw new NotSupportedException("MariaDB has no LATERAL join: this APPLY (a correlated Skip/Take of more than one row or a grouping) cannot be translated.");
            var r = new Rec();
            r.M.Add(new KeyValuePair<string, Val>(a.Input.VariableName, s.Proj));
            r.M.Add(new KeyValuePair<string, Val>(a.Apply.VariableName, rv));
            s.Proj = r;
            return s;
        }

        Sel SetOp(DbExpression left, DbExpression right, string op)
        {
            var l = Rel(left);
            var rr = Rel(right);
            string alias = NewAlias();
            var ll = new List<Col>();
            var rl = new List<Col>();
            Leaves(l.Proj, ll);
            Leaves(rr.Proj, rl);
            Func<List<Col>, string> list = cs => string.Join(", ", cs.Select((c, i) => c.Sql + " AS `C" + (i + 1) + "`")) + (cs.Count > 0 ? ", " : "") + "1 AS `M`";
            var s = new Sel { From = "((" + Render(l, list(ll)) + ") " + op + " (" + Render(rr, list(rl)) + ")) AS " + Quote(alias) };
            s.Aliases.Add(alias);
            int n = 0;
            s.Proj = Map(l.Proj, c => new Col(Quote(alias) + ".`C" + (++n) + "`", alias));
            s.Marker = new Col(Quote(alias) + ".`M`", alias);
            return s;
        }

        // A collection constructor ({1} is EF's single-row table).
        Sel Rows(List<Val> rows)
        {
            string alias = NewAlias();
            var parts = rows.Select(v =>
            {
                var cs = new List<Col>();
                Leaves(v, cs);
                return "SELECT " + string.Concat(cs.Select((c, i) => c.Sql + " AS `C" + (i + 1) + "`, ")) + "1 AS `M`";
            }).ToList();
            if (parts.Count == 0) parts.Add("SELECT 1 AS `M` FROM DUAL WHERE 1 = 0");
            var s = new Sel { From = "(" + string.Join(" UNION ALL ", parts) + ") AS " + Quote(alias) };
            s.Aliases.Add(alias);
            int n = 0;
            s.Proj = rows.Count == 0 ? new Rec() : Map(rows[0], c => new Col(Quote(alias) + ".`C" + (++n) + "`", alias));
            s.Marker = new Col(Quote(alias) + ".`M`", alias);
            return s;
        }

        // ---------------------------------------------------------------- scalar expressions

        Val Value(DbExpression e)
        {
            switch (e)
            {
                case DbVariableReferenceExpression v: return Lookup(v.VariableName);
                case DbPropertyExpression p:
                {
                    var inst = Value(p.Instance);
                    if (inst is Rec r) return r.Get(p.Property.Name);
                    throw new NotSupportedException("Property " + p.Property.Name + " of a scalar.");
                }
                case DbNewInstanceExpression n when n.ResultType.EdmType is StructuralType st:
                {
                    var r = new Rec();
                    var props = st.Members.OfType<EdmProperty>().ToList();
                    for (int i = 0; i < n.Arguments.Count; i++) r.M.Add(new KeyValuePair<string, Val>(props[i].Name, Value(n.Arguments[i])));
                    return r;
                }
                case DbElementExpression el:
                {
                    var s = Rel(el.Argument);
                    var v = Map(s.Proj, c => new Col("(" + Render(s, c.Sql) + ")"));
                    if (v is Rec r1 && r1.M.Count == 1 && el.ResultType.EdmType is PrimitiveType) return r1.M[0].Value;
                    return v;
                }
            }
            return new Col(Sql(e));
        }

        string Sql(DbExpression e)
        {
            switch (e)
            {
                case DbConstantExpression c: return Constant(c);
                case DbNullExpression _: return "NULL";
                case DbParameterReferenceExpression p: return "@" + p.ParameterName;
                case DbVariableReferenceExpression _:
                case DbPropertyExpression _:
                case DbElementExpression _:
                {
                    var v = Value(e);
                    if (v is Col c) return c.Sql;
                    throw new NotSupportedException("A row value used as a scalar.");
                }
                case DbComparisonExpression cmp:
                {
                    string op;
                    switch (cmp.ExpressionKind)
                    {
                        case DbExpressionKind.Equals: op = "="; break;
                        case DbExpressionKind.NotEquals: op = "<>"; break;
                        case DbExpressionKind.LessThan: op = "<"; break;
                        case DbExpressionKind.LessThanOrEquals: op = "<="; break;
                        case DbExpressionKind.GreaterThan: op = ">"; break;
                        default: op = ">="; break;
                    }
                    return "(" + Sql(cmp.Left) + " " + op + " " + Sql(cmp.Right) + ")";
                }
                case DbAndExpression and: return "(" + Sql(and.Left) + " AND " + Sql(and.Right) + ")";
                case DbOrExpression or: return "(" + Sql(or.Left) + " OR " + Sql(or.Right) + ")";
                case DbNotExpression not when not.Argument is DbIsEmptyExpression ie: return "EXISTS (" + Render(Rel(ie.Argument), "1") + ")";
                case DbNotExpression not: return "(NOT " + Sql(not.Argument) + ")";
                case DbIsNullExpression isNull:
                {
                    var cs = new List<Col>();
                    Leaves(Value(isNull.Argument), cs);
                    return "(" + string.Join(" AND ", cs.Select(c => c.Sql + " IS NULL")) + ")";
                }
                case DbLikeExpression like:
                    return "(" + Sql(like.Argument) + " LIKE " + Sql(like.Pattern) + (like.Escape is DbNullExpression ? "" : " ESCAPE " + Sql(like.Escape)) + ")";
                case DbArithmeticExpression ar:
                {
                    if (ar.ExpressionKind == DbExpressionKind.UnaryMinus) return "(- " + Sql(ar.Arguments[0]) + ")";
                    string op;
                    switch (ar.ExpressionKind)
                    {
                        case DbExpressionKind.Plus: op = "+"; break;
                        case DbExpressionKind.Minus: op = "-"; break;
                        case DbExpressionKind.Multiply: op = "*"; break;
                        case DbExpressionKind.Modulo: op = "%"; break;
                        default: op = IsInteger(ar.ResultType) ? "DIV" : "/"; break;
                    }
                    return "(" + Sql(ar.Arguments[0]) + " " + op + " " + Sql(ar.Arguments[1]) + ")";
                }
                case DbCastExpression cast: return Cast(Sql(cast.Argument), cast.ResultType);
                case DbCaseExpression cs2:
                {
                    var sb = new StringBuilder("CASE");
                    for (int i = 0; i < cs2.When.Count; i++) sb.Append(" WHEN ").Append(Sql(cs2.When[i])).Append(" THEN ").Append(Sql(cs2.Then[i]));
                    return sb.Append(" ELSE ").Append(Sql(cs2.Else)).Append(" END").ToString();
                }
                case DbIsEmptyExpression empty: return "(NOT EXISTS (" + Render(Rel(empty.Argument), "1") + "))";
                case DbInExpression inx: return "(" + Sql(inx.Item) + " IN (" + string.Join(", ", inx.List.Select(Sql)) + "))";
                case DbFunctionExpression f: return Function(f);
            }
            throw new NotSupportedException("The MySQL provider does not support " + e.ExpressionKind + " expressions.");
        }

        static PrimitiveTypeKind Kind(TypeUsage t) => ((PrimitiveType)t.EdmType).PrimitiveTypeKind;

        static bool IsInteger(TypeUsage t)
        {
            var k = Kind(t);
            return k == PrimitiveTypeKind.Byte || k == PrimitiveTypeKind.SByte || k == PrimitiveTypeKind.Int16 || k == PrimitiveTypeKind.Int32 || k == PrimitiveTypeKind.Int64;
        }

        static string Cast(string x, TypeUsage to)
        {
            switch (Kind(to))
            {
                case PrimitiveTypeKind.Boolean: return x;
                case PrimitiveTypeKind.Byte: case PrimitiveTypeKind.SByte: case PrimitiveTypeKind.Int16:
                case PrimitiveTypeKind.Int32: case PrimitiveTypeKind.Int64: return "CAST(" + x + " AS SIGNED)";
                case PrimitiveTypeKind.Decimal:
                {
                    Facet p, s;
                    bool hasP = to.Facets.TryGetValue("Precision", false, out p) && p.Value != null;
                    bool hasS = to.Facets.TryGetValue("Scale", false, out s) && s.Value != null;
                    return "CAST(" + x + " AS DECIMAL(" + (hasP ? p.Value : 65) + ", " + (hasS ? s.Value : 30) + "))";
                }
                case PrimitiveTypeKind.Double: case PrimitiveTypeKind.Single: return "CAST(" + x + " AS DOUBLE)";
                case PrimitiveTypeKind.String: return "CAST(" + x + " AS CHAR)";
                case PrimitiveTypeKind.DateTime: return "CAST(" + x + " AS DATETIME(6))";
                case PrimitiveTypeKind.Time: return "CAST(" + x + " AS TIME(6))";
                case PrimitiveTypeKind.Guid: return "CAST(" + x + " AS CHAR(36))";
                case PrimitiveTypeKind.Binary: return "CAST(" + x + " AS BINARY)";
            }
            throw new NotSupportedException("Cast to " + to.EdmType.Name);
        }

        string Constant(DbConstantExpression c)
        {
            if (!_dml) return Literal(c.Value);
            string name = "@p" + Parameters.Count;
            Parameters.Add(MySqlProviderServices.CreateParameter(name, c.ResultType, c.Value));
            return name;
        }

        static string Literal(object v)
        {
            var inv = CultureInfo.InvariantCulture;
            switch (v)
            {
                case null: return "NULL";
                case bool b: return b ? "1" : "0";
                case string s: return "'" + s.Replace("\\", "\\\\").Replace("'", "''") + "'";
                case DateTime d: return "TIMESTAMP'" + d.ToString("yyyy-MM-dd HH:mm:ss.ffffff", inv) + "'";
                case TimeSpan t:
                    return "TIME'" + (t < TimeSpan.Zero ? "-" : "") + ((long)Math.Abs(t.TotalHours)).ToString(inv) + t.Duration().ToString(@"\:mm\:ss\.ffffff", inv) + "'";
                case Guid g: return "'" + g.ToString("D") + "'";
                case byte[] bytes: return bytes.Length == 0 ? "X''" : "0x" + BitConverter.ToString(bytes).Replace("-", "");
                case double d: { string r = d.ToString("R", inv); return r.Contains("E") ? r : r + "E0"; }
                case float f: { string r = ((double)f).ToString("R", inv); return r.Contains("E") ? r : r + "E0"; }
                case IFormattable i: return i.ToString(null, inv);
            }
            throw new NotSupportedException("Constant of type " + v.GetType());
        }

        string Function(DbFunctionExpression f)
        {
            var a = f.Arguments;
            Func<int, string> A = i => Sql(a[i]);
            Func<string, string> Call = n => n + "(" + string.Join(", ", a.Select(Sql)) + ")";
            if (f.Function.NamespaceName != "Edm") return Call(f.Function.Name);
            switch (f.Function.Name)
            {
                case "Concat": return "CONCAT(" + A(0) + ", " + A(1) + ")";
                case "Contains": return Like(a[0], a[1], true, true);
                case "StartsWith": return Like(a[0], a[1], false, true);
                case "EndsWith": return Like(a[0], a[1], true, false);
                case "IndexOf": return "LOCATE(" + A(0) + ", " + A(1) + ")";
                case "Length": return Call("CHAR_LENGTH");
                case "ToLower": return Call("LOWER");
                case "ToUpper": return Call("UPPER");
                case "Left": case "Right": case "LTrim": case "RTrim": case "Trim": case "Replace": case "Reverse": case "Substring":
                case "Year": case "Month": case "Day": case "Hour": case "Minute": case "Second": case "DayOfYear":
                case "Abs": case "Floor": case "Ceiling": case "Round": case "Truncate": case "Power":
                    return Call(f.Function.Name.ToUpperInvariant());
                case "Millisecond": return "(MICROSECOND(" + A(0) + ") DIV 1000)";
                case "CurrentDateTime": return "NOW(6)";
                case "CurrentUtcDateTime": return "UTC_TIMESTAMP(6)";
                case "TruncateTime": return "CAST(DATE(" + A(0) + ") AS DATETIME(6))";
                case "CreateDateTime":
                    return "TIMESTAMP(MAKEDATE(" + A(0) + ", 1) + INTERVAL (" + A(1) + " - 1) MONTH + INTERVAL (" + A(2) + " - 1) DAY, MAKETIME(" + A(3) + ", " + A(4) + ", " + A(5) + "))";
                case "AddYears": return Add(A(0), A(1), "YEAR");
                case "AddMonths": return Add(A(0), A(1), "MONTH");
                case "AddDays": return Add(A(0), A(1), "DAY");
                case "AddHours": return Add(A(0), A(1), "HOUR");
                case "AddMinutes": return Add(A(0), A(1), "MINUTE");
                case "AddSeconds": return Add(A(0), A(1), "SECOND");
                case "AddMilliseconds": return Add(A(0), "(" + A(1) + " * 1000)", "MICROSECOND");
                case "AddMicroseconds": return Add(A(0), A(1), "MICROSECOND");
                case "AddNanoseconds": return Add(A(0), "(" + A(1) + " DIV 1000)", "MICROSECOND");
                case "DiffYears": return "(YEAR(" + A(1) + ") - YEAR(" + A(0) + "))";
                case "DiffMonths": return "((YEAR(" + A(1) + ") - YEAR(" + A(0) + ")) * 12 + MONTH(" + A(1) + ") - MONTH(" + A(0) + "))";
                case "DiffDays": return "DATEDIFF(" + A(1) + ", " + A(0) + ")";
                case "DiffHours": return "TIMESTAMPDIFF(HOUR, " + A(0) + ", " + A(1) + ")";
                case "DiffMinutes": return "TIMESTAMPDIFF(MINUTE, " + A(0) + ", " + A(1) + ")";
                case "DiffSeconds": return "TIMESTAMPDIFF(SECOND, " + A(0) + ", " + A(1) + ")";
                case "DiffMilliseconds": return "(TIMESTAMPDIFF(MICROSECOND, " + A(0) + ", " + A(1) + ") DIV 1000)";
                case "DiffMicroseconds": return "TIMESTAMPDIFF(MICROSECOND, " + A(0) + ", " + A(1) + ")";
                case "BitwiseAnd": return "(" + A(0) + " & " + A(1) + ")";
                case "BitwiseOr": return "(" + A(0) + " | " + A(1) + ")";
                case "BitwiseXor": return "(" + A(0) + " ^ " + A(1) + ")";
                case "BitwiseNot": return "(~ " + A(0) + ")";
                case "NewGuid": return "UUID()";
            }
            throw new NotSupportedException("The MySQL provider does not support the function Edm." + f.Function.Name + ".");
        }

        static string Add(string x, string n, string unit) => "DATE_ADD(" + x + ", INTERVAL " + n + " " + unit + ")";

        // Contains/StartsWith/EndsWith as LIKE with '~' escaping of the searched text.
        string Like(DbExpression target, DbExpression search, bool anyBefore, bool anyAfter)
        {
            string pattern;
            if (search is DbConstantExpression c && c.Value is string s)
            {
                var esc = new StringBuilder();
                foreach (char ch in s) { if (ch == '~' || ch == '%' || ch == '_') esc.Append('~'); esc.Append(ch); }
                pattern = Literal((anyBefore ? "%" : "") + esc + (anyAfter ? "%" : ""));
            }
            else
                pattern = "CONCAT(" + (anyBefore ? "'%', " : "") + "REPLACE(REPLACE(REPLACE(" + Sql(search) + ", '~', '~~'), '%', '~%'), '_', '~_')" + (anyAfter ? ", '%'" : "") + ")";
            return "(" + Sql(target) + " LIKE " + pattern + " ESCAPE '~')";
        }

        // ---------------------------------------------------------------- DML

        Rec Target(DbExpressionBinding target, out EntitySet es, out string table)
        {
            _dml = true;
            es = (EntitySet)((DbScanExpression)target.Expression).Target;
            table = Quote(Table(es));
            var r = new Rec();
            foreach (var p in es.ElementType.Properties) r.M.Add(new KeyValuePair<string, Val>(p.Name, new Col(Quote(p.Name))));
            Push(target.VariableName, r);
            return r;
        }

        List<KeyValuePair<string, string>> Sets(IEnumerable<DbModificationClause> clauses) =>
            clauses.Cast<DbSetClause>().Select(sc => new KeyValuePair<string, string>(((DbPropertyExpression)sc.Property).Property.Name, Sql(sc.Value))).ToList();

        string Returning(DbExpression returning, string table, IEnumerable<string> keyWhere)
        {
            var cols = new List<string>();
            Named(Value(returning), "C1", cols);
            return ";\nSELECT " + string.Join(", ", cols) + " FROM " + table + " WHERE ROW_COUNT() > 0 AND " + string.Join(" AND ", keyWhere);
        }

        string Insert(DbInsertCommandTree t)
        {
            EntitySet es;
            string table;
            Target(t.Target, out es, out table);
            var sets = Sets(t.SetClauses);
            string sql = "INSERT INTO " + table + " (" + string.Join(", ", sets.Select(s => Quote(s.Key))) + ") VALUES (" + string.Join(", ", sets.Select(s => s.Value)) + ")";
            if (t.Returning != null)
                sql += Returning(t.Returning, table, es.ElementType.KeyMembers.Select(k =>
                    Quote(k.Name) + " = " + (sets.Any(s => s.Key == k.Name) ? sets.First(s => s.Key == k.Name).Value : "LAST_INSERT_ID()")));
            return sql;
        }

        string Update(DbUpdateCommandTree t)
        {
            EntitySet es;
            string table;
            Target(t.Target, out es, out table);
            var sets = Sets(t.SetClauses);
            string key0 = Quote(es.ElementType.KeyMembers[0].Name);
            string sql = "UPDATE " + table + " SET " + (sets.Count == 0 ? key0 + " = " + key0 : string.Join(", ", sets.Select(s => Quote(s.Key) + " = " + s.Value)))
                + " WHERE " + Sql(t.Predicate);
            if (t.Returning != null)
            {
                var keyNames = new HashSet<string>(es.ElementType.KeyMembers.Select(k => k.Name));
                var keyWhere = Conjuncts(t.Predicate).OfType<DbComparisonExpression>()
                    .Where(c => c.ExpressionKind == DbExpressionKind.Equals && c.Left is DbPropertyExpression p && keyNames.Contains(p.Property.Name))
                    .Select(c => Sql(c)).ToList();
                sql += Returning(t.Returning, table, keyWhere.Count > 0 ? keyWhere : new List<string> { Sql(t.Predicate) });
            }
            return sql;
        }

        static IEnumerable<DbExpression> Conjuncts(DbExpression e) =>
            e is DbAndExpression a ? Conjuncts(a.Left).Concat(Conjuncts(a.Right)) : new[] { e };

        string Delete(DbDeleteCommandTree t)
        {
            EntitySet es;
            string table;
            Target(t.Target, out es, out table);
            return "DELETE FROM " + table + " WHERE " + Sql(t.Predicate);
        }
    }
}
