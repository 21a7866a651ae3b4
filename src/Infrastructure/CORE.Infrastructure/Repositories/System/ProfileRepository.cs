/*
 * Handles PROFILE rows through the shared DBCore context, including lookup, listing, a criteria
 * search, create, update and delete. It also checks for duplicate names before create and edit,
 * and checks for USER rows linked to a profile before delete. Each write commits with its own
 * SaveChanges.
 */
using CORE.Domain.Entities;
using CORE.Domain.Interfaces.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace CORE.Infrastructure.Repositories
{
    public class ProfileRepository : IProfileRepository
    {
        private DBCore _context;
        public ProfileRepository(DBCore context)
        {
            _context = context;
        }

        public Profile GetById(int idProfile)
        {
            // Null when no profile has this id.
            return _context.PROFILE.FirstOrDefault(x => x.IdProfile == idProfile);
        }

        public List<Profile> Get()
        {
            return _context.PROFILE.Where(x => x.FlActive == true).ToList();
        }

        /// <summary>
        /// Criteria are ANDed and skipped when unset, so FlActive null, IdProfile 0 and an empty
        /// Name return every profile. Name "adm" alone returns the profiles whose Name contains
        /// "adm".
        /// </summary>
        public List<Profile> Get(Profile profile)
        {
            var query = _context.PROFILE.AsQueryable();

            if (profile.FlActive.HasValue) { query = query.Where(x => x.FlActive == profile.FlActive); }
            if (profile.IdProfile > 0) { query = query.Where(x => x.IdProfile == profile.IdProfile); }
            if (!string.IsNullOrEmpty(profile.Name)) { query = query.Where(x => x.Name.Contains(profile.Name)); }
          
            return query.ToList();
        }

        public int Create(Profile profile)
        {
            _context.PROFILE.Add(profile);
            _context.SaveChanges();
            // The key is read after saving, when the database-generated IdProfile has been copied
            // back.
            return profile.IdProfile;
        }

        public void Edit(Profile profile)
        {
            // Only FlActive, Name and the modification stamp are copied onto the tracked row.
            var profileQuery = _context.PROFILE.FirstOrDefault(x => x.IdProfile == profile.IdProfile);
            profileQuery.FlActive = profile.FlActive;
            profileQuery.Name = profile.Name;
            profileQuery.DateModified = profile.DateModified;
            profileQuery.UserModified = profile.UserModified;
            _context.SaveChanges();
        }

        public Profile ValidateEdit(Profile profile)
        {
            // Ignores the incoming FlActive and looks only at active profiles other than this one
            // with the same Name. Editing profile 2 to Name "Gestor" returns profile 7 if profile
            // 7 is active and named "Gestor".
            return _context.PROFILE
                .Where(x => x.FlActive == true && x.IdProfile != profile.IdProfile && x.Name == profile.Name)
                .FirstOrDefault();
        }

        public Profile ValidateCreate(Profile profile)
        {
            // Requires the same Name and the same FlActive value as the profile being created.
            return _context.PROFILE
                .Where(x => x.FlActive == profile.FlActive && x.Name == profile.Name)
                .FirstOrDefault();
        }

        public bool ValidateDelete(Profile Entity)
        {
            // True when any USER row still refers to this profile.
            return _context.USER.Any(x=>x.IdProfile == Entity.IdProfile);
        }

        public void Delete(Profile Entity)
        {
            // Marks the entity Deleted, attaching it first if it is untracked, and removes the row
            // by key on SaveChanges.
            _context.Entry(Entity).State = System.Data.Entity.EntityState.Deleted;
            _context.SaveChanges();
        }
    }
}
