/*
 * Stores and queries employee records, which are Funcionario entities held in the CUSTOMER set of
 * DBCore, and lists unconfirmed employees whose trial period ends soon. Writes go straight to
 * SaveChanges. Create and Edit turn Entity Framework validation failures into a single Exception
 * whose message lists every entity and property error. The Validate methods look for a clashing
 * CPF, Matricula or RG and return the first clash or null, for callers to check before saving. The
 * expiry query filters partly in the database and partly in memory.
 */
using CORE.CrossCutting;
using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;

namespace CORE.Infrastructure.Repositories
{
    public class FuncionarioRepository : IFuncionarioRepository
    {
        private DBCore _context;

        public FuncionarioRepository(DBCore context)
        {
            _context = context;
        }

        public Funcionario GetById(int idFuncionario)
        {
            // The flag is set on the shared context and stays on for every later query through it.
            // The Include also loads Documentos eagerly.
            _context.Configuration.LazyLoadingEnabled = true;
            return _context.CUSTOMER.Include(x => x.Documentos).Where(x => x.IdFuncionario == idFuncionario).FirstOrDefault();
        }

        public List<Funcionario> Get()
        {
            return _context.CUSTOMER.Where(x => x.FlActive == true).ToList();
        }

        /// <summary>
        /// Builds one query from the probe. Each populated field adds an AND filter and text fields
        /// match as substrings. A null FlActive, IdFuncionario 0, empty strings and
        /// DateTime.MinValue dates leave their criterion out.
        /// </summary>
        public List<Funcionario> Get(Funcionario funcionario)
        {
            var result = _context.CUSTOMER.AsQueryable();
          
            if (funcionario.FlActive != null) result = result.Where(x => x.FlActive == funcionario.FlActive);
            if (funcionario.IdFuncionario > 0) result = result.Where(x => x.IdFuncionario == funcionario.IdFuncionario);
            if (!String.IsNullOrEmpty(funcionario.NrCPF)) result = result.Where(x => x.NrCPF.Contains(funcionario.NrCPF));
            if (!String.IsNullOrEmpty(funcionario.Email)) result = result.Where(x => x.Email.Contains(funcionario.Email));
            if (!String.IsNullOrEmpty(funcionario.Nome)) result = result.Where(x => x.Nome.Contains(funcionario.Nome));
            if (!String.IsNullOrEmpty(funcionario.NrRG)) result = result.Where(x => x.NrRG.Contains(funcionario.NrRG));
            if (!String.IsNullOrEmpty(funcionario.Matricula)) result = result.Where(x => x.Matricula.Contains(funcionario.Matricula));
            // DateTime.MinValue is treated as an admission date that was not given.
            if (funcionario.DtAdmissao != DateTime.MinValue) result = result.Where(x => x.DtAdmissao == funcionario.DtAdmissao);
            if (funcionario.DtDemissao != null && funcionario.DtDemissao != DateTime.MinValue) result = result.Where(x => x.DtDemissao == funcionario.DtDemissao);

            return result.ToList();
        }

        public int Create(Funcionario funcionario)
        {
            try
            {
                _context.CUSTOMER.Add(funcionario);
                _context.SaveChanges();

                // Read after SaveChanges, so a store-generated key is already set.
                return funcionario.IdFuncionario;

            }
            catch (DbEntityValidationException e)
            {
                // Flattens each failing entity into a header line followed by one line per
                // property error, then joins them with commas. For one bad field the message reads
                // like '<now>: Entity of type "Funcionario" in state "Added" has the following
                // validation errors:,- Property: "Nome", Error: "..."'.
                var newException = new List<String>();
                foreach (var eve in e.EntityValidationErrors)
                {
                    newException.Add(String.Format("{0}: Entity of type \"{1}\" in state \"{2}\" has the following validation errors:", DateTime.Now, eve.Entry.Entity.GetType().Name, eve.Entry.State));
                    foreach (var ve in eve.ValidationErrors)
                    {
                        newException.Add(String.Format("- Property: \"{0}\", Error: \"{1}\"", ve.PropertyName, ve.ErrorMessage));
                    }
                }
                throw new Exception(string.Join(",", newException));
            }
        }

