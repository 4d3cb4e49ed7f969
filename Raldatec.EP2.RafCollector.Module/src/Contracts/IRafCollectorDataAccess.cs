using System;
using System.Collections.Generic;

namespace Raldatec.EP2.RafCollector.Module.Contracts
{
    /// <summary>
    /// Interface to the <see cref="RafCollectorModule"/>.
    /// </summary>
    public interface IRafCollectorDataAccess
    {
        /// <summary>
        /// Retrieve the configurations.
        /// </summary>
        /// <returns><see cref="IList{RafFileConfiguration}"/></returns>
        IList<RafFileConfiguration> GetConfigurations();

        /// <summary>
        /// Get a list of <see cref="RafFile"/>s to be processed.
        /// </summary>
        /// <param name="configuration"><see cref="RafFileConfiguration"/></param>
        IList<RafFile> GetPendingFiles(RafFileConfiguration configuration);

        /// <summary>
        /// Get the latest enddate for an <see cref="RafFile"/>.
        /// </summary>
        /// <returns>Peenddate or the day before <see cref="RafFileConfiguration.StartDate"/> if there are no files yet.</returns>
        DateTime GetLatestPeEndDate(RafFileConfiguration configuration);

        /// <summary>
        /// Add an <see cref="RafFile"/> for an <see cref="RafFileConfiguration"/>.
        /// </summary>
        void AddRafFile(RafFileConfiguration configuration, RafFile rafFile);

        /// <summary>
        /// Add multiple <see cref="RafFile"/>s for an <see cref="RafFileConfiguration"/>.
        /// </summary>
        void AddRafFiles(RafFileConfiguration configuration, IEnumerable<RafFile> rafFiles);

        /// <summary>
        /// Update an <see cref="RafFile"/> for an <see cref="RafFileConfiguration"/>.
        /// </summary>
        /// <param name="configuration"><see cref="RafFileConfiguration"/>.</param>
        /// <param name="rafFile"><see cref="RafFile"/>.</param>
        void UpdateRafFile(RafFileConfiguration configuration, RafFile rafFile);

        /// <summary>
        /// Update the evenfhistory for an <see cref="RafFile"/> for an <see cref="RafFileConfiguration"/>.
        /// </summary>
        /// <param name="configuration"><see cref="RafFileConfiguration"/>.</param>
        /// <param name="rafFile"><see cref="RafFile"/>.</param>
        void UpdateFileHistory(RafFileConfiguration configuration, RafFile rafFile);
    }
}
