/*
 * Reads and writes Cargo rows through the injected DBCore context, and every write calls
 * SaveChanges itself. The Validate methods only query. They return a conflicting row, or a flag
 * showing the id is still referenced, for callers to check before Create, Edit or Delete.
 */
using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace CORE.Infrastructure.Repositories
{
    public class CargoRepository : ICargoRepository
    {
        private DBCore _context;

        public CargoRepository(DBCore context)
        {
            _context = context;
        }

        public Cargo GetById(int idCargo)
        {
            return _context.Cargo.Where(x => x.IdCargo == idCargo).FirstOrDefault();
        }

        public List<Cargo> Get()
        {
            return _context.Cargo.Where(x => x.FlActive == true).ToList();
        }

        /// <summary>
        /// Each set field of the probe adds an AND filter. IdCargo 0, an empty Nome or a null
        /// FlActive leaves that criterion out, and Nome matches as a substring, so "Ger" finds
        /// "Gerente".
        /// </summary>
        public List<Cargo> Get(Cargo Cargo)
        {
            var result = _context.Cargo.AsQueryable();

            if (Cargo.IdCargo > 0) result = result.Where(x => x.IdCargo == Cargo.IdCargo);
            if (!string.IsNullOrEmpty(Cargo.Nome)) result = result.Where(x => x.Nome.Contains(Cargo.Nome));
            if (Cargo.FlActive.HasValue) result = result.Where(x => x.FlActive == Cargo.FlActive);

            return result.ToList();
        }

        /// <summary>
        /// Looks up the stored row by IdCargo and copies the editable fields onto it, so a row with
        /// that id must exist.
        /// </summary>
        public void Edit(Cargo Cargo)
        {
            var edit = _context.Cargo.Where(x => x.IdCargo == Cargo.IdCargo).FirstOrDefault();

            edit.FlActive = Cargo.FlActive;
            edit.Nome = Cargo.Nome;
            edit.IdTempoExperienciar = Cargo.IdTempoExperienciar;
            edit.UserModified = Cargo.UserModified;
            edit.DateModified = Cargo.DateModified;

            _context.SaveChanges();
        }

        /// <summary>
        /// Finds another row, with a different id, that has the same name and active flag; null
        /// means the name is free.
        /// </summary>
        public Cargo ValidateEdit(Cargo Cargo)
        {
            return _context.Cargo.Where(x => x.FlActive == Cargo.FlActive && x.IdCargo != Cargo.IdCargo && x.Nome == Cargo.Nome).FirstOrDefault();
        }

        public Cargo ValidateCreate(Cargo Cargo)
        {
            return _context.Cargo.Where(x => x.FlActive == Cargo.FlActive && x.Nome == Cargo.Nome).FirstOrDefault();
        }

        /// <summary>
        /// True while any row in the CUSTOMER set still carries this IdCargo.
        /// </summary>
        public bool ValidateDelete(Cargo Cargo)
        {
            return _context.CUSTOMER.Any(x => x.IdCargo == Cargo.IdCargo);
        }

        public int Create(Cargo Entity)
        {
            _context.Cargo.Add(Entity);
            _context.SaveChanges();

            // Read after SaveChanges, so a store-generated key is already filled in.
            return Entity.IdCargo;
        }

        public void Delete(Cargo Entity)
        {
            _context.Entry(Entity).State = System.Data.Entity.EntityState.Deleted;
            _context.SaveChanges();
        }
    }
}