        public void Edit(Funcionario funcionario)
        {
            try
            {
                // Overwrites the tracked row field by field from the incoming object. Documentos
                // is not copied, and a row with this id must exist.
                var edit = _context.CUSTOMER.Where(x => x.IdFuncionario == funcionario.IdFuncionario).FirstOrDefault();

                edit.Banco = funcionario.Banco;
                edit.Agencia = funcionario.Agencia;
                edit.Conta = funcionario.Conta;
                edit.IdTipoConta = funcionario.IdTipoConta;
                edit.Cep = funcionario.Cep;
                edit.Logradouro = funcionario.Logradouro;
                edit.Numero = funcionario.Numero;
                edit.Bairro = funcionario.Bairro;
                edit.Cidade = funcionario.Cidade;
                edit.IdEstado = funcionario.IdEstado;
                edit.IdSexo = funcionario.IdSexo;
                edit.IdEstadoCivil = funcionario.IdEstadoCivil;
                edit.NrCPF = funcionario.NrCPF;
                edit.DtEmissaoCPF = funcionario.DtEmissaoCPF;
                edit.NrRG = funcionario.NrRG;
                edit.NrPisNrPasep = funcionario.NrPisNrPasep;
                edit.NrCTPS = funcionario.NrCTPS;
                edit.SerieCTPS = funcionario.SerieCTPS;
                edit.UfCTPS = funcionario.UfCTPS;
                edit.DtEmissaoCTPS = funcionario.DtEmissaoCTPS;
                edit.NrTituloEleitoral = funcionario.NrTituloEleitoral;
                edit.NrCertificadoReservista = funcionario.NrCertificadoReservista;
                edit.NrCNH = funcionario.NrCNH;
                edit.DtPrimeiraCNH = funcionario.DtPrimeiraCNH;
                edit.DtVencimentoCNH = funcionario.DtVencimentoCNH;
                edit.NrTelefone = funcionario.NrTelefone;
                edit.NrCelular = funcionario.NrCelular;
                edit.Email = funcionario.Email;
                edit.IdFuncionario = funcionario.IdFuncionario;
                edit.Nome = funcionario.Nome;
                edit.Matricula = funcionario.Matricula;
                edit.NomePai = funcionario.NomePai;
                edit.NomeMae = funcionario.NomeMae;
                edit.DtNascimento = funcionario.DtNascimento;
                edit.Nacionalidade = funcionario.Nacionalidade;
                edit.Naturalidade = funcionario.Naturalidade;
                edit.DtAdmissao = funcionario.DtAdmissao;
                edit.Efetivado = funcionario.Efetivado;
                edit.FimPrimeiroPeriodoExperiencia = funcionario.FimPrimeiroPeriodoExperiencia;
                edit.FimSegundoPeriodoExperiencia = funcionario.FimSegundoPeriodoExperiencia;
                edit.FimTerceiroPeriodoExperiencia = funcionario.FimTerceiroPeriodoExperiencia;

                // Any dismissal date forces the record inactive, whatever FlActive the caller
                // sent.
                if (funcionario.DtDemissao != null) edit.FlActive = false;
                else edit.FlActive = funcionario.FlActive;

                edit.DtDemissao = funcionario.DtDemissao;
                edit.SalarioBase = funcionario.SalarioBase;
                edit.IdCargo = funcionario.IdCargo;
                edit.IdLoja = funcionario.IdLoja;
                edit.IdCategoriaHabilitacao = funcionario.IdCategoriaHabilitacao;
                edit.DateModified = funcionario.DateModified;
                edit.UserModified = funcionario.UserModified;

                // The acknowledgment pair is overwritten only when a positive user id comes with
                // it, so ordinary edits keep the stored acknowledgment.
                if (funcionario.UserCienteVencExperiencia != null && funcionario.UserCienteVencExperiencia > 0)
                {
                    edit.DtCienteVencExperiencia = funcionario.DtCienteVencExperiencia;
                    edit.UserCienteVencExperiencia = funcionario.UserCienteVencExperiencia;
                }

                _context.SaveChanges();

            }
            catch (DbEntityValidationException e)
            {
                // Flattens validation errors the same way as Create.
                var newException = new List<String>();
                foreach (var eve in e.EntityValidationErrors)
                {
                    newException.Add(String.Format("{0}: Entity of type \"{1}\" in state \"{2}\" has the following validation errors:", DateTime.Now, eve.Entry.Entity.GetType().Name, eve.Entry.State));
                    foreach (var ve in eve.ValidationErrors)
                    {
                        newException.Add(String.Format("- Property: \"{0}\", Error: \"{1}\"", ve.PropertyName, ve.ErrorMessage));
                    }
                }
                throw new Exception(string.Join(",", newException));
            }
        }

