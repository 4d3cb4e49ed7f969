namespace Raldatec.EP2.Model.Extensions
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Reflection;

    /// <summary>
    /// EP2 model extension provider.
    /// </summary>
    public interface IEp2ModelExtensionProvider
    {
        /// <summary>
        /// Gets all the available extension frontend mappers.
        /// </summary>
        /// <returns>The dictionary of all loaded extension frontend mappers.</returns>
        ReadOnlyDictionary<string, IEp2ModelExtensionFrontendMapper> GetFrontendMappers();

        /// <summary>
        /// Gets a frontend mapper for a certain EP2 xml namespace.
        /// </summary>
        /// <param name="xmlNamespace">The xml namespace.</param>
        /// <returns>The front end mapper.</returns>
        IEp2ModelExtensionFrontendMapper GetFrontendMapper(string xmlNamespace);

        /// <summary>
        /// Retrieves the extension assemblies.
        /// </summary>
        /// <returns>A dictionary of xml namespaces. Each extension is mapped to an own assembly.</returns>
        Dictionary<string, Assembly> GetExtensionAssemblies();
    }
}
