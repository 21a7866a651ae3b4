/*
 * Stores and queries ProductType rows on the shared DBCore context. It supports keyed lookup, an
 * active-only list, a criteria search, create, partial update and delete. It also has two checks
 * that find another row with the same Name and FlActive before a create or an edit is saved.
 */
using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace CORE.Infrastructure.Repositories
{
    public class ProductTypeRepository : IProductTypeRepository
    {
        private DBCore _context;
        public ProductTypeRepository(DBCore context)
        {
            _context = context;
        }

        public int Create(ProductType Entity)
        {
            // SaveChanges is called before the key is returned, so a database-generated
            // IdProductType is already set on Entity.
            _context.ProductType.Add(Entity);
            _context.SaveChanges();
            return Entity.IdProductType;
        }

        public void Delete(ProductType Entity)
        {
            // Entity Framework attaches an untracked entity when its state is set, and the delete
            // is issued by key.
            _context.Entry(Entity).State = System.Data.Entity.EntityState.Deleted;
            _context.SaveChanges();
        }

        public void Edit(ProductType Entity)
        {
            // Writes only FlActive, Name and the modification fields onto the loaded row, leaving
            // the other columns as stored.
            var productType = _context.ProductType.FirstOrDefault(x => x.IdProductType == Entity.IdProductType);
            productType.FlActive = Entity.FlActive;
            productType.Name = Entity.Name;
            productType.DateModified = Entity.DateModified;
            productType.UserModified = Entity.UserModified;
            _context.SaveChanges();
        }

        public List<ProductType> Get()
        {
            return _context.ProductType.Where(x => x.FlActive == true).ToList();
        }

        /// <summary>
        /// Each criterion narrows the query only when set, and the criteria combine with AND. For
        /// example, Name "bebida" with FlActive false returns the inactive types whose Name
        /// contains "bebida", while a blank filter returns all types.
        /// </summary>
        public List<ProductType> Get(ProductType Entity)
        {
            var query = _context.ProductType.AsQueryable();

            if (Entity.FlActive.HasValue) { query = query.Where(x => x.FlActive == Entity.FlActive); }
            if (Entity.IdProductType > 0) { query = query.Where(x => x.IdProductType == Entity.IdProductType); }
            if (!string.IsNullOrEmpty(Entity.Name)) { query = query.Where(x => x.Name.Contains(Entity.Name)); }

            return query.ToList();
        }

        public ProductType GetById(int Id)
        {
            // Null when no type has this id.
            return _context.ProductType.FirstOrDefault(x => x.IdProductType == Id);
        }

        public ProductType ValidateCreate(ProductType Entity)
        {
            // Matches Name exactly, unlike the substring search, and also requires an equal
            // FlActive.
            return _context.ProductType.Where(x => x.FlActive == Entity.FlActive && x.Name == Entity.Name).FirstOrDefault();
        }

        public ProductType ValidateEdit(ProductType Entity)
        {
            // Skips the row being edited, so only a duplicate Name on another row with the same
            // FlActive is reported.
            return _context.ProductType.Where(x => x.FlActive == Entity.FlActive && x.IdProductType != Entity.IdProductType && x.Name == Entity.Name).FirstOrDefault();
        }
    }
}
