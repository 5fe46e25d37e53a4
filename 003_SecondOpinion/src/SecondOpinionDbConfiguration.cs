using System.Data.Entity;
using MySql.Data.Entity;

namespace SecondOpinion
{
    /// <summary>
    /// EF finds this configuration beside the context: the MySQL provider, and the initializer that
    /// creates a missing database from the model and seeds it once.
    /// </summary>
    public class SecondOpinionDbConfiguration : MySqlEFConfiguration
    {
        public SecondOpinionDbConfiguration()
        {
            SetDatabaseInitializer(new SecondOpinionDbInitializer());
        }
    }
}
