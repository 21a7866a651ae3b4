/*
 * Creates, updates and queries PAGE rows through the shared DBCore context. It can also list the
 * pages that belong to a given map through IdMap. Name-uniqueness checks are meant to run before a
 * create or an edit.
 */
using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace CORE.Infrastructure.Repositories
{
    public class PageRepository : IPageRepository
    {
        private DBCore _context;
        public PageRepository(DBCore context)
        {
            _context = context;
        }

        public int Create(PAGE page)
        {
            // The id is returned after SaveChanges, when a database-generated IdPage is already on
            // the entity.
            _context.PAGE.Add(page);
            _context.SaveChanges();
            return page.IdPage;
        }

        public void Edit(PAGE page)
        {
            // Only FlActive, Name and the modification stamp are copied. IdMap and all other
            // columns keep their stored values.
            var pageQuery = _context.PAGE.FirstOrDefault(x => x.IdPage == page.IdPage);
            pageQuery.FlActive = page.FlActive;
            pageQuery.Name = page.Name;
            pageQuery.DateModified = page.DateModified;
            pageQuery.UserModified = page.UserModified;
            _context.SaveChanges();
        }

        public List<PAGE> GetPage()
        {
            return _context.PAGE.Where(x => x.FlActive == true).ToList();
        }

        /// <summary>
        /// Conditions are added only for criteria that are set, and they combine with AND. For
        /// example, IdPage 3 with FlActive true returns page 3 only if it is active, otherwise an
        /// empty list.
        /// </summary>
        public List<PAGE> GetPage(PAGE page)
        {
            var query = _context.PAGE.AsQueryable();

            if (page.FlActive.HasValue) { query = query.Where(x => x.FlActive == page.FlActive); }
            if (page.IdPage > 0) { query = query.Where(x => x.IdPage == page.IdPage); }
            if (!string.IsNullOrEmpty(page.Name)) { query = query.Where(x => x.Name.Contains(page.Name)); }

            return query.ToList();
        }

        public PAGE GetPageById(int idPage)
        {
            // Null when the id matches no page.
            return _context.PAGE.FirstOrDefault(x => x.IdPage == idPage);
        }

        public List<PAGE> GetPageByIdMap(int idMap)
        {
            // Returns the pages of the given map whatever their FlActive value, or an empty list
            // when the map has none.
            return _context.PAGE.Where(x => x.IdMap == idMap).ToList();
        }

        public PAGE ValidateCreate(PAGE page)
        {
            // Non-null means a page with the same Name and FlActive already exists, whichever map
            // it belongs to.
            return _context.PAGE.Where(x => x.FlActive == page.FlActive && x.Name == page.Name).FirstOrDefault();
        }

        public PAGE ValidateEdit(PAGE page)
        {
            // Skips the page being edited, so only another page with the same Name and FlActive is
            // returned.
            return _context.PAGE.Where(x => x.FlActive == page.FlActive && x.IdPage != page.IdPage && x.Name == page.Name).FirstOrDefault();
        }
    }
}
