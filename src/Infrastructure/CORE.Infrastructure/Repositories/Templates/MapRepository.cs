using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Collections.Generic;

namespace CORE.Infrastructure.Repositories
{
    public class MapRepository : IMapRepository
    {
        public int Create(MAP map)
        {
            throw new System.NotImplementedException();
        }

        public void Edit(MAP map)
        {
            throw new System.NotImplementedException();
        }

        public List<MAP> GetMap()
        {
            throw new System.NotImplementedException();
        }

        public List<MAP> GetMap(MAP map)
        {
            throw new System.NotImplementedException();
        }

        public MAP GetMapById(int idMap)
        {
            throw new System.NotImplementedException();
        }

        public MAP ValidateCreate(MAP map)
        {
            throw new System.NotImplementedException();
        }

        public MAP ValidateEdit(MAP map)
        {
            throw new System.NotImplementedException();
        }
    }
}
