/*
 * Maintains FORM rows through the shared DBCore context, with reads, a multi-field search, create,
 * update and delete. Its uniqueness checks compare Descricao rather than Name, so two forms may
 * share a Name but not a Descricao with the same FlActive.
 */
using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace CORE.Infrastructure.Repositories
{
    public class FormRepository : IFormRepository
    {
        private DBCore _context;
        public FormRepository(DBCore context)
        {
            _context = context;
        }

        public Form GetById(int idForm)
        {
            // Null when the id matches no form.
            return _context.FORM.FirstOrDefault(x => x.IdForm == idForm);
        }

        public List<Form> Get()
        {
            return _context.FORM.Where(x=>x.FlActive== true).ToList();
        }

        /// <summary>
        /// Name, Descricao and Icon each add a substring condition only when non-empty, and the id
        /// and FlActive add a condition only when set. All conditions combine with AND. For
        /// example, Icon "user" with FlActive true returns the active forms whose Icon contains
        /// "user".
        /// </summary>
        public List<Form> Get(Form form)
        {
            var query = _context.FORM.AsQueryable();

            if (form.IdForm > 0) { query = query.Where(x => x.IdForm == form.IdForm); }
            if (!string.IsNullOrEmpty(form.Name)) { query = query.Where(x => x.Name.Contains(form.Name)); }
            if (!string.IsNullOrEmpty(form.Descricao)) { query = query.Where(x => x.Descricao.Contains(form.Descricao)); }
            if (!string.IsNullOrEmpty(form.Icon)) { query = query.Where(x => x.Icon.Contains(form.Icon)); }

            if (form.FlActive.HasValue) { query = query.Where(x => x.FlActive == form.FlActive); }


            return query.ToList();
        }

        public void Edit(Form form)
        {
            // Copies FlActive, Descricao, Name, Icon and the modification stamp onto the loaded
            // row, and no other column changes.
            var formQuery = _context.FORM.FirstOrDefault(x => x.IdForm == form.IdForm);

            formQuery.FlActive = form.FlActive;
            formQuery.Descricao = form.Descricao;
            formQuery.Name = form.Name;
            formQuery.Icon = form.Icon;
            formQuery.UserModified = form.UserModified;
            formQuery.DateModified = form.DateModified;
            
            _context.SaveChanges();
        }

        public Form ValidateEdit(Form form)
        {
            // Excludes the form's own id, so keeping the current Descricao does not match itself.
            // Any other row with an equal Descricao and FlActive is returned.
            return _context.FORM.Where(x => x.FlActive == form.FlActive && x.IdForm != form.IdForm && x.Descricao == form.Descricao).FirstOrDefault();
        }

        public Form ValidateCreate(Form form)
        {
            // Non-null means a form with this Descricao and FlActive value already exists.
            return _context.FORM.Where(x => x.FlActive == form.FlActive && x.Descricao == form.Descricao).FirstOrDefault();
        }

        public int Create(Form Entity)
        {
            _context.FORM.Add(Entity);
            _context.SaveChanges();
            // Read after SaveChanges, so a database-generated IdForm has been written back.
            return Entity.IdForm;
        }

        public void Delete(Form Entity)
        {
            // Setting the entry state attaches an untracked entity, and SaveChanges then deletes
            // it by key.
            _context.Entry(Entity).State = System.Data.Entity.EntityState.Deleted;
            _context.SaveChanges();
        }
    }
}
