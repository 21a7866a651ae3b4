/*
 * Demo run that creates the SQLite schema from schema.sql when core-example.db is missing. It then
 * inserts a Loja and a Cargo, and an employee linked to both by the keys their Create calls
 * return. Last, it prints the employees from Get and those from the probation-ending query. Each
 * repository gets its own DBCore context, and nothing checks for existing rows, so every run
 * inserts the same three records again.
 */
using CORE.CrossCutting;
using CORE.Domain.Entities;
using CORE.Infrastructure;
using CORE.Infrastructure.Repositories;
using System;
using System.IO;

namespace CORE.Example
{
    public static class Program
    {
        public static void Main()
        {
            if (!File.Exists("core-example.db"))
            {
                new DBCore().Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            }

            var idLoja = new LojaRepository(new DBCore()).Create(new Loja { Nome = "Loja Centro", CNPJ = "12.345.678/0001-90", FlActive = true, DateModified = DateTime.Now });
            var idCargo = new CargoRepository(new DBCore()).Create(new Cargo { Nome = "Vendedor", FlActive = true, DateModified = DateTime.Now });

            var funcionarioRepository = new FuncionarioRepository(new DBCore());
            // The first probation end is today plus QtdDiaAvisoPrazoExperiencia minus 8. With the
            // default 10 that is two days ahead, inside the today-to-today-plus-9 range the tests
            // expect the probation query to report, so this employee appears in the second
            // listing.
            funcionarioRepository.Create(new Funcionario
            {
                Nome = "Maria Souza",
                NrCPF = "123.456.789-09",
                IdLoja = idLoja,
                IdCargo = idCargo,
                DtAdmissao = DateTime.Today.AddDays(-43),
                FimPrimeiroPeriodoExperiencia = DateTime.Today.AddDays(Parameter.QtdDiaAvisoPrazoExperiencia - 8),
                FlActive = true,
                DateModified = DateTime.Now
            });

            Console.WriteLine("Active employees:");
            foreach (var funcionario in funcionarioRepository.Get())
            {
                Console.WriteLine($"  {funcionario.IdFuncionario} {funcionario.Nome} (CPF {funcionario.NrCPF})");
            }

            Console.WriteLine($"Probation periods ending within {Parameter.QtdDiaAvisoPrazoExperiencia} days:");
            foreach (var funcionario in funcionarioRepository.PrazoDeExperienciaProximoDoVencimento(0))
            {
                Console.WriteLine($"  {funcionario.Nome}: {funcionario.FimPrimeiroPeriodoExperiencia:d}");
            }
        }
    }
}
