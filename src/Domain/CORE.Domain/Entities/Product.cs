/*
 * Entity for a product row with an integer key, a name, a nullable active flag, and the user and
 * time of the last change.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace CORE.Domain.Entities
{
    public class Product
    {
        [Key]
        public int IdProduct { get; set; }
        public string Name { get; set; }
        public bool? FlActive { get; set; }
        public int UserModified { get; set; }
        public DateTime DateModified { get; set; }
    }
}
