/*
 * Builds the repository data context that the entity classes share. It connects with
 * Process.SPEMRepositoryConnectionString and calls UseAppPoolIdentity on the new context before
 * returning it.
 */
using System.Data.Linq;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Entity;
using FENSAREX.SharePoint.Core.SPEM.Properties;

namespace FENSAREX.SharePoint.Core.SPEM.Data.Entity
{
    /// <summary>
    /// The base entity
    /// </summary>
    abstract class EntityBase
    {

        #region Public Static Methods

        /// <summary>
        /// Gets SPem repository data context.
        /// </summary>
        /// <returns>The <see cref="SPemRepositoryDataContext"/>.</returns>
        public static SPemRepositoryDataContext GetSPEMRepositoryDataContext()
        {
            SPemRepositoryDataContext spemDataContext = new SPemRepositoryDataContext(Process.SPEMRepositoryConnectionString);
            // Callers dispose the context, and its Dispose override then calls
            // ReturnToImpersonatingCurrentUser on the same reverter, pairing with this call.
            spemDataContext.UseAppPoolIdentity();

            return spemDataContext;
        }

        #endregion
    }
}
