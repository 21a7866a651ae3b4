using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Collections.Generic;

namespace CORE.Infrastructure.Repositories
{
    public class PageRepository : IPageRepository
    {
        public int Create(PAGE page)
        {
            throw new System.NotImplementedException();
        }

        public void Edit(PAGE page)
        {
            throw new System.NotImplementedException();
        }

        public List<PAGE> GetPage()
        {
            throw new System.NotImplementedException();
        }

        public List<PAGE> GetPage(PAGE page)
        {
            throw new System.NotImplementedException();
        }

        public PAGE GetPageById(int idPage)
        {
            throw new System.NotImplementedException();
        }

        public List<PAGE> GetPageByIdMap(int idMap)
        {
            throw new System.NotImplementedException();
        }

        public PAGE ValidateCreate(PAGE page)
        {
            throw new System.NotImplementedException();
        }

        public PAGE ValidateEdit(PAGE page)
        {
            throw new System.NotImplementedException();
        }
    }
}
