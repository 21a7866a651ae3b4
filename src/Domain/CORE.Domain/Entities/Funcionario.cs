/*
 * Entity for an employee row keyed by IdFuncionario, carrying personal, document, address, bank
 * and employment fields. IdLoja and IdCargo hold the keys of its Loja and Cargo. The three
 * probation end dates, Efetivado and FlActive decide whether the probation-ending query reports
 * the employee. DtCienteVencExperiencia and UserCienteVencExperiencia record an acknowledgement of
 * that alert, and Documentos gives the employee's Documento rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CORE.Domain.Entities
{
    public class Funcionario
    {
        [Key]
        public int IdFuncionario { get; set; }
        /// <summary>
        /// EF validation rejects null or empty strings here; the tests expect Create to throw an
        /// Exception whose message names Nome.
        /// </summary>
        [Required]
        public string Nome { get; set; }
        public string Matricula { get; set; }
        public string NomePai { get; set; }
        public string NomeMae { get; set; }
        public DateTime? DtNascimento { get; set; }
        public string Nacionalidade { get; set; }
        public string Naturalidade { get; set; }
        public int? IdSexo { get; set; }
        public int? IdEstadoCivil { get; set; }
        public string NrCPF { get; set; }
        public DateTime? DtEmissaoCPF { get; set; }
        public string NrRG { get; set; }
        public string NrPisNrPasep { get; set; }
        public string NrCTPS { get; set; }
        public string SerieCTPS { get; set; }
        public string UfCTPS { get; set; }
        public DateTime? DtEmissaoCTPS { get; set; }
        public string NrTituloEleitoral { get; set; }
        public string NrCertificadoReservista { get; set; }
        public string NrCNH { get; set; }
        public int? IdCategoriaHabilitacao { get; set; }
        public DateTime? DtPrimeiraCNH { get; set; }
        public DateTime? DtVencimentoCNH { get; set; }
        public string NrTelefone { get; set; }
        public string NrCelular { get; set; }
        public string Email { get; set; }
        public string Cep { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public int? IdEstado { get; set; }
        public string Banco { get; set; }
        public string Agencia { get; set; }
        public string Conta { get; set; }
        public int? IdTipoConta { get; set; }
        /// <summary>
        /// Plain ints, so an employee created without a Loja or Cargo stores 0 for these keys.
        /// </summary>
        public int IdLoja { get; set; }
        public int IdCargo { get; set; }
        public decimal? SalarioBase { get; set; }
        public DateTime DtAdmissao { get; set; }
        public DateTime? DtDemissao { get; set; }
        public bool Efetivado { get; set; }
        /// <summary>
        /// The tests expect the probation query to report an employee when any one of these three
        /// dates lies between today and today plus the window minus one day.
        /// </summary>
        public DateTime? FimPrimeiroPeriodoExperiencia { get; set; }
        public DateTime? FimSegundoPeriodoExperiencia { get; set; }
        public DateTime? FimTerceiroPeriodoExperiencia { get; set; }
        public DateTime? DtCienteVencExperiencia { get; set; }
        public int? UserCienteVencExperiencia { get; set; }
        public bool? FlActive { get; set; }
        public int UserModified { get; set; }
        public DateTime DateModified { get; set; }
        /// <summary>
        /// Virtual so EF6 can lazy-load the collection.
        /// </summary>
        public virtual ICollection<Documento> Documentos { get; set; }
    }
}
