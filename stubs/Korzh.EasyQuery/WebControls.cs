// Stand-in for Korzh EasyQuery.NET's WebForms panels (commercial, not served by any registry),
// as 013 ReportDesigner declares them. Plain HTML forms that post back to change the query:
// EntitiesPanel picks attributes as result columns or conditions, QueryColumnsPanel removes
// columns, QueryPanel sets each condition's operator and value, SortColumnsPanel orders by
// result columns. Each change raises the query's matching event.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Korzh.EasyQuery.Db;

namespace Korzh.EasyQuery.WebControls
{
    public abstract class QueryPanelBase : WebControl, IPostBackEventHandler
    {
        protected QueryPanelBase() : base(HtmlTextWriterTag.Div) { }

        public DbQuery Query { get; set; }

        internal string Field(string name) { return UniqueID + "$" + name; }

        internal string Posted(string name) { return Page.Request.Form[Field(name)]; }

        internal void Link(HtmlTextWriter w, string text, string argument)
        {
            w.AddAttribute(HtmlTextWriterAttribute.Href, "#");
            w.AddAttribute(HtmlTextWriterAttribute.Onclick, Page.ClientScript.GetPostBackEventReference(this, argument) + ";return false;");
            w.RenderBeginTag(HtmlTextWriterTag.A);
            w.WriteEncodedText(text);
            w.RenderEndTag();
            w.Write(" ");
        }

        internal void Select(HtmlTextWriter w, string name, IEnumerable<KeyValuePair<string, string>> options, string selected)
        {
            w.AddAttribute(HtmlTextWriterAttribute.Name, Field(name));
            w.RenderBeginTag(HtmlTextWriterTag.Select);
            foreach (var o in options)
            {
                w.AddAttribute(HtmlTextWriterAttribute.Value, o.Key);
                if (o.Key == selected) w.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                w.RenderBeginTag(HtmlTextWriterTag.Option);
                w.WriteEncodedText(o.Value);
                w.RenderEndTag();
            }
            w.RenderEndTag();
            w.Write(" ");
        }

        internal static int Index(string argument, string verb)
        {
            int i;
            return argument.StartsWith(verb + ":") && int.TryParse(argument.Substring(verb.Length + 1), out i) ? i : -1;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (Query != null && Query.Model != null) RenderPanel(writer);
        }

        internal abstract void RenderPanel(HtmlTextWriter w);

        public abstract void RaisePostBackEvent(string eventArgument);
    }

    public class EntitiesPanel : QueryPanelBase
    {
        List<Entity> _entities;
        HashSet<string> _selected = new HashSet<string>();

        // The entities whose table is still in the model.
        List<Entity> Entities
        {
            get { return _entities ?? (_entities = Query.Model.EntityRoot.SubEntities.Where(e => Query.Model.Tables.Contains(e.Table)).ToList()); }
        }

        public void SelectNone() { _selected.Clear(); }

        public void RefreshEntityTree() { _entities = null; }

        internal override void RenderPanel(HtmlTextWriter w)
        {
            foreach (Entity e in Entities)
            {
                w.RenderBeginTag("details");
                w.RenderBeginTag("summary");
                w.WriteEncodedText(e.Name);
                w.RenderEndTag();
                foreach (EntityAttr a in e.Attributes)
                {
                    w.RenderBeginTag(HtmlTextWriterTag.Label);
                    w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                    w.AddAttribute(HtmlTextWriterAttribute.Name, Field("sel"));
                    w.AddAttribute(HtmlTextWriterAttribute.Value, a.ID);
                    if (_selected.Contains(a.ID)) w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                    w.RenderBeginTag(HtmlTextWriterTag.Input);
                    w.RenderEndTag();
                    w.WriteEncodedText(a.Column);
                    w.RenderEndTag();
                    w.WriteBreak();
                }
                w.RenderEndTag();
            }
            Link(w, "Add to columns", "columns");
            Link(w, "Add to conditions", "conditions");
        }

        public override void RaisePostBackEvent(string eventArgument)
        {
            _selected = new HashSet<string>(Page.Request.Form.GetValues(Field("sel")) ?? new string[0]);
            var attrs = _selected.Select(Query.Model.FindAttr).Where(a => a != null && Entities.Contains(a.Entity)).ToList();
            if (eventArgument == "columns")
            {
                Query.Columns.AddRange(attrs.Where(a => !Query.Columns.Contains(a)));
                Query.OnColumnsChanged();
            }
            else if (eventArgument == "conditions")
            {
                Query.Conditions.AddRange(attrs.Select(a => new Condition { Attr = a }));
                Query.OnConditionsChanged();
            }
        }
    }

