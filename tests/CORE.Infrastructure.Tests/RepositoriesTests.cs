/*
 * xUnit tests exercising the Loja, Cargo, Funcionario and Documento repositories and the
 * probation-ending query against the database that TestDatabase.Ensure prepares. Each test creates
 * its own rows, asserts on them by the keys Create returns, and deletes them at the end. Rows that
 * point at others, such as employees and documents, are removed before the rows they reference.
 * Several steps load through a separate DBCore so values come from the database rather than from
 * an entity tracked by the repository's own context.
 */
using CORE.CrossCutting;
using CORE.Domain.Entities;
using CORE.Infrastructure.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace CORE.Infrastructure.Tests
{
    public class RepositoriesTests
    {
        [Fact]
        public void Loja_FindsEditsGuardsCnpjAndUseThenDeletes()
        {
            TestDatabase.Ensure();
            var repository = new LojaRepository(new DBCore());
            var idCentro = repository.Create(new Loja { Nome = "Loja Centro", CNPJ = "11.111.111/0001-11", FlActive = true });
            var idNorte = repository.Create(new Loja { Nome = "Loja Norte", CNPJ = "22.222.222/0001-22", FlActive = true });

            Assert.Equal("Loja Centro", repository.GetById(idCentro).Nome);
            Assert.Contains(repository.Get(), x => x.IdLoja == idNorte);
            // Only the CNPJ fragment is set; it matches Loja Norte alone, so the filter compares
            // part of CNPJ.
            Assert.Equal(idNorte, Assert.Single(repository.Get(new Loja { CNPJ = "22.222.222" })).IdLoja);
            // The candidate has no name, so the clash is found on CNPJ and the existing owner of
            // that CNPJ is returned.
            Assert.Equal(idCentro, repository.ValidateCreate(new Loja { CNPJ = "11.111.111/0001-11", FlActive = true }).IdLoja);
            Assert.Equal(idCentro, repository.ValidateEdit(new Loja { IdLoja = idNorte, CNPJ = "11.111.111/0001-11", FlActive = true }).IdLoja);
            // Keeping its own CNPJ is not a clash, because the row under edit is not compared with
            // itself.
            Assert.Null(repository.ValidateEdit(new Loja { IdLoja = idCentro, CNPJ = "11.111.111/0001-11", FlActive = true }));

            // Edit sets FlActive false; GetById still finds the row, but Get no longer lists it,
            // so Get leaves out rows marked inactive.
            repository.Edit(new Loja { IdLoja = idNorte, Nome = "Loja Norte II", CNPJ = "22.222.222/0001-22", FlActive = false });
            Assert.Equal("Loja Norte II", repository.GetById(idNorte).Nome);
            Assert.DoesNotContain(repository.Get(), x => x.IdLoja == idNorte);

            // ValidateDelete is false while no employee points at this Loja and turns true once
            // one does, so true means the Loja is in use.
            Assert.False(repository.ValidateDelete(new Loja { IdLoja = idCentro }));
            var funcionarioRepository = new FuncionarioRepository(new DBCore());
            var idFuncionario = funcionarioRepository.Create(new Funcionario { Nome = "Ana Loja", IdLoja = idCentro, FlActive = true });
            Assert.True(repository.ValidateDelete(new Loja { IdLoja = idCentro }));

            funcionarioRepository.Delete(funcionarioRepository.GetById(idFuncionario));
            repository.Delete(repository.GetById(idCentro));
            repository.Delete(repository.GetById(idNorte));
            Assert.Null(repository.GetById(idCentro));
        }

        [Fact]
        public void Cargo_FindsEditsGuardsNameAndUseThenDeletes()
        {
            TestDatabase.Ensure();
            // One context is shared with the repository so that Local, which holds this context's
            // tracked entities, shows Create adding through the context it was given.
            var context = new DBCore();
            var repository = new CargoRepository(context);
            var idVendedor = repository.Create(new Cargo { Nome = "Vendedor", FlActive = true });
            Assert.Contains(context.Cargo.Local, x => x.IdCargo == idVendedor);
            var idGerente = repository.Create(new Cargo { Nome = "Gerente", FlActive = true });

            Assert.Equal("Vendedor", repository.GetById(idVendedor).Nome);
            Assert.Contains(repository.Get(), x => x.IdCargo == idGerente);
            Assert.Equal(idGerente, Assert.Single(repository.Get(new Cargo { Nome = "Geren", FlActive = true })).IdCargo);
            // The same name with an active candidate returns the existing row, while with FlActive
            // false the next line gets null, so the check depends on the candidate's FlActive and
            // not only on the name.
            Assert.Equal(idVendedor, repository.ValidateCreate(new Cargo { Nome = "Vendedor", FlActive = true }).IdCargo);
            Assert.Null(repository.ValidateCreate(new Cargo { Nome = "Vendedor", FlActive = false }));
            Assert.Equal(idVendedor, repository.ValidateEdit(new Cargo { IdCargo = idGerente, Nome = "Vendedor", FlActive = true }).IdCargo);

            repository.Edit(new Cargo { IdCargo = idGerente, Nome = "Gerente Geral", IdTempoExperienciar = 2, FlActive = true });
            Assert.Equal(2, repository.GetById(idGerente).IdTempoExperienciar);

            var funcionarioRepository = new FuncionarioRepository(new DBCore());
            var idFuncionario = funcionarioRepository.Create(new Funcionario { Nome = "Rui Cargo", IdCargo = idGerente, FlActive = true });
            // Gerente has an employee and reports true; Vendedor has none and reports false.
            Assert.True(repository.ValidateDelete(new Cargo { IdCargo = idGerente }));
            Assert.False(repository.ValidateDelete(new Cargo { IdCargo = idVendedor }));

            funcionarioRepository.Delete(funcionarioRepository.GetById(idFuncionario));
            repository.Delete(repository.GetById(idVendedor));
            repository.Delete(repository.GetById(idGerente));
            Assert.Null(repository.GetById(idGerente));
        }

        [Fact]
        public void Funcionario_FindsEditsDismissesGuardsDocumentsAndDeletes()
        {
            TestDatabase.Ensure();
            var repository = new FuncionarioRepository(new DBCore());
            // Each employee gets its own CPF, Matricula and NrRG, the values the duplicate checks
            // below look at.
            var idJoao = repository.Create(new Funcionario { Nome = "Joao Pereira", NrCPF = "111.222.333-44", Matricula = "M-100", NrRG = "RG-100", DtAdmissao = DateTime.Today, FlActive = true });
            var idPaula = repository.Create(new Funcionario { Nome = "Paula Lima", NrCPF = "555.666.777-88", Matricula = "M-200", NrRG = "RG-200", DtAdmissao = DateTime.Today, FlActive = true });
            var documentoRepository = new DocumentoRepository(new DBCore());
            var idDocumento = documentoRepository.Create(new Documento { IdFuncionario = idJoao, Nome = "RG", Caminho = "docs/rg.pdf", FlActive = true });

            // A new context makes GetById read the employee from the database, and its Documentos
            // then holds the document linked by IdFuncionario.
            Assert.Equal("RG", Assert.Single(new FuncionarioRepository(new DBCore()).GetById(idJoao).Documentos).Nome);
            Assert.Contains(repository.Get(), x => x.IdFuncionario == idPaula);
            // A name fragment and a CPF fragment each match a single employee, so both filters
            // compare part of the value.
            Assert.Equal(idPaula, Assert.Single(repository.Get(new Funcionario { Nome = "Paula Li" })).IdFuncionario);
            Assert.Equal(idJoao, Assert.Single(repository.Get(new Funcionario { NrCPF = "111.222.333" })).IdFuncionario);

            // Only the CPF repeats here, yet the first employee is returned, so a repeated CPF
            // alone is a clash; with all three values new, the next line gets null.
            Assert.Equal(idJoao, repository.ValidateCreate(new Funcionario { NrCPF = "111.222.333-44", Matricula = "M-900", NrRG = "RG-900", FlActive = true }).IdFuncionario);
            Assert.Null(repository.ValidateCreate(new Funcionario { NrCPF = "999.999.999-99", Matricula = "M-900", NrRG = "RG-900", FlActive = true }));
            // The second employee keeps her own Matricula and NrRG but takes the first employee's
            // CPF, which clashes; the first employee keeping all his own values does not.
            Assert.Equal(idJoao, repository.ValidateEdit(new Funcionario { IdFuncionario = idPaula, NrCPF = "111.222.333-44", Matricula = "M-200", NrRG = "RG-200" }).IdFuncionario);
            Assert.Null(repository.ValidateEdit(new Funcionario { IdFuncionario = idJoao, NrCPF = "111.222.333-44", Matricula = "M-100", NrRG = "RG-100" }));

            var paula = new FuncionarioRepository(new DBCore()).GetById(idPaula);
            paula.DtCienteVencExperiencia = DateTime.Now;
            paula.UserCienteVencExperiencia = 0;
            // With UserCienteVencExperiencia 0 the acknowledgement date is not stored, as the null
            // on the next line shows.
            repository.Edit(paula);
            Assert.Null(repository.GetById(idPaula).DtCienteVencExperiencia);
            paula.UserCienteVencExperiencia = 7;
            paula.DtDemissao = DateTime.Today;
            // Now the user is 7 and a dismissal date is set, so the user and the acknowledgement
            // date are stored and the employee comes back with FlActive false.
            repository.Edit(paula);
            var demitida = repository.GetById(idPaula);
            Assert.Equal(7, demitida.UserCienteVencExperiencia);
            Assert.NotNull(demitida.DtCienteVencExperiencia);
            Assert.False(demitida.FlActive);

            // Assert.Throws needs exactly System.Exception, not a subclass; the empty Nome fails
            // the Required check and the message names the property.
            var erro = Assert.Throws<Exception>(() => new FuncionarioRepository(new DBCore()).Create(new Funcionario { Nome = "", FlActive = true }));
            Assert.Contains("Property: \"Nome\"", erro.Message);

            documentoRepository.Delete(documentoRepository.GetById(idDocumento));
            repository.Delete(repository.GetById(idJoao));
            repository.Delete(repository.GetById(idPaula));
            Assert.Null(repository.GetById(idJoao));
        }

        [Fact]
        public void Documento_FiltersByFuncionarioEditsAndDeletes()
        {
            TestDatabase.Ensure();
            var funcionarioRepository = new FuncionarioRepository(new DBCore());
            // Created with only a name, so IdLoja and IdCargo are stored as 0.
            var idFuncionario = funcionarioRepository.Create(new Funcionario { Nome = "Carla Docs", FlActive = true });
            var repository = new DocumentoRepository(new DBCore());
            var idCtps = repository.Create(new Documento { IdFuncionario = idFuncionario, Nome = "CTPS", Caminho = "docs/ctps.pdf", FlActive = true });
            var idCnh = repository.Create(new Documento { IdFuncionario = idFuncionario, Nome = "CNH", Caminho = "docs/cnh.pdf", FlActive = true });

            Assert.Equal("CTPS", repository.GetById(idCtps).Nome);
            Assert.Contains(repository.Get(), x => x.IdDocumento == idCnh);
            // With only IdFuncionario set, the filter returns both of this employee's documents;
            // the unset fields do not narrow it.
            Assert.Equal(2, repository.Get(new Documento { IdFuncionario = idFuncionario }).Count);

            // Edit receives every field, replacing the stored Nome and Caminho.
            repository.Edit(new Documento { IdDocumento = idCnh, IdFuncionario = idFuncionario, Nome = "CNH 2026", Caminho = "docs/cnh-2026.pdf", FlActive = true });
            Assert.Equal("docs/cnh-2026.pdf", repository.GetById(idCnh).Caminho);

            repository.Delete(repository.GetById(idCtps));
            Assert.Equal(idCnh, Assert.Single(repository.Get(new Documento { IdFuncionario = idFuncionario })).IdDocumento);
            repository.Delete(repository.GetById(idCnh));
            funcionarioRepository.Delete(funcionarioRepository.GetById(idFuncionario));
        }

        [Fact]
        public void PrazoDeExperiencia_ListsActiveUnconfirmedEndingWithinWindowNotAcknowledgedToday()
        {
            TestDatabase.Ensure();
            var repository = new FuncionarioRepository(new DBCore());
            var hoje = DateTime.Today;
            // The window is read from Parameter so the dates follow a changed setting; with the
            // default 10 it covers today through today plus 9.
            var janela = Parameter.QtdDiaAvisoPrazoExperiencia;
            // Expected in the alert: a first period ending today, and a second ending in 2 days
            // even though the first ended 30 days ago. Also expected are a third period ending on
            // the window's last day and an employee acknowledged only yesterday.
            var listados = new List<int>
            {
                repository.Create(new Funcionario { Nome = "Primeiro", FimPrimeiroPeriodoExperiencia = hoje, FlActive = true }),
                repository.Create(new Funcionario { Nome = "Segundo", FimPrimeiroPeriodoExperiencia = hoje.AddDays(-30), FimSegundoPeriodoExperiencia = hoje.AddDays(2), FlActive = true }),
                repository.Create(new Funcionario { Nome = "Terceiro", FimTerceiroPeriodoExperiencia = hoje.AddDays(janela - 1), FlActive = true }),
                repository.Create(new Funcionario { Nome = "Ciente ontem", FimPrimeiroPeriodoExperiencia = hoje.AddDays(1), DtCienteVencExperiencia = hoje.AddDays(-1), FlActive = true })
            };
            // Expected absent: a date exactly the window away (today plus 10 by default), one that
            // ended yesterday, an Efetivado employee, an inactive one, and one acknowledged today.
            var fora = new List<int>
            {
                repository.Create(new Funcionario { Nome = "Mais tarde", FimPrimeiroPeriodoExperiencia = hoje.AddDays(janela), FlActive = true }),
                repository.Create(new Funcionario { Nome = "Vencido", FimPrimeiroPeriodoExperiencia = hoje.AddDays(-1), FlActive = true }),
                repository.Create(new Funcionario { Nome = "Efetivado", FimPrimeiroPeriodoExperiencia = hoje.AddDays(1), Efetivado = true, FlActive = true }),
                repository.Create(new Funcionario { Nome = "Inativo", FimPrimeiroPeriodoExperiencia = hoje.AddDays(1), FlActive = false }),
                repository.Create(new Funcionario { Nome = "Ciente hoje", FimPrimeiroPeriodoExperiencia = hoje.AddDays(1), DtCienteVencExperiencia = DateTime.Now, FlActive = true })
            };

            var alerta = repository.PrazoDeExperienciaProximoDoVencimento(0).Select(x => x.IdFuncionario).ToList();

            // Membership checks rather than equality, so matching rows left by other tests or runs
            // do not fail the test.
            Assert.All(listados, id => Assert.Contains(id, alerta));
            Assert.All(fora, id => Assert.DoesNotContain(id, alerta));
            foreach (var id in listados.Concat(fora)) repository.Delete(repository.GetById(id));
        }
    }
}
