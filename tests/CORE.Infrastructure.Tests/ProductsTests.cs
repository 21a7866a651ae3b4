/*
 * xUnit tests running ProductRepository and ProductTypeRepository through create, lookup, filtered
 * list, duplicate-name checks, edit and delete on the database that TestDatabase.Ensure prepares.
 * Each test works only with the keys its own Create calls return and deletes its rows at the end.
 */
using CORE.Domain.Entities;
using CORE.Infrastructure.Repositories;
using Xunit;

namespace CORE.Infrastructure.Tests
{
    public class ProductsTests
    {
        [Fact]
        public void Product_FindsEditsGuardsNameThenDeletes()
        {
            TestDatabase.Ensure();
            var repository = new ProductRepository(new DBCore());
            var idCamisa = repository.Create(new Product { Name = "Camisa", FlActive = true });
            var idCalca = repository.Create(new Product { Name = "Calca", FlActive = true });

            Assert.Equal("Camisa", repository.GetById(idCamisa).Name);
            Assert.Contains(repository.Get(), x => x.IdProduct == idCalca);
            // The fragment Calc must match Calca alone, so the filter compares part of Name, and
            // Camisa is not a match.
            Assert.Equal(idCalca, Assert.Single(repository.Get(new Product { Name = "Calc", FlActive = true })).IdProduct);
            // A non-null result means a clash: it is the row already holding the name.
            Assert.Equal(idCamisa, repository.ValidateCreate(new Product { Name = "Camisa", FlActive = true }).IdProduct);
            // Renaming the Calca row to Camisa is reported as clashing with the Camisa row.
            Assert.Equal(idCamisa, repository.ValidateEdit(new Product { IdProduct = idCalca, Name = "Camisa", FlActive = true }).IdProduct);

            // Edit takes a new instance carrying only the key and the new values, not one loaded
            // first.
            repository.Edit(new Product { IdProduct = idCalca, Name = "Calca Jeans", FlActive = false });
            Assert.Equal("Calca Jeans", repository.GetById(idCalca).Name);

            repository.Delete(repository.GetById(idCamisa));
            repository.Delete(repository.GetById(idCalca));
            // A deleted key yields null from GetById, not an exception.
            Assert.Null(repository.GetById(idCamisa));
        }

        [Fact]
        public void ProductType_FindsEditsGuardsNameThenDeletes()
        {
            TestDatabase.Ensure();
            var repository = new ProductTypeRepository(new DBCore());
            var idVestuario = repository.Create(new ProductType { Name = "Vestuario", FlActive = true });
            var idCalcado = repository.Create(new ProductType { Name = "Calcado", FlActive = true });

            Assert.Equal("Vestuario", repository.GetById(idVestuario).Name);
            Assert.Contains(repository.Get(), x => x.IdProductType == idCalcado);
            // Filtering on the key alone returns just that row.
            Assert.Equal(idCalcado, Assert.Single(repository.Get(new ProductType { IdProductType = idCalcado })).IdProductType);
            Assert.Equal(idVestuario, repository.ValidateCreate(new ProductType { Name = "Vestuario", FlActive = true }).IdProductType);
            Assert.Equal(idVestuario, repository.ValidateEdit(new ProductType { IdProductType = idCalcado, Name = "Vestuario", FlActive = true }).IdProductType);

            repository.Edit(new ProductType { IdProductType = idCalcado, Name = "Calcados", FlActive = true });
            Assert.Equal("Calcados", repository.GetById(idCalcado).Name);

            repository.Delete(repository.GetById(idVestuario));
            repository.Delete(repository.GetById(idCalcado));
            Assert.Null(repository.GetById(idVestuario));
        }
    }
}
