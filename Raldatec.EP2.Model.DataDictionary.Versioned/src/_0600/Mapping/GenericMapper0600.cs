/*
 * Builds one AutoMapper mapper per instance and uses it to convert EP2 containers into domain
 * objects and back, with extension frontend mappers hooking in on both paths. The constructor
 * registers every map through MappingConfigurator, validates the whole configuration, then freezes
 * it into the mapper field. Incoming mapping fills a new T first and then lets each frontend
 * mapper add extension values. Outgoing mapping runs the reverse order: extension mappers prepare
 * the source model, then the mapper builds the target.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping
{
    public class GenericMapper0600 : GenericMapper
    {
        private readonly IMapper mapper;
        private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;

        public GenericMapper0600(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            // With CreateMissingTypeMaps off, any type pair not registered by CreateMaps fails
            // instead of being mapped implicitly, and AllowNullCollections keeps null source
            // collections null on the target.
            var mapperConfigExpression = new MapperConfigurationExpression()
            {
                AllowNullCollections = true,
                CreateMissingTypeMaps = false
            };

            MappingConfigurator.CreateMaps(logger, mapperConfigExpression, ep2ModelExtensionProvider, internationalizationConfiguration);

            var mapperConfig = new MapperConfiguration(mapperConfigExpression);
            // Throws here if any registered map leaves destination members unmapped, so a broken
            // map stops construction rather than a later message.
            mapperConfig.AssertConfigurationIsValid();

            this.mapper = mapperConfig.CreateMapper();
            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
        }

        public override T MapIncoming<T>(Ep2Container message)
        {
            var result = new T();

            // Passing the message's runtime type selects the map registered for the concrete
            // container class rather than for Ep2Container.
            this.mapper.Map(message, result, message.GetType(), typeof(T));

            foreach (
                var ep2ModelExtensionFrontendMapper in
                this.ep2ModelExtensionProvider.GetFrontendMappers())
            {
                // Runs after the core mapping, so extension values are written onto an already
                // populated domain object.
                ep2ModelExtensionFrontendMapper.Value.SetExtensionValuesInDomainObject(result);
            }

            return result;
        }

        public override T MapSepcificEp2VersionOutgoing<S, T>(S message)
        {
            foreach (var extensionMapper in this.ep2ModelExtensionProvider.GetFrontendMappers())
            {
                // Preparation must happen before the map call so that the mapper reads the
                // adjusted source.
                extensionMapper.Value.PrepareModelForMapping(message);
            }

            return this.mapper.Map<T>(message);
        }
    }
}
