/*
 * Entity for a Cargo row keyed by IdCargo, holding a name, an optional IdTempoExperienciar, a
 * nullable active flag and the last-modified user and time.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace CORE.Domain.Entities
{
    public class Cargo
    {
        [Key]
        public int IdCargo { get; set; }
        public string Nome { get; set; }
        public int? IdTempoExperienciar { get; set; }
        public bool? FlActive { get; set; }
        public int UserModified { get; set; }
        public DateTime DateModified { get; set; }
    }
}
