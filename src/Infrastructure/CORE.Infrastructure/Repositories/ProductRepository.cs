using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Collections.Generic;

namespace CORE.Infrastructure.Repositories
{
    public class ProductRepository : IProductRepository
    {
        public int Create(Product Entity)
        {
            throw new System.NotImplementedException();
        }

        public void Delete(Product Entity)
        {
            throw new System.NotImplementedException();
        }

        public void Edit(Product Entity)
        {
            throw new System.NotImplementedException();
        }

        public List<Product> Get()
        {
            throw new System.NotImplementedException();
        }

        public List<Product> Get(Product Entity)
        {
            throw new System.NotImplementedException();
        }

        public Product GetById(int Id)
        {
            throw new System.NotImplementedException();
        }

        public Product ValidateCreate(Product Entity)
        {
            throw new System.NotImplementedException();
        }

        public Product ValidateEdit(Product Entity)
        {
            throw new System.NotImplementedException();
        }
    }
}
