/*
 * Contract to read one ConfigurationSystem record and save edits to it.
 */
using CORE.Domain.Entities;

namespace CORE.Domain.Interfaces.Repositories
{
    public interface IConfigurationRepository
    {
        ConfigurationSystem GetConfiguration();
        void Edit(ConfigurationSystem configuration);
    }
}
