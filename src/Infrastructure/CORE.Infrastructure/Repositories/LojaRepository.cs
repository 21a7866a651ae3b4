/*
 * Manages Loja rows on the shared DBCore context, covering reads, a filtered search, create,
 * update and delete, plus checks meant to run before writes. The create and edit checks look for
 * another row with the same CNPJ and FlActive. The delete check reports whether CUSTOMER rows
 * still point at the store.
 */
using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace CORE.Infrastructure.Repositories
{
    public class LojaRepository : ILojaRepository
    {
        private DBCore _context;
        public LojaRepository(DBCore context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns null when the id matches no row.
        /// </summary>
        public Loja GetById(int idLoja)
        {
            return _context.Loja.FirstOrDefault(x => x.IdLoja == idLoja);
        }

        public List<Loja> Get()
        {
            return _context.Loja.Where(x => x.FlActive == true).ToList();
        }

        /// <summary>
        /// Each non-empty text criterion becomes a substring match, and criteria combine with AND.
        /// With no criteria set, the result is every Loja regardless of FlActive. For example, Nome
        /// "Centro" and FlActive true return the active stores whose Nome contains "Centro".
        /// </summary>
        public List<Loja> Get(Loja Loja)
        {
            var query = _context.Loja.AsQueryable();

            if (Loja.IdLoja > 0) { query = query.Where(x => x.IdLoja == Loja.IdLoja); }
            if (!string.IsNullOrEmpty(Loja.Nome)) { query = query.Where(x => x.Nome.Contains(Loja.Nome)); }
            if (!string.IsNullOrEmpty(Loja.CNPJ)) { query = query.Where(x => x.CNPJ.Contains(Loja.CNPJ)); }
            if (!string.IsNullOrEmpty(Loja.Descricao)) { query = query.Where(x => x.Descricao.Contains(Loja.Descricao)); }

            if (Loja.FlActive.HasValue) { query = query.Where(x => x.FlActive == Loja.FlActive); }

            return query.ToList();
        }

        /// <summary>
        /// Only FlActive, Descricao, Nome, CNPJ and the modification stamp are copied onto the
        /// tracked row, so no other column changes.
        /// </summary>
        public void Edit(Loja Loja)
        {
            var loja = _context.Loja.FirstOrDefault(x => x.IdLoja == Loja.IdLoja);

            loja.FlActive = Loja.FlActive;
            loja.Descricao = Loja.Descricao;
            loja.Nome = Loja.Nome;
            loja.CNPJ = Loja.CNPJ;
            loja.UserModified = Loja.UserModified;
            loja.DateModified = Loja.DateModified;

            _context.SaveChanges();
        }

        public Loja ValidateEdit(Loja Loja)
        {
            // Excluding the row's own IdLoja keeps an unchanged record from matching itself.
            // Editing store 5 with CNPJ X returns store 8 if store 8 has the same FlActive and
            // CNPJ X, and returns null if only store 5 has that CNPJ.
            return _context.Loja.Where(x => x.FlActive == Loja.FlActive && x.IdLoja != Loja.IdLoja && x.CNPJ == Loja.CNPJ).FirstOrDefault();
        }

        public Loja ValidateCreate(Loja Loja)
        {
            // A non-null result is an existing row with the same CNPJ and the same FlActive value.
            return _context.Loja.Where(x => x.FlActive == Loja.FlActive && x.CNPJ == Loja.CNPJ).FirstOrDefault();
        }

        public int Create(Loja Entity)
        {
            _context.Loja.Add(Entity);
            _context.SaveChanges();
            // The key is read after SaveChanges, once the database-generated value has been
            // written back.
            return Entity.IdLoja;
        }

        public bool ValidateDelete(Loja Entity)
        {
            // True means at least one CUSTOMER row still has this IdLoja.
            return _context.CUSTOMER.Any(x => x.IdLoja == Entity.IdLoja);
        }

        public void Delete(Loja Entity)
        {
            // Attaches the entity if it is untracked and marks it for deletion by key.
            _context.Entry(Entity).State = System.Data.Entity.EntityState.Deleted;
            _context.SaveChanges();
        }
    }
}
