/*
 * Reads and updates the system configuration kept in CONFIGURATION_SYSTEM. The reader returns the
 * first row the query yields, and the editor rewrites the display name and color of the row
 * matching the given id.
 */
using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Linq;

namespace CORE.Infrastructure.Repositories
{
    public class ConfigurationRepository : IConfigurationRepository
    {
        private DBCore _context;
        public ConfigurationRepository(DBCore context)
        {
            _context = context;
        }

        public ConfigurationSystem GetConfiguration()
        {
            // Yields null when the table is empty.
            return _context.CONFIGURATION_SYSTEM.FirstOrDefault();
        }

        public void Edit(ConfigurationSystem configuration)
        {
            // Only Name and ColorSystem are copied before SaveChanges, so every other
            // configuration column keeps its stored value.
            var configurationSystem = _context.CONFIGURATION_SYSTEM.FirstOrDefault(x => x.IdConfigurationSystem == configuration.IdConfigurationSystem);

            configurationSystem.Name = configuration.Name;
            configurationSystem.ColorSystem = configuration.ColorSystem;


            _context.SaveChanges();
        }
    }
}
