/*
 * Maps strings to extension assemblies and to additional XML namespaces. The assembly map has the
 * type that GetExtensionAssemblies returns, whose keys are xml namespaces.
 */
namespace Raldatec.EP2.Model.Extensions.Configuration
{
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// EP2 model extension configuration.
    /// </summary>
    public interface IEp2ModelExtensionConfiguration
    {
        Dictionary<string, Assembly> ExtensionAssemblies { get; }

        Dictionary<string, string> AdditionalXmlNamespaces { get; }
    }
}
