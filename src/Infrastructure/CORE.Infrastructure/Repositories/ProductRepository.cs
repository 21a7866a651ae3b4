/*
 * Persists Product rows through the shared DBCore context. It offers create, delete, a partial
 * update, an active-only list, a filtered search and name-uniqueness checks. Each write method
 * saves immediately.
 */
using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace CORE.Infrastructure.Repositories
{
    public class ProductRepository : IProductRepository
    {
        private DBCore _context;
        public ProductRepository(DBCore context)
        {
            _context = context;
        }

        public int Create(Product Entity)
        {
            // SaveChanges must run before IdProduct is read, so that a database-generated key has
            // been filled in.
            _context.Product.Add(Entity);
            _context.SaveChanges();
            return Entity.IdProduct;
        }

        public void Delete(Product Entity)
        {
            // Marking the entry Deleted attaches a detached entity, so only its key needs to be
            // set for SaveChanges to remove the row.
            _context.Entry(Entity).State = System.Data.Entity.EntityState.Deleted;
            _context.SaveChanges();
        }

        public void Edit(Product Entity)
        {
            // Loads the tracked row by id and overwrites only FlActive, Name and the modification
            // stamp.
            var product = _context.Product.FirstOrDefault(x => x.IdProduct == Entity.IdProduct);
            product.FlActive = Entity.FlActive;
            product.Name = Entity.Name;
            product.DateModified = Entity.DateModified;
            product.UserModified = Entity.UserModified;
            _context.SaveChanges();
        }

        public List<Product> Get()
        {
            return _context.Product.Where(x => x.FlActive == true).ToList();
        }

        /// <summary>
        /// Filters are applied only when given: FlActive when it has a value, the id when it is
        /// above zero, and Name as a substring when it is non-empty. An empty filter therefore
        /// lists all products, active and inactive.
        /// </summary>
        public List<Product> Get(Product Entity)
        {
            var query = _context.Product.AsQueryable();

            if (Entity.FlActive.HasValue) { query = query.Where(x => x.FlActive == Entity.FlActive); }
            if (Entity.IdProduct > 0) { query = query.Where(x => x.IdProduct == Entity.IdProduct); }
            if (!string.IsNullOrEmpty(Entity.Name)) { query = query.Where(x => x.Name.Contains(Entity.Name)); }

            return query.ToList();
        }

        public Product GetById(int Id)
        {
            return _context.Product.FirstOrDefault(x => x.IdProduct == Id);
        }

        public Product ValidateCreate(Product Entity)
        {
            // Returns the first product with the same Name and FlActive. A non-null result signals
            // a name already in use.
            return _context.Product.Where(x => x.FlActive == Entity.FlActive && x.Name == Entity.Name).FirstOrDefault();
        }

        public Product ValidateEdit(Product Entity)
        {
            // The own-id exclusion lets a product keep its current Name on edit. Only a different
            // row with the same Name and FlActive is returned.
            return _context.Product.Where(x => x.FlActive == Entity.FlActive && x.IdProduct != Entity.IdProduct && x.Name == Entity.Name).FirstOrDefault();
        }
    }
}
