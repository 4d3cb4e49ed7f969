using System;
using System.Linq;

namespace FENSAREX.SharePoint.Core.SPEM.Data.Entity
{
    /// <summary>
    /// The session entity.
    /// </summary>
    class SessionEntity : EntityBase
    {

        #region Public Static Methods



        /// <summary>
        /// Creates a schedule session from the existing session of a user.
        /// </summary>
        /// <param name="login">The login username.</param>
        /// <returns>The id of the created session.</returns>
        public static int CreateScheduleSessionFromExistingSession(string login)
        {
            int sessionId;
            using (SPemRepositoryDataContext context = GetSPEMRepositoryDataContext())
            {
                // Single throws unless the procedure returns exactly one row, and Value throws if
                // that row's column is null. So a login with no existing session fails here rather
                // than returning an id.
                sessionId = context.CreateScheduleSessionFromExistingSession(login).Single().Column1.Value;
            }

            // This is read after the using block, so the reverter's step in Dispose has already
            // run.
            return sessionId;
        }

        #endregion
    }
}
