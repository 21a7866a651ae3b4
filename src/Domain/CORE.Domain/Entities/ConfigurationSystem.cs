/*
 * Entity for a configuration record with an integer key, Name and a ColorSystem string, read and
 * edited through the configuration repository.
 */
using System.ComponentModel.DataAnnotations;

namespace CORE.Domain.Entities
{
    public class ConfigurationSystem
    {
        [Key]
        public int IdConfigurationSystem { get; set; }
        public string Name { get; set; }
        public string ColorSystem { get; set; }
    }
}
