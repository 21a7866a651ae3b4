/*
 * Reads and writes Documento rows through one DBCore Entity Framework context, covering lookup by
 * id, an active-only list, a filtered search, create, a field-by-field update and delete. Each
 * write method ends with its own SaveChanges, so every call commits on its own rather than as part
 * of a larger unit.
 */
using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace CORE.Infrastructure.Repositories
{
    public class DocumentoRepository : IDocumentoRepository
    {
        /// <summary>
        /// Every method queries and saves through this single context, so entities it returns stay
        /// tracked by it until it is disposed.
        /// </summary>
        private DBCore _context;
        public DocumentoRepository(DBCore context)
        {
            _context = context;
        }

        public Documento GetById(int idDocumento)
        {
            // Returns null when no row has the given id.
            return _context.Documento.FirstOrDefault(x => x.IdDocumento == idDocumento);
        }

        public List<Documento> Get()
        {
            return _context.Documento.Where(x => x.FlActive == true).ToList();
        }

        /// <summary>
        /// Adds a condition only for each criterion that is set (id above zero, non-empty Nome,
        /// positive IdFuncionario, FlActive not null). Set criteria combine with AND, and an empty
        /// filter returns every row, inactive ones included. For example, Nome "rel" with
        /// IdFuncionario 4 yields the rows with IdFuncionario 4 whose Nome contains "rel".
        /// </summary>
        public List<Documento> Get(Documento Documento)
        {
            var query = _context.Documento.AsQueryable();

            if (Documento.IdDocumento > 0) { query = query.Where(x => x.IdDocumento == Documento.IdDocumento); }
            if (!string.IsNullOrEmpty(Documento.Nome)) { query = query.Where(x => x.Nome.Contains(Documento.Nome)); }

            if (Documento.IdFuncionario > 0) { query = query.Where(x => x.IdFuncionario == Documento.IdFuncionario); }

            if (Documento.FlActive.HasValue) { query = query.Where(x => x.FlActive == Documento.FlActive); }

            return query.ToList();
        }

        /// <summary>
        /// Copies only the listed fields onto the row loaded by id. Change tracking then writes
        /// just those columns, and any other column keeps its stored value.
        /// </summary>
        public void Edit(Documento Documento)
        {
            var documento = _context.Documento.FirstOrDefault(x => x.IdDocumento == Documento.IdDocumento);

            documento.FlActive = Documento.FlActive;
            documento.Nome = Documento.Nome;
            documento.Caminho = Documento.Caminho;
            documento.IdFuncionario = Documento.IdFuncionario;
            documento.UserModified = Documento.UserModified;
            documento.DateModified = Documento.DateModified;

            _context.SaveChanges();
        }

        public Documento ValidateEdit(Documento Documento)
        {
            return null;
        }

        public Documento ValidateCreate(Documento Documento)
        {
            return null;
        }

        /// <summary>
        /// The id is read after SaveChanges, by which point a database-generated key has been
        /// copied back onto Entity.
        /// </summary>
        public int Create(Documento Entity)
        {
            _context.Documento.Add(Entity);
            _context.SaveChanges();
            return Entity.IdDocumento;
        }

        public void Delete(Documento Entity)
        {
            // Setting the state to Deleted attaches Entity if the context is not tracking it yet,
            // so SaveChanges deletes by key without loading the row first.
            _context.Entry(Entity).State = System.Data.Entity.EntityState.Deleted;
            _context.SaveChanges();
        }
    }
}
