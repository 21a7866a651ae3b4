/*
 * Standalone MAP contract with the generic repository's lookup, lists, create, edit and duplicate
 * checks, but with no delete member.
 */
using CORE.Domain.Entities;
using System.Collections.Generic;

namespace CORE.Domain.Interfaces.Repositories
{
    public interface IMapRepository
    {
        MAP GetMapById(int idMap);
        List<MAP> GetMap();
        List<MAP> GetMap(MAP map);
        int Create(MAP map);
        void Edit(MAP map);
        MAP ValidateCreate(MAP map);
        MAP ValidateEdit(MAP map);
    }
}
