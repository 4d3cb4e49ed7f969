/*
 * Converts 0520 message objects to domain objects and back through one AutoMapper mapper built in
 * the constructor, with model extensions joining each direction: incoming, extensions write their
 * values after the base mapping; outgoing, they prepare the message before it is mapped.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping
{
    using AutoMapper;
    using AutoMapper.Configuration;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
    using Raldatec.EP2.Model.Extensions;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

    public class GenericMapper0520 : GenericMapper
    {
        private IMapper mapper;
        private IEp2ModelExtensionProvider ep2ModelExtensionProvider;

        public GenericMapper0520(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            var config = new MapperConfigurationExpression();
            // Only maps registered by CreateMaps exist; unregistered type pairs aren't created on
            // the fly.
            config.CreateMissingTypeMaps = false;
            // Null source collections map to null instead of to empty collections.
            config.AllowNullCollections = true;
            MappingConfigurator.CreateMaps(logger, config, ep2ModelExtensionProvider, internationalizationConfiguration);

            var mapperConfiguration = new MapperConfiguration(config);
            // Throws at construction if any registered map leaves a destination member unmapped.
            mapperConfiguration.AssertConfigurationIsValid();

            mapper = mapperConfiguration.CreateMapper();

            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
        }

        public override T MapIncoming<T>(Ep2Container message)
        {
            T destination = new T();
            // The runtime type of message picks the registered map; a null message throws here.
            mapper.Map(message, destination, message.GetType(), typeof(T));
            foreach (var ep2ModelExtensionFrontendMapper in ep2ModelExtensionProvider.GetFrontendMappers())
            {
                // Extensions run last, so their values stand over what the base mapping wrote.
                ep2ModelExtensionFrontendMapper.Value.SetExtensionValuesInDomainObject(destination);
            }

            return destination;
        }

        public override T MapSepcificEp2VersionOutgoing<S, T>(S message)
        {
            foreach (var ep2ModelExtensionFrontendMapper in ep2ModelExtensionProvider.GetFrontendMappers())
            {
                ep2ModelExtensionFrontendMapper.Value.PrepareModelForMapping(message);
            }

            return mapper.Map<T>(message);
        }
    }
}
