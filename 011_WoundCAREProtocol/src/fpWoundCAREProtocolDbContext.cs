/*
 * Entity Framework context for the plugin's tables, bound by default to the connection string
 * named DbContextWoundCAREProtocolPlugin. Each public DbSet is also exposed as an IQueryable
 * through explicit implementation of the WelvilioWoundCAREProtocolDbContext interface, so code
 * typed against the interface sees queryables rather than sets. Add, Remove, Create and RemoveByID
 * wrap the generic sets and stage changes that take effect on the next SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Entity.Validation;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Metadata.Edm;


namespace WoundCAREProtocol
{
    public class fpWoundCAREProtocolDbContext : System.Data.Entity.DbContext, WelvilioWoundCAREProtocolDbContext
    {
        public fpWoundCAREProtocolDbContext()
            : base("DbContextWoundCAREProtocolPlugin")
        { }


        /// <summary>
        /// Accepts either a connection string name or a full connection string.
        /// </summary>
        public fpWoundCAREProtocolDbContext(string nameOrConnectionString)
            : base(nameOrConnectionString)
        { }

        #region WelvilioWoundCAREProtocolDbContext

        public System.Data.Entity.DbSet<WoundCAREProtocol> WoundCAREProtocols { get; set; }

        public System.Data.Entity.DbSet<Registration> Registrations { get; set; }

        public System.Data.Entity.DbSet<WCharacteristics> WCharacteristicss { get; set; }

        public System.Data.Entity.DbSet<WHistory> WHistories { get; set; }

        public System.Data.Entity.DbSet<DischargeInfoAlternative> DischargeInfoAlternatives { get; set; }
        public System.Data.Entity.DbSet<WDiagrams> WDiagrams { get; set; }




        /// <summary>
        /// The explicit members return the same set objects as the public properties.
        /// </summary>
        IQueryable<WoundCAREProtocol> WelvilioWoundCAREProtocolDbContext.WoundCAREProtocols
        {
            get { return WoundCAREProtocols; }
        }


        IQueryable<Registration> WelvilioWoundCAREProtocolDbContext.Registrations
        {
            get { return Registrations; }
        }


        IQueryable<WCharacteristics> WelvilioWoundCAREProtocolDbContext.WCharacteristicss
        {
            get { return WCharacteristicss; }
        }



        IQueryable<WHistory> WelvilioWoundCAREProtocolDbContext.WHistories
        {
            get { return WHistories; }
        }

        IQueryable<DischargeInfoAlternative> WelvilioWoundCAREProtocolDbContext.DischargeInfoAlternatives
        {
            get { return DischargeInfoAlternatives; }
        }
        IQueryable<WDiagrams> WelvilioWoundCAREProtocolDbContext.WDiagrams
        {
            get { return this.WDiagrams; }
        }




        #endregion

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {

            // Without this convention, tables take the class names: DischargeInfoAlternative maps
            // to table DischargeInfoAlternative, not DischargeInfoAlternatives. Classes with a
            // Table attribute, such as WDiagrams, use that name.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention> ();

        }

        public void Add<T>(T entity) where T : class
        {
            Set<T>().Add(entity);
        }

        public void Remove<T>(T entity) where T : class
        {
            // A null entity is ignored instead of being passed to the set.
            if (entity != null)
            {
                Set<T>().Remove(entity);
            }
        }

        public T Create<T>() where T : class
        {
            // Set.Create builds the instance through the context and may return a proxy type
            // derived from T. The instance is not tracked until Add is called.
            return Set<T>().Create();
        }

        /// <summary>
        /// Removes the entity identified by the primary key id from the persistent store.
        /// </summary>
        /// <typeparam name="T">must be a class with a parameterless contructor</typeparam>
        /// <param name="id">the entity primary key id</param>
        public void RemoveByID<T>(object id) where T : class, new()
        {
            // Deletes without loading: a blank T is created and its entity set is found by
            // matching the CLR type name (First throws when none matches). The first key member's
            // name is then read from an entity key built from the blank.
            T obj = new T();
            Type itemType = obj.GetType();
            ObjectContext objectContext = (this as IObjectContextAdapter).ObjectContext;
            var container = objectContext.MetadataWorkspace.GetEntityContainer(
                objectContext.DefaultContainerName, DataSpace.CSpace);

            string entitySetName = container.BaseEntitySets
                .First(b => b.ElementType.Name == itemType.Name).Name;

            EntityKeyMember keyMember = objectContext.CreateEntityKey(entitySetName, obj).EntityKeyValues[0];
            // Example: RemoveByID<WDiagrams>(7) sets WDiagramsID to 7 on the blank, attaches it
            // and marks it Deleted, so the next SaveChanges deletes that row.
            itemType.GetProperty(keyMember.Key).SetValue(obj, id, null);
            objectContext.CreateObjectSet<T>().Attach(obj);
            objectContext.ObjectStateManager.ChangeObjectState(obj, System.Data.Entity.EntityState.Deleted);
        }

    }
}
