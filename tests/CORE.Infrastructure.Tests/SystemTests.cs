/*
 * xUnit tests for the Profile and configuration repositories. The profile test covers lookup,
 * filtering, duplicate-name checks, edit, the delete check driven by User rows, and delete. The
 * configuration test edits the stored record and reads it back.
 */
using CORE.Domain.Entities;
using CORE.Infrastructure.Repositories;
using Xunit;

namespace CORE.Infrastructure.Tests
{
    public class SystemTests
    {
        [Fact]
        public void Profile_FindsEditsGuardsNameAndUserThenDeletes()
        {
            TestDatabase.Ensure();
            var repository = new ProfileRepository(new DBCore());
            var idAdmin = repository.Create(new Profile { Name = "Administrador", FlActive = true });
            var idRh = repository.Create(new Profile { Name = "Recursos Humanos", FlActive = true });

            Assert.Equal("Administrador", repository.GetById(idAdmin).Name);
            Assert.Contains(repository.Get(), x => x.IdProfile == idRh);
            // The fragment Recursos matches only the Recursos Humanos profile.
            Assert.Equal(idRh, Assert.Single(repository.Get(new Profile { Name = "Recursos" })).IdProfile);
            Assert.Equal(idAdmin, repository.ValidateCreate(new Profile { Name = "Administrador", FlActive = true }).IdProfile);
            Assert.Equal(idAdmin, repository.ValidateEdit(new Profile { IdProfile = idRh, Name = "Administrador" }).IdProfile);
            // A profile keeping its own name is not reported as clashing with itself.
            Assert.Null(repository.ValidateEdit(new Profile { IdProfile = idAdmin, Name = "Administrador" }));

            repository.Edit(new Profile { IdProfile = idRh, Name = "RH", FlActive = false });
            Assert.Equal("RH", repository.GetById(idRh).Name);

            // A User row pointing at Administrador is inserted directly through a context and
            // saved.
            var context = new DBCore();
            context.USER.Add(new User { IdProfile = idAdmin });
            context.SaveChanges();
            // ValidateDelete is true for the profile a User refers to and false for the
            // unreferenced one.
            Assert.True(repository.ValidateDelete(new Profile { IdProfile = idAdmin }));
            Assert.False(repository.ValidateDelete(new Profile { IdProfile = idRh }));

            // Only the unreferenced profile is deleted; Administrador and its User stay.
            repository.Delete(repository.GetById(idRh));
            Assert.Null(repository.GetById(idRh));
        }

        [Fact]
        public void Configuration_ReadsAndEditsNameAndColor()
        {
            TestDatabase.Ensure();
            // The existing record's key is taken so the edit below targets that record.
            var configuration = new ConfigurationRepository(new DBCore()).GetConfiguration();

            new ConfigurationRepository(new DBCore()).Edit(new ConfigurationSystem { IdConfigurationSystem = configuration.IdConfigurationSystem, Name = "CORE RH", ColorSystem = "#2E7D32" });

            var editada = new ConfigurationRepository(new DBCore()).GetConfiguration();
            Assert.Equal("CORE RH", editada.Name);
            Assert.Equal("#2E7D32", editada.ColorSystem);
        }
    }
}
