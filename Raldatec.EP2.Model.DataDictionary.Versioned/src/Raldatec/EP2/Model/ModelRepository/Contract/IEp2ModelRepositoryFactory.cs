namespace Raldatec.EP2.Model.ModelRepository.Contract
{
    /// <summary>
    /// Provides factory methods for Model repository objects.
    /// </summary>
    public interface IEp2ModelRepositoryFactory
    {
        /// <summary>
        /// Get the <see cref="IEp2ModelRepositorySerializer"/>.
        /// </summary>
        /// <returns>
        /// The instance of <see cref="IEp2ModelRepositorySerializer"/>.
        /// </returns>
        IEp2ModelRepositorySerializer GetEp2ModelRepositorySerializer();

        /// <summary>
        /// Gets the <see cref="IEp2ModelRepositoryServerSide"/>.
        /// </summary>
        /// <returns>
        /// The <see cref="IEp2ModelRepositoryServerSide"/> instance.
        /// </returns>
        IEp2ModelRepositoryServerSide GetEp2ModelRepositoryServerSide();

        /// <summary>
        /// Gets the <see cref="IEp2ModelRepositoryClientSide"/>.
        /// </summary>
        /// <returns>
        /// The <see cref="IEp2ModelRepositoryClientSide"/> instance.
        /// </returns>
        IEp2ModelRepositoryClientSide GetEp2ModelRepositoryClientSide();
    }
}
