namespace Raldatec.EP2.Model.Extensions.Logging
{
    /// <summary>
    /// Provides a logger for the EP2 Extension infrastructure.
    /// </summary>
    public interface IEp2ModelExtensionLogger
    {
        /// <summary>
        /// Called when starting to load an EP2 extension assembly.
        /// </summary>
        /// <param name="xmlNamespace">The EP2 xml namespace of extension.</param>
        /// <param name="assemblyName">The name of the assembly.</param>
        void StartingLoadingEp2ExtensionAssembly(string xmlNamespace, string assemblyName);

        /// <summary>
        /// Called when finished loading an EP2 extension assembly.
        /// </summary>
        /// <param name="xmlNamespace">The xml namespace of extension.</param>
        /// <param name="assemblyName">The name of the assembly.</param>
        void FinishedLoadingEp2ExtensionAssembly(string xmlNamespace, string assemblyName);

        /// <summary>
        /// Called when an EP2 extension frontend mapper loaded.
        /// </summary>
        /// <param name="xmlNamespace">The xml namespace of the extension.</param>
        /// <param name="typeName">The type name of the frontend mapper.</param>
        void Ep2ExtensionFrontendMapperLoaded(string xmlNamespace, string typeName);
    }
}
