// Registers the provider once for the test run and names each test class's database. The
// program's own configuration (beside SecondOpinionDbContext, a MySqlEFConfiguration) is the one
// EF would discover for its context, so it serves the test model too.
using System.Data.Entity;

namespace Provider.Tests
{
    static class Db
    {
        static Db() { DbConfiguration.SetConfiguration(new SecondOpinion.SecondOpinionDbConfiguration()); }

        public static string For(string database)
        {
            return "server=127.0.0.1;uid=secondopinion;pwd=secondopinion;database=" + database;
        }
    }
}
