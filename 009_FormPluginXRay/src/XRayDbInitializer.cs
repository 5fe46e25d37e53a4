/*
 * Defines the Entity Framework context for the X-ray plugin, the interface through which it is
 * used, and an initializer that creates the database when it does not exist. The context exposes
 * XRays as a DbSet and, through the interface, as IQueryable, plus generic add, remove and create
 * helpers. RemoveByID deletes by key without loading the row, by attaching a stub entity and
 * marking it Deleted. None of these helpers write to the database until SaveChanges is called.
 */
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using SecondOpinion;


namespace FormPlugin_XRay
{
    public class XRayDbInitializer : CreateDatabaseIfNotExists<fpXRayDbContext>
    {
        protected override void Seed(fpXRayDbContext context)
        {
            context.SaveChanges();
        }
    }

    public class fpXRayDbContext : DbContext, WelvilioXRayDbContext
    {
        public fpXRayDbContext()
            : base("DbContextXRayPlugin")
        {

        }
        public fpXRayDbContext(string nameOrConnectionString) : base(nameOrConnectionString) { }
        public DbSet<XRay> XRays { get; set; }

        IQueryable<XRay> WelvilioXRayDbContext.XRays { get { return XRays; } }
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Keeps table names singular, so an entity class maps to a table of the same name.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();
        }
        public void Add<T>(T entity) where T : class
        {
            this.Set<T>().Add(entity);
        }
        public void Remove<T>(T entity) where T : class
        {
            this.Set<T>().Remove(entity);
        }
        public T Create<T>() where T : class
        {
            return this.Set<T>().Create();
        }
        public void RemoveByID<T>(object id) where T : class, new()
        {
            T item = new T(); // to get the type information we need
            var itemType = item.GetType();

            var objContext = ((IObjectContextAdapter)this).ObjectContext;

            //EntityContainer
            var container = objContext.MetadataWorkspace.GetEntityContainer(objContext.DefaultContainerName, DataSpace.CSpace);
            //a CSpace space type for collections entitySet
            var objset = container.BaseEntitySets.First(b => b.ElementType.Name == itemType.Name).Name;

            // The first key member's name tells which property receives id; any other key members
            // of the stub keep their default values.
            var prop = objContext.CreateEntityKey(objset, item).EntityKeyValues[0];

            itemType.GetProperty(prop.Key).SetValue(item, id, null);
            objContext.CreateObjectSet<T>().Attach(item);

            //delete
            objContext.ObjectStateManager.ChangeObjectState(item, System.Data.Entity.EntityState.Deleted);
        }
    }

    public interface WelvilioXRayDbContext
    {
        IQueryable<XRay> XRays { get; }

        int SaveChanges();
        void Add<T>(T entity) where T : class;
        void Remove<T>(T entity) where T : class;
        T Create<T>() where T : class;
        void RemoveByID<T>(object id) where T : class, new();
    }
}
