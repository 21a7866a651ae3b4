/*
 * Standalone PAGE contract shaped like the generic repository without delete, plus GetPageByIdMap
 * to list the pages under one MAP key.
 */
using CORE.Domain.Entities;
using System.Collections.Generic;

namespace CORE.Domain.Interfaces.Repositories
{
    public interface IPageRepository
    {
        PAGE GetPageById(int idPage);
        List<PAGE> GetPage();
        List<PAGE> GetPage(PAGE page);
        List<PAGE> GetPageByIdMap(int idMap);
        int Create(PAGE page);
        void Edit(PAGE page);
        PAGE ValidateCreate(PAGE page);
        PAGE ValidateEdit(PAGE page);
    }
}
