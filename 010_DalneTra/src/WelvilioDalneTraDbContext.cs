/*
 * Declares the data access its users need: a queryable set for each kind of record, plus methods
 * that create, add and remove entities and commit them through SaveChanges.
 */
namespace DalneTra
{    
    public interface WelvilioDalneTraDbContext
    {
        /// <summary>
        /// The sets are exposed only as IQueryable, so callers filter and read through LINQ, while
        /// changes go through Add, Remove and RemoveByID.
        /// </summary>
        System.Linq.IQueryable<DalneTra> DalneTras { get; }
        System.Linq.IQueryable<Registration> Registrations { get; }
        System.Linq.IQueryable<Information> Informations { get; }
        System.Linq.IQueryable<SocialHistory> SocialHistories { get; }
        System.Linq.IQueryable<MedicalHistory> MedicalHistories { get; }
        System.Linq.IQueryable<DevelopmentalHistory> DevelopmentalHistories { get; }
        System.Linq.IQueryable<ReviewOfSystem> ReviewOfSystems { get; }
        System.Linq.IQueryable<FemaleGenitalExam> FemaleGenitalExams { get; }
        System.Linq.IQueryable<PhysicalExam> PhysicalExams { get; }
        System.Linq.IQueryable<AnogenitalExam> AnogenitalExams { get; }
        System.Linq.IQueryable<PatientCarePlan> PatientCarePlans { get; }
        System.Linq.IQueryable<ChildInterview> ChildInterviews { get; }
        System.Linq.IQueryable<IncidentInfo> IncidentInfos { get; }
        System.Linq.IQueryable<AnoRectalExam> AnoRectalExams { get; }
        System.Linq.IQueryable<MaleGenitalExam> MaleGenitalExams { get; }
        System.Linq.IQueryable<GenitalExamAssessment> GenitalExamAssessments { get; }
        System.Linq.IQueryable<PlanOfCareAlternative> PlanOfCareAlternatives { get; }
        System.Linq.IQueryable<DischargeInfoAlternative> DischargeInfoAlternatives { get; }
        System.Linq.IQueryable<CapturedImagesInfo> CapturedImagesInfos { get; }
       
        int SaveChanges();
        void Add<T>(T entity) where T : class;
        void Remove<T>(T entity) where T : class;
        T Create<T>() where T : class;
        /// <summary>
        /// The new() constraint lets an implementation build an instance of T itself when only the
        /// id is supplied.
        /// </summary>
        void RemoveByID<T>(object id) where T : class, new();
    }
}
