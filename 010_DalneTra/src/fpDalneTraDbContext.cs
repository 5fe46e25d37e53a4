/*
 * Entity Framework context for the plugin's tables. It connects through "DbContextDalneTraPlugin"
 * by default, or through a supplied name or connection string. It exposes one DbSet per entity and
 * implements WelvilioDalneTraDbContext, whose explicit members hand back those same sets as
 * IQueryable. Generic Add, Remove, Create and RemoveByID work on any mapped type through Set<T> or
 * the underlying ObjectContext. None of them saves, so their changes reach the database only when
 * SaveChanges runs, as in PlanOfCareAlt.submit through UnitOfWorkScope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Reflection;


using System.Data.Entity.Infrastructure;



namespace DalneTra
{
    public class fpDalneTraDbContext : DbContext, WelvilioDalneTraDbContext
    {
        /// <summary>
        /// Entity Framework resolves the name as a connection string entry in configuration, or
        /// otherwise as a database name.
        /// </summary>
        public fpDalneTraDbContext() : base("DbContextDalneTraPlugin")
        {
        }

        public fpDalneTraDbContext(string nameOrConnectionString) : base(nameOrConnectionString)
        {
        }

        /// <summary>
        /// DbContext's base constructor initializes each public DbSet property, so none of them
        /// starts null.
        /// </summary>
        public DbSet<DalneTra> DalneTras { get; set; }
        public DbSet<Registration> Registrations { get; set; }
        public DbSet<Information> Informations { get; set; }
        public DbSet<SocialHistory> SocialHistories { get; set; }
        public DbSet<MedicalHistory> MedicalHistories { get; set; }
        public DbSet<DevelopmentalHistory> DevelopmentalHistories { get; set; }
        public DbSet<ReviewOfSystem> ReviewOfSystems { get; set; }
        public DbSet<FemaleGenitalExam> FemaleGenitalExams { get; set; }
        public DbSet<PhysicalExam> PhysicalExams { get; set; }
        public DbSet<AnogenitalExam> AnogenitalExams { get; set; }
        public DbSet<PatientCarePlan> PatientCarePlans { get; set; }
        public DbSet<ChildInterview> ChildInterviews { get; set; }
        public DbSet<IncidentInfo> IncidentInfos { get; set; }

        public DbSet<AnoRectalExam> AnoRectalExams { get; set; }
        public DbSet<MaleGenitalExam> MaleGenitalExams { get; set; }
        public DbSet<GenitalExamAssessment> GenitalExamAssessments { get; set; }
        public DbSet<PlanOfCareAlternative> PlanOfCareAlternatives { get; set; }
        public DbSet<DischargeInfoAlternative> DischargeInfoAlternatives { get; set; }
        public DbSet<CapturedImagesInfo> CapturedImagesInfos { get; set; }

       
        /// <summary>
        /// Interface callers get the same tracked set, so their queries run against this context
        /// and its change tracker.
        /// </summary>
        IQueryable<DalneTra> WelvilioDalneTraDbContext.DalneTras
        {
            get { return DalneTras; }
        }

        IQueryable<Registration> WelvilioDalneTraDbContext.Registrations
        {
            get { return Registrations; }
        }

        IQueryable<Information> WelvilioDalneTraDbContext.Informations
        {
            get { return Informations; }
        }

        IQueryable<SocialHistory> WelvilioDalneTraDbContext.SocialHistories
        {
            get{ return SocialHistories; }
        }

        IQueryable<MedicalHistory> WelvilioDalneTraDbContext.MedicalHistories
        {
            get { return MedicalHistories; }
        }

        IQueryable<DevelopmentalHistory> WelvilioDalneTraDbContext.DevelopmentalHistories
        {
            get { return DevelopmentalHistories; }
        }

        IQueryable<ReviewOfSystem> WelvilioDalneTraDbContext.ReviewOfSystems
        {
            get { return ReviewOfSystems; }
        }

        IQueryable<FemaleGenitalExam> WelvilioDalneTraDbContext.FemaleGenitalExams
        {
            get { return FemaleGenitalExams; }
        }

        IQueryable<PhysicalExam> WelvilioDalneTraDbContext.PhysicalExams
        {
            get { return PhysicalExams; }
        }

        IQueryable<AnogenitalExam> WelvilioDalneTraDbContext.AnogenitalExams
        {
            get { return AnogenitalExams; }
        }

        IQueryable<PatientCarePlan> WelvilioDalneTraDbContext.PatientCarePlans
        {
            get { return PatientCarePlans; }
        }

        IQueryable<ChildInterview> WelvilioDalneTraDbContext.ChildInterviews
        {
            get { return ChildInterviews; }
        }

        IQueryable<IncidentInfo> WelvilioDalneTraDbContext.IncidentInfos
        {
            get { return IncidentInfos; }
        }

        IQueryable<AnoRectalExam> WelvilioDalneTraDbContext.AnoRectalExams
        {
            get { return AnoRectalExams; }
        }
        IQueryable<MaleGenitalExam> WelvilioDalneTraDbContext.MaleGenitalExams
        {
            get { return MaleGenitalExams; }
        }
        IQueryable<GenitalExamAssessment> WelvilioDalneTraDbContext.GenitalExamAssessments
        {
            get { return GenitalExamAssessments; }
        }
        IQueryable<PlanOfCareAlternative> WelvilioDalneTraDbContext.PlanOfCareAlternatives
        {
            get { return PlanOfCareAlternatives; }
        }
        IQueryable<DischargeInfoAlternative> WelvilioDalneTraDbContext.DischargeInfoAlternatives
        {
            get { return DischargeInfoAlternatives; }
        }
        IQueryable<CapturedImagesInfo> WelvilioDalneTraDbContext.CapturedImagesInfos
        {
            get { return CapturedImagesInfos; }
        }
    

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without pluralizing, table names follow the class names, so Registration maps to
            // table "Registration" rather than "Registrations". A [Table] attribute, as on
            // GenitalExamAssessment, still overrides the name.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            
        }
        /// <summary>
        /// Marks the entity as Added, and it is inserted on the next SaveChanges.
        /// </summary>
        public void Add<T>(T entity) where T : class
        {
            base.Set<T>().Add(entity);
        }

        /// <summary>
        /// A null entity is ignored. A non-null entity must already be tracked by this context, or
        /// DbSet.Remove throws InvalidOperationException.
        /// </summary>
        public void Remove<T>(T entity) where T : class
        {
            if (entity != null)
            {
                base.Set<T>().Remove(entity);
            }
        }

        /// <summary>
        /// Returns a new instance, which may be a proxy, that is not yet attached. The caller must
        /// still Add it, as submit does.
        /// </summary>
        public T Create<T>() where T : class
        {
            return base.Set<T>().Create();
        }

        /// <summary>
        /// Deletes by key without loading the row. It builds a blank T, sets its key, attaches it
        /// and marks it Deleted, so the next SaveChanges issues a DELETE. Only the first key member
        /// is set.
        /// </summary>
        public void RemoveByID<T>(object id) where T : class, new()
        {

            //When calling a Remove() method using Object State Manager to remove an Entity:
            //Entity Framework does either a delete or an update of all the records
            //when trying to delete an object using object state manager. In order to
            //do just a delete of the records, do the following
            var itemToDelete = new T();
            var itemType = itemToDelete.GetType();

            var objectContext = ((IObjectContextAdapter)this).ObjectContext;
            // The conceptual-model container lists the entity sets, and the set for T is found by
            // matching the simple type name; First throws when T is not in the model.
            var container = objectContext.MetadataWorkspace.GetEntityContainer(objectContext.DefaultContainerName, DataSpace.CSpace);
            var setName = container.BaseEntitySets.First(b => b.ElementType.Name == itemType.Name).Name;

            // The key is created from the blank instance only to learn the key property's name,
            // for example "GenitalExamAssessmentID" for GenitalExamAssessment.
            var entityKey = objectContext.CreateEntityKey(setName, itemToDelete).EntityKeyValues[0];

            // Sets the key by reflection, so id must match the key property's type (a boxed int
            // for an int key), or SetValue throws.
            itemType.GetProperty(entityKey.Key).SetValue(itemToDelete, id, null);

            var set = objectContext.CreateObjectSet<T>();
            // Attach throws InvalidOperationException if an entity with the same key is already
            // tracked by this context.
            set.Attach(itemToDelete);
            objectContext.ObjectStateManager.ChangeObjectState(itemToDelete, EntityState.Deleted);

            
        }

    }
}
