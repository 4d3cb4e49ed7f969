/*
 * Maps dictionaries of protocol extensions between the domain model and the versioned frontend
 * model in both directions, keyed by extension name. For each entry it asks the injected provider
 * for the frontend mapper registered under that key, lets the mapper convert the Instance, and
 * copies the XML name, namespace and prefix unchanged. Entries whose key has no mapper are dropped
 * without an error, and a null input dictionary yields an empty dictionary rather than null.
 */
using System.Collections.Generic;
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Extensions;

#pragma warning disable 1591
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    public class Ep2ExtensionsConverter : ITypeConverter<IDictionary<string, Ep2ExtensionElement>, IDictionary<string, Ep2Extension>>,
        ITypeConverter<IDictionary<string, Ep2Extension>, IDictionary<string, Ep2ExtensionElement>>
    {
        private readonly IEp2ModelExtensionProvider _modelExtensionProvider;
        /// <summary>
        /// Version string handed to each frontend mapper when domain extensions are mapped outward;
        /// the inbound direction does not pass it.
        /// </summary>
        private readonly string ep2Version;

        public Ep2ExtensionsConverter(IEp2ModelExtensionProvider modelExtensionProvider, string ep2Version)
        {
            _modelExtensionProvider = modelExtensionProvider;
            this.ep2Version = ep2Version;
        }

        public IDictionary<string, Ep2ExtensionElement> Convert(IDictionary<string, Ep2Extension> domainExtensions, IDictionary<string, Ep2ExtensionElement> destination, ResolutionContext context)
        {
            var result = new Dictionary<string, Ep2ExtensionElement>();

            if (domainExtensions == null)
            {
                return new Dictionary<string, Ep2ExtensionElement>();
            }

            foreach (KeyValuePair<string, Ep2Extension> keyValuePair in domainExtensions)
            {
                // A null mapper means nothing handles this key, so the entry is skipped and the
                // output can hold fewer entries than the input.
                IEp2ModelExtensionFrontendMapper frontendMapper = _modelExtensionProvider.GetFrontendMapper(keyValuePair.Key);

                if (frontendMapper != null)
                {
                    var extension = new Ep2ExtensionElement()
                    {
                        Instance = frontendMapper.Map(ep2Version, keyValuePair.Value.Instance),
                        XmlName = keyValuePair.Value.XmlName,
                        XmlNamespace = keyValuePair.Value.XmlNamespace,
                        XmlNamespacePrefix = keyValuePair.Value.XmlNamespacePrefix
                    };

                    result.Add(keyValuePair.Key, extension);
                }
            }

            return result;
        }

        public IDictionary<string, Ep2Extension> Convert(IDictionary<string, Ep2ExtensionElement> ep2Extensions, IDictionary<string, Ep2Extension> destination, ResolutionContext context)
        {
            var result = new Dictionary<string, Ep2Extension>();

            if (ep2Extensions == null)
            {
                return new Dictionary<string, Ep2Extension>();
            }

            foreach (KeyValuePair<string, Ep2ExtensionElement> keyValuePair in ep2Extensions)
            {
                // The inbound direction uses the same GetFrontendMapper lookup by key, so an
                // extension survives a round trip only when a mapper is registered for its name.
                IEp2ModelExtensionFrontendMapper frontendMapper = _modelExtensionProvider.GetFrontendMapper(keyValuePair.Key);

                if (frontendMapper != null)
                {
                    var extension = new Ep2Extension()
                    {
                        Instance = frontendMapper.Map(keyValuePair.Value.Instance),
                        XmlName = keyValuePair.Value.XmlName,
                        XmlNamespace = keyValuePair.Value.XmlNamespace,
                        XmlNamespacePrefix = keyValuePair.Value.XmlNamespacePrefix
                    };

                    result.Add(keyValuePair.Key, extension);
                }
            }

            return result;
        }
    }
}
#pragma warning restore 1591
