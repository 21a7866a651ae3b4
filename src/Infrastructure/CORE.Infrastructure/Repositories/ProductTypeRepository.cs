using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Collections.Generic;

namespace CORE.Infrastructure.Repositories
{
    public class ProductTypeRepository : IProductTypeRepository
    {
        public int Create(ProductType Entity)
        {
            throw new System.NotImplementedException();
        }

        public void Delete(ProductType Entity)
        {
            throw new System.NotImplementedException();
        }

        public void Edit(ProductType Entity)
        {
            throw new System.NotImplementedException();
        }

        public List<ProductType> Get()
        {
            throw new System.NotImplementedException();
        }

        public List<ProductType> Get(ProductType Entity)
        {
            throw new System.NotImplementedException();
        }

        public ProductType GetById(int Id)
        {
            throw new System.NotImplementedException();
        }

        public ProductType ValidateCreate(ProductType Entity)
        {
            throw new System.NotImplementedException();
        }

        public ProductType ValidateEdit(ProductType Entity)
        {
            throw new System.NotImplementedException();
        }
    }
}
