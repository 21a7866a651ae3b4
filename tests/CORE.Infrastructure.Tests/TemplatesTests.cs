/*
 * xUnit tests for the Form, MAP and PAGE repositories: lookup, filtered lists, duplicate checks
 * and edits, plus delete for forms and listing pages by their MAP. The MAP and PAGE contracts have
 * no delete, so the rows those two tests create stay in the database. Their asserts rely on the
 * fresh keys Create returns.
 */
using CORE.Domain.Entities;
using CORE.Infrastructure.Repositories;
using Xunit;

namespace CORE.Infrastructure.Tests
{
    public class TemplatesTests
    {
        [Fact]
        public void Form_FindsEditsGuardsDescricaoThenDeletes()
        {
            TestDatabase.Ensure();
            var repository = new FormRepository(new DBCore());
            var idLojas = repository.Create(new Form { Name = "Lojas", Descricao = "Cadastro de lojas", Icon = "store", FlActive = true });
            var idCargos = repository.Create(new Form { Name = "Cargos", Descricao = "Cadastro de cargos", Icon = "badge", FlActive = true });

            Assert.Equal("Lojas", repository.GetById(idLojas).Name);
            Assert.Contains(repository.Get(), x => x.IdForm == idCargos);
            // Only Icon is set, and it picks out the Cargos form alone.
            Assert.Equal(idCargos, Assert.Single(repository.Get(new Form { Icon = "badge" })).IdForm);
            // The candidate carries just Descricao, so the clash is found on that field and the
            // existing form is returned.
            Assert.Equal(idLojas, repository.ValidateCreate(new Form { Descricao = "Cadastro de lojas", FlActive = true }).IdForm);
            Assert.Equal(idLojas, repository.ValidateEdit(new Form { IdForm = idCargos, Descricao = "Cadastro de lojas", FlActive = true }).IdForm);

            // Edit sends all fields; the changed Icon is read back by key.
            repository.Edit(new Form { IdForm = idCargos, Name = "Cargos", Descricao = "Cargos e salarios", Icon = "work", FlActive = true });
            Assert.Equal("work", repository.GetById(idCargos).Icon);

            // Both forms are deleted, after which GetById returns null.
            repository.Delete(repository.GetById(idLojas));
            repository.Delete(repository.GetById(idCargos));
            Assert.Null(repository.GetById(idLojas));
        }

        [Fact]
        public void Map_FindsEditsGuardsName()
        {
            TestDatabase.Ensure();
            var repository = new MapRepository(new DBCore());
            var idCadastros = repository.Create(new MAP { Name = "Cadastros", FlActive = true });
            var idRelatorios = repository.Create(new MAP { Name = "Relatorios", FlActive = true });

            Assert.Equal("Cadastros", repository.GetMapById(idCadastros).Name);
            Assert.Contains(repository.GetMap(), x => x.IdMap == idRelatorios);
            // Key and name fragment are both set, and the single result is that MAP.
            Assert.Equal(idRelatorios, Assert.Single(repository.GetMap(new MAP { IdMap = idRelatorios, Name = "Relat" })).IdMap);
            // Duplicate names are reported with the existing MAP, both on create and when renaming
            // another row.
            Assert.Equal(idCadastros, repository.ValidateCreate(new MAP { Name = "Cadastros", FlActive = true }).IdMap);
            Assert.Equal(idCadastros, repository.ValidateEdit(new MAP { IdMap = idRelatorios, Name = "Cadastros", FlActive = true }).IdMap);

            // The MAP is made inactive, yet GetMapById still returns it by key.
            repository.Edit(new MAP { IdMap = idRelatorios, Name = "Relatorios RH", FlActive = false });
            Assert.Equal("Relatorios RH", repository.GetMapById(idRelatorios).Name);
        }

        [Fact]
        public void Page_FindsByMapEditsGuardsName()
        {
            TestDatabase.Ensure();
            var mapRepository = new MapRepository(new DBCore());
            var idMapRh = mapRepository.Create(new MAP { Name = "Mapa RH", FlActive = true });
            var idMapVendas = mapRepository.Create(new MAP { Name = "Mapa Vendas", FlActive = true });
            var repository = new PageRepository(new DBCore());
            // Two pages go under the RH map and one under the Vendas map.
            var idFuncionarios = repository.Create(new PAGE { IdMap = idMapRh, Name = "Funcionarios", FlActive = true });
            var idDocumentos = repository.Create(new PAGE { IdMap = idMapRh, Name = "Documentos", FlActive = true });
            var idPedidos = repository.Create(new PAGE { IdMap = idMapVendas, Name = "Pedidos", FlActive = true });

            Assert.Equal("Funcionarios", repository.GetPageById(idFuncionarios).Name);
            Assert.Contains(repository.GetPage(), x => x.IdPage == idPedidos);
            // The name filter matches only the Documentos page; Funcionarios and Pedidos do not.
            Assert.Equal(idDocumentos, Assert.Single(repository.GetPage(new PAGE { Name = "Documentos" })).IdPage);
            // Assert.Equal on sequences compares order, so GetPageByIdMap must return the RH map's
            // two pages in creation order and leave out the Vendas page; the map is new, so no
            // other pages sit under it.
            Assert.Equal(new[] { idFuncionarios, idDocumentos }, repository.GetPageByIdMap(idMapRh).ConvertAll(x => x.IdPage));
            Assert.Equal(idFuncionarios, repository.ValidateCreate(new PAGE { Name = "Funcionarios", FlActive = true }).IdPage);
            // Renaming Documentos to Funcionarios clashes with the Funcionarios page.
            Assert.Equal(idFuncionarios, repository.ValidateEdit(new PAGE { IdPage = idDocumentos, Name = "Funcionarios", FlActive = true }).IdPage);

            repository.Edit(new PAGE { IdPage = idDocumentos, Name = "Documentos RH", FlActive = true });
            Assert.Equal("Documentos RH", repository.GetPageById(idDocumentos).Name);
        }
    }
}