        /// <summary>
        /// Looks only at active rows other than this one and returns the first whose CPF, Matricula
        /// or RG equals the candidate's; null means no clash.
        /// </summary>
        public Funcionario ValidateEdit(Funcionario funcionario)
        {
            return _context.CUSTOMER.Where(x => x.FlActive == true && x.IdFuncionario != funcionario.IdFuncionario && (x.NrCPF == funcionario.NrCPF || x.Matricula == funcionario.Matricula || x.NrRG == funcionario.NrRG)).FirstOrDefault();
        }

        public Funcionario ValidateCreate(Funcionario funcionario)
        {
            // Unlike ValidateEdit, compares against rows with the candidate's own FlActive value
            // rather than only active rows.
            return _context.CUSTOMER.Where(x => x.FlActive == funcionario.FlActive && (x.NrCPF == funcionario.NrCPF || x.Matricula == funcionario.Matricula || x.NrRG == funcionario.NrRG)).FirstOrDefault();
        }

        public void Delete(Funcionario funcionario)
        {
            // Setting the entry state attaches a detached instance and marks it for deletion, and
            // SaveChanges then issues the delete.
            _context.Entry(funcionario).State = EntityState.Deleted;
            _context.SaveChanges();
        }

        public List<Funcionario> PrazoDeExperienciaProximoDoVencimento(int idCompany)
        {
            // Start of today; the day differences below are measured from this midnight.
            var dtCorrenteInicio = DateTime.Now.Date;
            // Tomorrow's midnight minus one minute, which is 23:59 today. Together with the start
            // it bounds today's acknowledgments.
            var dtCorrenteFim = DateTime.Now.AddDays(1).Date.AddMinutes(-1);

            // The database returns active, not yet confirmed rows, and the date tests run in
            // memory on the loaded list. A period end qualifies when its whole-day distance from
            // today's midnight is at least 0 and below Parameter.QtdDiaAvisoPrazoExperiencia. With
            // a limit of 5, an end 3 days ahead gives Days 3 and is listed, while one 5 days ahead
            // or one at yesterday's midnight (-1) is not. One qualifying period out of the three
            // is enough, unless an acknowledgment was recorded between 00:00 and 23:59 today.
            return _context.CUSTOMER.Where(p => p.FlActive == true && p.Efetivado == false).ToList().Where(x =>
                ((x.FimPrimeiroPeriodoExperiencia != null && (x.FimPrimeiroPeriodoExperiencia - dtCorrenteInicio).Value.Days < Parameter.QtdDiaAvisoPrazoExperiencia && (x.FimPrimeiroPeriodoExperiencia - dtCorrenteInicio).Value.Days >= 0)
                || (x.FimSegundoPeriodoExperiencia != null && (x.FimSegundoPeriodoExperiencia - dtCorrenteInicio).Value.Days < Parameter.QtdDiaAvisoPrazoExperiencia && (x.FimSegundoPeriodoExperiencia - dtCorrenteInicio).Value.Days >= 0)
                || (x.FimTerceiroPeriodoExperiencia != null && (x.FimTerceiroPeriodoExperiencia - dtCorrenteInicio).Value.Days < Parameter.QtdDiaAvisoPrazoExperiencia && (x.FimTerceiroPeriodoExperiencia - dtCorrenteInicio).Value.Days >= 0)) &&
                (x.DtCienteVencExperiencia == null || !(x.DtCienteVencExperiencia <= dtCorrenteFim && x.DtCienteVencExperiencia >= dtCorrenteInicio))
            ).ToList();
        }
    }
}
