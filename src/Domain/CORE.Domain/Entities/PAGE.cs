/*
 * Entity for a PAGE row keyed by IdPage; IdMap holds the key of the MAP it belongs to, and
 * GetPageByIdMap lists pages by it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace CORE.Domain.Entities
{
    public class PAGE
    {
        [Key]
        public int IdPage { get; set; }
        public int IdMap { get; set; }
        public string Name { get; set; }
        public bool? FlActive { get; set; }
        public int UserModified { get; set; }
        public DateTime DateModified { get; set; }
    }
}
