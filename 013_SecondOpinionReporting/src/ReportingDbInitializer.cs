using System.Data.Entity;
using System.Web;

namespace SecondOpinion.Reporting
{
    /// <summary>
    /// Seed runs only when the database is newly created and adds no rows.
    /// </summary>
    public class ReportingDbInitializer
        : CreateDatabaseIfNotExists<fpReportingDbContext>
    {
        // runs after the database has been created
        protected override void Seed(fpReportingDbContext context)
        {

           
            context.SaveChanges();
        }
    }
}
