/*
 * Entity for a Loja row keyed by IdLoja with Nome, CNPJ, Descricao, a nullable active flag and
 * audit fields; employees refer to it through Funcionario.IdLoja.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace CORE.Domain.Entities
{
    public class Loja
    {
        [Key]
        public int IdLoja { get; set; }
        public string Nome { get; set; }
        public string CNPJ { get; set; }
        public string Descricao { get; set; }
        public bool? FlActive { get; set; }
        public int UserModified { get; set; }
        public DateTime DateModified { get; set; }
    }
}
