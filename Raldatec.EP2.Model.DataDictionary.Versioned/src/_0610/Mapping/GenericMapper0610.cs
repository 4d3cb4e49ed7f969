/*
 * Converts between protocol containers and domain objects with one AutoMapper instance, built and
 * validated in the constructor from the shared map definitions. Incoming, it fills a new T from
 * the message, then lets each frontend mapper from the extension provider write extension values
 * into it; outgoing, each frontend mapper first prepares the source model and the mapping runs
 * afterwards.
 */
using System.Diagnostics.CodeAnalysis;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping
{
    public class GenericMapper0610 : GenericMapper
    {
        private readonly IMapper mapper;
        private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "The CreateMaps method is static and nothing that can be overridden.")]
        public GenericMapper0610(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider,
            IInternationalizationConfiguration internationalizationConfiguration)
        {
            // Null source collections are allowed, and with missing type maps not created, a type
            // pair without an explicit map fails instead of being mapped implicitly.
            var cfg = new MapperConfigurationExpression
            {
                AllowNullCollections = true,
                CreateMissingTypeMaps = false
            };
            MappingConfigurator.CreateMaps(logger, cfg, ep2ModelExtensionProvider, internationalizationConfiguration);

            var config = new MapperConfiguration(cfg);

            // Throws at construction if a configured map leaves destination members unmapped, so
            // such faults surface before the first message.
            config.AssertConfigurationIsValid();

            mapper = config.CreateMapper();

            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
        }

        public override T MapIncoming<T>(Ep2Container message)
        {
            var result = new T();

            // Passes the runtime type of message rather than Ep2Container, so the map for the
            // concrete container is chosen.
            mapper.Map(message, result, message.GetType(), typeof(T));

            foreach (var mapper in ep2ModelExtensionProvider.GetFrontendMappers())
            {
                mapper.Value.SetExtensionValuesInDomainObject(result);
            }

            return result;
        }

        public override T MapSepcificEp2VersionOutgoing<S, T>(S message)
        {
            foreach (var mapper in ep2ModelExtensionProvider.GetFrontendMappers())
            {
                // Runs before mapping so frontend mappers can adjust the source model that the
                // mapper then reads.
                mapper.Value.PrepareModelForMapping(message);
            }

            return mapper.Map<T>(message);
        }
    }
}
