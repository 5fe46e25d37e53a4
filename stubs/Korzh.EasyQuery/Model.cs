// Stand-in for Korzh EasyQuery.NET (commercial, not served by any registry), as 013's
// ReportDesigner and reportviewer use it: the data model (entities and their attributes, each
// attribute a column of a table) and, for SQL, the tables and the links that join them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Korzh.EasyQuery
{
    public class DataModel
    {
        readonly Entity _root = new Entity("");

        public Entity EntityRoot { get { return _root; } }

        // Orders the entities, and the attributes of each, by name.
        public void SortEntities() { _root.Sort(); }

        internal EntityAttr FindAttr(string id)
        {
            return _root.AllAttributes().FirstOrDefault(a => a.ID == id);
        }
    }

    public class Entity
    {
        readonly List<Entity> _subEntities = new List<Entity>();

        internal Entity(string name) { Name = name; Attributes = new List<EntityAttr>(); }

        internal string Name { get; private set; }
        internal Db.Table Table { get; set; }
        internal List<EntityAttr> Attributes { get; private set; }

        public List<Entity> SubEntities { get { return _subEntities; } }

        internal IEnumerable<EntityAttr> AllAttributes()
        {
            return Attributes.Concat(_subEntities.SelectMany(e => e.AllAttributes()));
        }

        internal void Sort()
        {
            _subEntities.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));
            Attributes.Sort((a, b) => string.Compare(a.Column, b.Column, StringComparison.OrdinalIgnoreCase));
            foreach (Entity e in _subEntities) e.Sort();
        }
    }

    internal enum AttrKind { Text, Number, Date, Bool }

    internal class EntityAttr
    {
        public EntityAttr(Entity entity, string column, AttrKind kind)
        {
            Entity = entity;
            Column = column;
            Kind = kind;
        }

        public Entity Entity { get; private set; }
        public string Column { get; private set; }
        public AttrKind Kind { get; private set; }
        public Db.Table Table { get { return Entity.Table; } }
        public string ID { get { return Table.Alias + "." + Column; } }
        public string Caption { get { return Entity.Name + " " + Column; } }
    }
}

namespace Korzh.EasyQuery.Db
{
    public class DbModel : DataModel
    {
        readonly TableList _tables = new TableList();
        readonly List<TableLink> _links = new List<TableLink>();

        public TableList Tables { get { return _tables; } }

        public List<TableLink> Links { get { return _links; } }
    }

    public class Table
    {
        internal Table(string name, string alias) { Name = name; Alias = alias; }

        internal string Name { get; private set; }
        internal string Alias { get; private set; }

        // The database (schema) that holds the table, written before its name in SQL.
        public string DBName { get; set; }
    }

    public class TableList : List<Table>
    {
        public Table FindByAlias(string alias)
        {
            return Find(t => t.Alias == alias);
        }
    }

    // Both kinds compare a field of Table1 with a field of Table2 by the given operator; all
    // conditions of one link must hold.
    public enum LinkCondType { Equal, And }

    public class TableLink
    {
        internal readonly List<Tuple<string, string, string>> Conditions = new List<Tuple<string, string, string>>();

        public Table Table1 { get; set; }
        public Table Table2 { get; set; }

        public void AddCondition(LinkCondType condType, string field1, string field2, string operatorSql)
        {
            Conditions.Add(Tuple.Create(field1, operatorSql, field2));
        }
    }
}
