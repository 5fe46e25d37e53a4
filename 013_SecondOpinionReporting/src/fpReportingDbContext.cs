using System;
using System.Data.Entity;
using System.Linq;

namespace SecondOpinion.Reporting
{
    // This is a DbContext instancing an interface of my own so that I'm able to create
    // another context that mimics this one in functionality that I can give my reporting service.
    public class fpReportingDbContext : System.Data.Entity.DbContext, WelvilioReportingDbContext
    {
        /// <summary>
        /// Entity Framework resolves "DbContextReportingPlugin" as a connection string name from
        /// configuration.
        /// </summary>
        public fpReportingDbContext()
            : base("DbContextReportingPlugin")
        {
        }

        public fpReportingDbContext(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }

        public DbSet<Reporting> Reportings { get; set; }

        /// <summary>
        /// The explicit interface member hands interface callers the same DbSet as an IQueryable.
        /// </summary>
        IQueryable<Reporting> WelvilioReportingDbContext.Reportings { get { return Reportings; } }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Tables map to the singular class name, so Reporting maps to table "Reporting", not
            // "Reportings".
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();
        }

        public void Add<T>(T entity) where T:class
        {
            base.Set<T>().Add(entity);
        }

        public void Remove<T>(T entity) where T:class
        {
            base.Set<T>().Remove(entity);
        }

        public T Create<T>() where T : class
        {
            return base.Set<T>().Create();
        }

        /// <summary>
        /// Deletes without loading the row: only the key is set, the stub is attached and marked
        /// Deleted. The delete runs on SaveChanges.
        /// </summary>
        public void RemoveByID<T>(object id) where T:class, new()
        {
            // Instanciate an object of the sought type from the ORM, following the advice listed here:
            // http://stackoverflow.com/questions/5639551/entityframework-4-poco-algorithm-to-delete-dependent-aggregateroot-by-id

            var item = new T();

            Type itemType = item.GetType();

            // cast the context to get the object context and container
            var context = ((System.Data.Entity.Infrastructure.IObjectContextAdapter)this).ObjectContext;
            var container = context.MetadataWorkspace.GetEntityContainer(context.DefaultContainerName, System.Data.Entity.Core.Metadata.Edm.DataSpace.CSpace);

            // Only select the entity set whose element type matches the item type because we need to get the primary key
            var entitySetBase = container.BaseEntitySets.First(b => b.ElementType.Name == itemType.Name);
            // First throws InvalidOperationException when no entity set's element type has T's
            // simple name.
            string entitySetName = entitySetBase.Name;

            // Get the PrimaryKey from the EntityKeyMember
            var key = context.CreateEntityKey(entitySetName, item).EntityKeyValues[0];

            // Instanciate the variable to be deleted and assign it the id
            itemType.GetProperty(key.Key).SetValue(item, id, null);
            // Because we are using existing entities we need to attach it first
            context.CreateObjectSet<T>().Attach(item);
            // Only the first key member was set, so an entity with a composite key gets just one
            // part of its key filled. id must suit that property's type, or SetValue throws.
            context.ObjectStateManager.ChangeObjectState(item, System.Data.Entity.EntityState.Deleted);
        }
    }
}
