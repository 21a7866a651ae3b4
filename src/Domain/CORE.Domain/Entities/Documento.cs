/*
 * Entity for a document row whose IdFuncionario points to its employee, with Nome and Caminho
 * strings, a nullable active flag and last-modified user and time; Funcionario.Documentos collects
 * these rows.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace CORE.Domain.Entities
{
    public class Documento
    {
        [Key]
        public int IdDocumento { get; set; }
        public int IdFuncionario { get; set; }
        public string Nome { get; set; }
        public string Caminho { get; set; }
        public bool? FlActive { get; set; }
        public int UserModified { get; set; }
        public DateTime DateModified { get; set; }
    }
}
