/*
 * Extends the generic repository with a boolean delete check for Loja rows.
 */
using CORE.Domain.Entities;

namespace CORE.Domain.Interfaces.Repositories
{
    public interface ILojaRepository : IRepositoryBase<Loja>
    {
        bool ValidateDelete(Loja Entity);
    }
}
