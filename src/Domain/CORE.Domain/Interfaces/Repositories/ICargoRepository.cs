/*
 * Extends the generic repository with a boolean delete check for Cargo rows.
 */
using CORE.Domain.Entities;

namespace CORE.Domain.Interfaces.Repositories
{
    public interface ICargoRepository : IRepositoryBase<Cargo>
    {
        bool ValidateDelete(Cargo Cargo);
    }
}
