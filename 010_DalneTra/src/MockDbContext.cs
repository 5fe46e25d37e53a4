/*
 * Holds in-memory data for the entity sets of a WelvilioDalneTraDbContext, so code that queries
 * those sets can run without a database. Each entity type has a public array field that the caller
 * fills and a matching IQueryable property that wraps it. LINQ queries over a property therefore
 * run in memory against the array's current contents.
 */
namespace DalneTra
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Common;
    using System.Linq;
    using System.Linq.Expressions;

    /// <summary>
    /// Because it derives from WelvilioDalneTraDbContext, an instance can be assigned to
    /// UnitOfWorkScope.DbContext through that property's setter.
    /// </summary>
    public class MockDbContext : WelvilioDalneTraDbContext
    {
        #region DbSets
        /// <summary>
        /// The Test arrays are public fields with no initializer, so each one stays null until it
        /// is assigned; reading its property while it is null makes AsQueryable throw
        /// ArgumentNullException.
        /// </summary>
        public DalneTra[] TestDalneTras;
        /// <summary>
        /// The queryable is rebuilt on every read, so the next query sees a reassigned array field.
        /// </summary>
        public System.Linq.IQueryable<DalneTra> DalneTras { get { return TestDalneTras.AsQueryable(); } }
        public Registration[] TestRegistrations;
        public System.Linq.IQueryable<Registration> Registrations { get { return TestRegistrations.AsQueryable(); } }
        public Information[] TestInformations;
        public System.Linq.IQueryable<Information> Informations { get { return TestInformations.AsQueryable(); } }
        public SocialHistory[] TestSocialHistories;
        public System.Linq.IQueryable<SocialHistory> SocialHistories { get { return TestSocialHistories.AsQueryable(); } }
        public MedicalHistory[] TestMedicalHistories;
        public System.Linq.IQueryable<MedicalHistory> MedicalHistories { get { return TestMedicalHistories.AsQueryable(); } }
        public DevelopmentalHistory[] TestDevelopmentalHistories;
        public System.Linq.IQueryable<DevelopmentalHistory> DevelopmentalHistories { get { return TestDevelopmentalHistories.AsQueryable(); } }
        public ReviewOfSystem[] TestReviewOfSystems;
        public System.Linq.IQueryable<ReviewOfSystem> ReviewOfSystems { get { return TestReviewOfSystems.AsQueryable(); } }
        public FemaleGenitalExam[] TestFemaleGenitalExams;
        public System.Linq.IQueryable<FemaleGenitalExam> FemaleGenitalExams { get { return TestFemaleGenitalExams.AsQueryable(); } }
        public PhysicalExam[] TestPhysicalExams;
        public System.Linq.IQueryable<PhysicalExam> PhysicalExams { get { return TestPhysicalExams.AsQueryable(); } }
        public AnogenitalExam[] TestAnogenitalExams;
        public System.Linq.IQueryable<AnogenitalExam> AnogenitalExams { get { return TestAnogenitalExams.AsQueryable(); } }
        public PatientCarePlan[] TestPatientCarePlans;
        public System.Linq.IQueryable<PatientCarePlan> PatientCarePlans { get { return TestPatientCarePlans.AsQueryable(); } }
        /// <summary>
        /// A DocumentID filter followed by FirstOrDefault, as the interview control uses, returns
        /// null when no element matches and the earliest matching element in array order when
        /// several share a DocumentID.
        /// </summary>
        public ChildInterview[] TestChildInterviews;
        public System.Linq.IQueryable<ChildInterview> ChildInterviews { get { return TestChildInterviews.AsQueryable(); } }
        public IncidentInfo[] TestIncidentInfos;
        public System.Linq.IQueryable<IncidentInfo> IncidentInfos { get { return TestIncidentInfos.AsQueryable(); } }
        /// <summary>
        /// Filling this array with several rows that share a DocumentID lets a test check which one
        /// a lookup by DocumentID picks; with FirstOrDefault it is the earliest in the array.
        /// </summary>
        public AnoRectalExam[] TestAnoRectalExams;
        public System.Linq.IQueryable<AnoRectalExam> AnoRectalExams { get { return TestAnoRectalExams.AsQueryable(); } }
        public MaleGenitalExam[] TestMaleGenitalExams;
        public System.Linq.IQueryable<MaleGenitalExam> MaleGenitalExams { get { return TestMaleGenitalExams.AsQueryable(); } }
        public GenitalExamAssessment[] TestGenitalExamAssessments;
        public System.Linq.IQueryable<GenitalExamAssessment> GenitalExamAssessments { get { return TestGenitalExamAssessments.AsQueryable(); } }
        public PlanOfCareAlternative[] TestPlanOfCareAlternatives;
        public System.Linq.IQueryable<PlanOfCareAlternative> PlanOfCareAlternatives { get { return TestPlanOfCareAlternatives.AsQueryable(); } }
        public DischargeInfoAlternative[] TestDischargeInfoAlternatives;
        public System.Linq.IQueryable<DischargeInfoAlternative> DischargeInfoAlternatives { get { return TestDischargeInfoAlternatives.AsQueryable(); } }
        public CapturedImagesInfo[] TestCapturedImagesInfos;
        public System.Linq.IQueryable<CapturedImagesInfo> CapturedImagesInfos { get { return TestCapturedImagesInfos.AsQueryable(); } }
        #endregion
        public int SaveChanges()
        {
            throw new System.NotImplementedException();
        }

        public void Add<T>(T entity) where T : class
        {
            throw new System.NotImplementedException();
        }

        public void Remove<T>(T entity) where T : class
        {
            throw new System.NotImplementedException();
        }

        public T Create<T>() where T : class
        {
            throw new System.NotImplementedException();
        }


        public void RemoveByID<T>(object id) where T : class, new()
        {
            throw new System.NotImplementedException();
        }
    }
}
