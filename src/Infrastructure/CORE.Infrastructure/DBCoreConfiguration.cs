/*
 * EF6 code-based configuration registering the SQLite provider factories and provider services
 * used by the DBCore context.
 */
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace CORE.Infrastructure
{
    public class DBCoreConfiguration : DbConfiguration
    {
        public DBCoreConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            // A null initializer stops EF from creating or checking the database, so the schema
            // must exist beforehand.
            SetDatabaseInitializer<DBCore>(null);
        }
    }
}
