using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CORE.Infrastructure.Tests
{
    public static class TestDatabase
    {
        private static bool _created;

        public static void Ensure()
        {
            Assert.SkipUnless(RuntimeInformation.ProcessArchitecture == Architecture.X64, "System.Data.SQLite's native engine ships for x64 Linux only");
            // Built once per process and shared by all tests; parallelization is disabled
            // assembly-wide so this flag cannot race.
            if (_created) return;
            File.Delete("core-tests.db");
            new DBCore().Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            _created = true;
        }
    }
}