    public class QueryColumnsPanel : QueryPanelBase
    {
        internal override void RenderPanel(HtmlTextWriter w)
        {
            for (int i = 0; i < Query.Columns.Count; i++)
            {
                w.RenderBeginTag(HtmlTextWriterTag.Div);
                w.WriteEncodedText(Query.Columns[i].Caption + " ");
                Link(w, "remove", "remove:" + i);
                w.RenderEndTag();
            }
        }

        public override void RaisePostBackEvent(string eventArgument)
        {
            int i = Index(eventArgument, "remove");
            if (i < 0 || i >= Query.Columns.Count) return;
            EntityAttr removed = Query.Columns[i];
            Query.Columns.RemoveAt(i);
            Query.OnColumnsChanged();
            if (Query.SortColumns.RemoveAll(s => s.Attr == removed) > 0) Query.OnSortOrderChanged();
        }
    }

    public class QueryPanel : QueryPanelBase
    {
        internal override void RenderPanel(HtmlTextWriter w)
        {
            var operators = Operator.All.Select(o => new KeyValuePair<string, string>(o.ID, o.Words)).ToList();
            for (int i = 0; i < Query.Conditions.Count; i++)
            {
                Condition c = Query.Conditions[i];
                w.RenderBeginTag(HtmlTextWriterTag.Div);
                w.WriteEncodedText(c.Attr.Caption + " ");
                Select(w, "op" + i, operators, c.Op.ID);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "text");
                w.AddAttribute(HtmlTextWriterAttribute.Name, Field("val" + i));
                w.AddAttribute(HtmlTextWriterAttribute.Value, c.Value);
                w.RenderBeginTag(HtmlTextWriterTag.Input);
                w.RenderEndTag();
                w.Write(" ");
                Link(w, "remove", "remove:" + i);
                w.RenderEndTag();
            }
            if (Query.Conditions.Count > 0) Link(w, "Apply", "apply");
        }

        public override void RaisePostBackEvent(string eventArgument)
        {
            for (int i = 0; i < Query.Conditions.Count; i++)
            {
                Operator op = Operator.Find(Posted("op" + i));
                string value = Posted("val" + i);
                if (op != null) Query.Conditions[i].Op = op;
                if (value != null) Query.Conditions[i].Value = value;
            }
            int r = Index(eventArgument, "remove");
            if (r >= 0 && r < Query.Conditions.Count) Query.Conditions.RemoveAt(r);
            Query.OnConditionsChanged();
        }
    }

    public class SortColumnsPanel : QueryPanelBase
    {
        internal override void RenderPanel(HtmlTextWriter w)
        {
            var directions = new[] { new KeyValuePair<string, string>("asc", "ascending"), new KeyValuePair<string, string>("desc", "descending") };
            for (int i = 0; i < Query.SortColumns.Count; i++)
            {
                SortColumn s = Query.SortColumns[i];
                w.RenderBeginTag(HtmlTextWriterTag.Div);
                w.WriteEncodedText(s.Attr.Caption + " ");
                Select(w, "dir" + i, directions, s.Descending ? "desc" : "asc");
                Link(w, "remove", "remove:" + i);
                w.RenderEndTag();
            }
            var columns = Query.Columns.Where(a => Query.SortColumns.All(s => s.Attr != a))
                                       .Select(a => new KeyValuePair<string, string>(a.ID, a.Caption)).ToList();
            if (columns.Count > 0)
            {
                Select(w, "add", columns, null);
                Link(w, "Sort by", "add");
            }
        }

        public override void RaisePostBackEvent(string eventArgument)
        {
            for (int i = 0; i < Query.SortColumns.Count; i++)
            {
                string dir = Posted("dir" + i);
                if (dir != null) Query.SortColumns[i].Descending = dir == "desc";
            }
            int r = Index(eventArgument, "remove");
            if (r >= 0 && r < Query.SortColumns.Count) Query.SortColumns.RemoveAt(r);
            if (eventArgument == "add")
            {
                EntityAttr a = Query.Columns.FirstOrDefault(c => c.ID == Posted("add"));
                if (a != null && Query.SortColumns.All(s => s.Attr != a)) Query.SortColumns.Add(new SortColumn { Attr = a });
            }
            Query.OnSortOrderChanged();
        }
    }
}
