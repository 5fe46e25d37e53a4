/*
 * Creates the database only if absent; Seed inserts nothing and just saves the unchanged context.
 */
using System.Data.Entity;

namespace WoundCAREProtocol
{
    public class WoundCAREProtocolDbContextInitializer : CreateDatabaseIfNotExists<fpWoundCAREProtocolDbContext>
    {
        protected override void Seed(fpWoundCAREProtocolDbContext context)
        {
            context.SaveChanges();
        }
    }
}
