/*
 * Entity for a MAP row keyed by IdMap with a name, a nullable active flag and audit fields; PAGE
 * rows point to it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace CORE.Domain.Entities
{
    public class MAP
    {
        [Key]
        public int IdMap { get; set; }
        public string Name { get; set; }
        public bool? FlActive { get; set; }
        public int UserModified { get; set; }
        public DateTime DateModified { get; set; }
    }
}
