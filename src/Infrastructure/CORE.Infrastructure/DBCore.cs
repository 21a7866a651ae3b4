/*
 * EF6 context with one DbSet per entity; the example and tests pass a fresh instance to each
 * repository.
 */
using CORE.Domain.Entities;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace CORE.Infrastructure
{
    public class DBCore : DbContext
    {
        /// <summary>
        /// The name= form requires a connection string named DBCore in the application
        /// configuration.
        /// </summary>
        public DBCore() : base("name=DBCore")
        {
        }

        public DbSet<Loja> Loja { get; set; }
        public DbSet<Cargo> Cargo { get; set; }
        public DbSet<Funcionario> CUSTOMER { get; set; }
        public DbSet<Documento> Documento { get; set; }
        public DbSet<Profile> PROFILE { get; set; }
        public DbSet<User> USER { get; set; }
        public DbSet<Form> FORM { get; set; }
        public DbSet<ConfigurationSystem> CONFIGURATION_SYSTEM { get; set; }
        public DbSet<Product> Product { get; set; }
        public DbSet<ProductType> ProductType { get; set; }
        public DbSet<MAP> MAP { get; set; }
        public DbSet<PAGE> PAGE { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Table names then match entity class names exactly instead of being pluralized, e.g.
            // Funcionario.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
        }
    }
}
