/*
 * Entity for a Form row with Name, Descricao and Icon strings, a nullable active flag and audit
 * fields; the tests treat Descricao as the field that must not repeat.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace CORE.Domain.Entities
{
    public class Form
    {
        [Key]
        public int IdForm { get; set; }
        public string Name { get; set; }
        public string Descricao { get; set; }
        public string Icon { get; set; }
        public bool? FlActive { get; set; }
        public int UserModified { get; set; }
        public DateTime DateModified { get; set; }
    }
}
