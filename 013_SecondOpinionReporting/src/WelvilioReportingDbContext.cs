/*
 * Data-access contract for reports, implemented by the Entity Framework context
 * fpReportingDbContext and by the in-memory MockDbContext.
 */
using System.Linq;

namespace SecondOpinion.Reporting
{
    public interface WelvilioReportingDbContext
    {
        IQueryable<Reporting> Reportings { get; }
        int SaveChanges();
        void Add<T>(T entity) where T : class;
        void Remove<T>(T entity) where T : class;
        T Create<T>() where T : class;
        void RemoveByID<T>(object id) where T : class, new();
    }
}
