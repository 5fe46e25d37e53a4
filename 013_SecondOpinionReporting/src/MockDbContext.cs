/*
 * In-memory implementation of the reporting data context: queries read from the TestReportings
 * array, which must be assigned before Reportings is read, since AsQueryable throws on null. Every
 * write method throws NotImplementedException, so it only suits read-only use.
 */
using System.Linq;

namespace SecondOpinion.Reporting
{
    public class MockDbContext : WelvilioReportingDbContext
    {
        public Reporting[] TestReportings;

        public IQueryable<Reporting> Reportings { get {
            return TestReportings.AsQueryable();
        } }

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
