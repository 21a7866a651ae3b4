/*
 * Generic contract for entity classes: lookup by int key, full and filtered lists, create
 * returning the new key, edit, delete, and duplicate checks that return an entity.
 */
using System.Collections.Generic;

namespace CORE.Domain.Interfaces.Repositories
{
    public interface IRepositoryBase<T> where T : class
    {
        T GetById(int Id);
        List<T> Get();
        List<T> Get(T Entity);
        int Create(T Entity);
        void Edit(T Entity);
        T ValidateCreate(T Entity);
        T ValidateEdit(T Entity);
        void Delete(T Entity);
    }
}
