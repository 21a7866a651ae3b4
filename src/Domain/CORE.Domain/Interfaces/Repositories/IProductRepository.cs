/*
 * Product repository contract made only of the generic repository members.
 */
using CORE.Domain.Entities;

namespace CORE.Domain.Interfaces.Repositories
{
    public interface IProductRepository : IRepositoryBase<Product>
    {
    }
}
