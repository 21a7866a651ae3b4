/*
 * Entity linking a user key to a Profile through IdProfile.
 */
using System.ComponentModel.DataAnnotations;

namespace CORE.Domain.Entities
{
    public class User
    {
        [Key]
        public int IdUser { get; set; }
        public int IdProfile { get; set; }
    }
}
