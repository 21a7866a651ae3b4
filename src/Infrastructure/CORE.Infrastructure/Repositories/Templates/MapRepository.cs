/*
 * Creates, updates and queries MAP rows through the shared DBCore context, and checks names for
 * uniqueness before saving. Create and Edit each commit right away.
 */
using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace CORE.Infrastructure.Repositories
{
    public class MapRepository : IMapRepository
    {
        private DBCore _context;
        public MapRepository(DBCore context)
        {
            _context = context;
        }

        public int Create(MAP map)
        {
            // The key is taken only after SaveChanges, once the database-generated IdMap has been
            // set on the entity.
            _context.MAP.Add(map);
            _context.SaveChanges();
            return map.IdMap;
        }

        public void Edit(MAP map)
        {
            // Loads the row by id and overwrites just FlActive, Name and the modification stamp.
            var mapQuery = _context.MAP.FirstOrDefault(x => x.IdMap == map.IdMap);
            mapQuery.FlActive = map.FlActive;
            mapQuery.Name = map.Name;
            mapQuery.DateModified = map.DateModified;
            mapQuery.UserModified = map.UserModified;
            _context.SaveChanges();
        }

        public List<MAP> GetMap()
        {
            return _context.MAP.Where(x => x.FlActive == true).ToList();
        }

        /// <summary>
        /// FlActive, IdMap and Name narrow the query only when set, and they combine with AND. An
        /// empty filter returns every map, whatever its active flag.
        /// </summary>
        public List<MAP> GetMap(MAP map)
        {
            var query = _context.MAP.AsQueryable();

            if (map.FlActive.HasValue) { query = query.Where(x => x.FlActive == map.FlActive); }
            if (map.IdMap > 0) { query = query.Where(x => x.IdMap == map.IdMap); }
            if (!string.IsNullOrEmpty(map.Name)) { query = query.Where(x => x.Name.Contains(map.Name)); }

            return query.ToList();
        }

        public MAP GetMapById(int idMap)
        {
            // Null when no map has this id.
            return _context.MAP.FirstOrDefault(x => x.IdMap == idMap);
        }

        public MAP ValidateCreate(MAP map)
        {
            // Returns the first map with the same Name and FlActive. A non-null result is a name
            // clash.
            return _context.MAP.Where(x => x.FlActive == map.FlActive && x.Name == map.Name).FirstOrDefault();
        }

        public MAP ValidateEdit(MAP map)
        {
            // The id exclusion keeps the map being edited from matching its own name.
            return _context.MAP.Where(x => x.FlActive == map.FlActive && x.IdMap != map.IdMap && x.Name == map.Name).FirstOrDefault();
        }
    }
}
