// Stand-in for Korzh EasyQuery.NET's Entity Framework loader (commercial, not served by any
// registry), as 013 calls it: the model is read from the store (database) side of an EF6
// context's metadata: one table and entity per entity set, one attribute per column, one link
// per foreign key.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Korzh.EasyQuery.Db;
using DbModel = Korzh.EasyQuery.Db.DbModel;

namespace Korzh.EasyQuery.EF
{
    // The original's options for its model; the store metadata read here already holds complex
    // types as columns of their parent, and no diagram is kept, so they change nothing.
    [Flags]
    public enum DbContextOptions { None = 0, IncludeComplexTypesInParentEntity = 1, EnableDBDiagram = 2 }

    public static class DbModelExtensions
    {
        public static void LoadFromDBContext(this DbModel model, DbContext context)
        {
            Load(model, context);
        }

        public static void LoadFromDBContext(this DbModel model, Type contextType, DbContextOptions options)
        {
            using (var context = (DbContext)Activator.CreateInstance(contextType))
                Load(model, context);
        }

        static void Load(DbModel model, DbContext context)
        {
            MetadataWorkspace workspace = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace;
            EntityContainer container = workspace.GetItems<EntityContainer>(DataSpace.SSpace).Single();
            string dbName = context.Database.Connection.Database;
            var tables = new Dictionary<EntitySet, Table>();
            foreach (EntitySet set in container.EntitySets)
            {
                var table = new Table(set.Table ?? set.Name, set.Name) { DBName = dbName };
                var entity = new Entity(set.Name) { Table = table };
                foreach (EdmProperty p in set.ElementType.Properties)
                    entity.Attributes.Add(new EntityAttr(entity, p.Name, KindOf(p.TypeUsage.EdmType.Name)));
                tables[set] = table;
                model.Tables.Add(table);
                model.EntityRoot.SubEntities.Add(entity);
            }
            foreach (AssociationSet association in container.AssociationSets)
            {
                ReferentialConstraint fk = association.ElementType.ReferentialConstraints.FirstOrDefault();
                if (fk == null) continue;
                var link = new TableLink
                {
                    Table1 = tables[association.AssociationSetEnds[fk.FromRole.Name].EntitySet],
                    Table2 = tables[association.AssociationSetEnds[fk.ToRole.Name].EntitySet]
                };
                for (int i = 0; i < fk.FromProperties.Count; i++)
                    link.AddCondition(LinkCondType.Equal, fk.FromProperties[i].Name, fk.ToProperties[i].Name, "=");
                model.Links.Add(link);
            }
        }

        static AttrKind KindOf(string storeType)
        {
            string t = storeType.ToLowerInvariant();
            if (t.Contains("date") || t.Contains("time")) return AttrKind.Date;
            if (t == "bit" || t == "bool" || t == "boolean") return AttrKind.Bool;
            if (t.Contains("int") || t.Contains("decimal") || t.Contains("numeric") || t.Contains("float") || t.Contains("double") || t.Contains("real"))
                return AttrKind.Number;
            return AttrKind.Text;
        }
    }
}
