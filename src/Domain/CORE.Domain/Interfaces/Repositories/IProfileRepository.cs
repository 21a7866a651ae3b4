/*
 * Extends the generic repository with a boolean delete check for Profile rows.
 */
using CORE.Domain.Entities;

namespace CORE.Domain.Interfaces.Repositories
{
    public interface IProfileRepository : IRepositoryBase<Profile>
    {
        bool ValidateDelete(Profile Entity);
    }
}
