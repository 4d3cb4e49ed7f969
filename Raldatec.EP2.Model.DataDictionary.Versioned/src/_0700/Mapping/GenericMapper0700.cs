/*
 * Builds an AutoMapper mapper for version 0700 messages and uses it to convert between message
 * containers and domain objects. The constructor registers the maps via MappingConfigurator,
 * validates them and creates one mapper, which both methods reuse. Incoming mapping fills a new T
 * and then lets each frontend extension set its values on it; outgoing mapping lets the extensions
 * prepare the source first.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping
{
    public class GenericMapper0700 : GenericMapper
    {
        private readonly IMapper mapper;
        private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;

        public GenericMapper0700(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            // With CreateMissingTypeMaps off, only type pairs registered by CreateMaps can be
            // mapped, and AllowNullCollections keeps null source collections null.
            var configExpression = new MapperConfigurationExpression 
            {
                AllowNullCollections = true,
                CreateMissingTypeMaps = false
                
            };
            
            MappingConfigurator.CreateMaps(logger, configExpression, ep2ModelExtensionProvider, internationalizationConfiguration);

            var autoMapperConfiguration = new MapperConfiguration(configExpression);
            // Fails construction if a registered map leaves destination members unmapped.
            autoMapperConfiguration.AssertConfigurationIsValid();
            
            mapper = autoMapperConfiguration.CreateMapper();
            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
        }

        public override T MapIncoming<T>(Ep2Container message)
        {
            var toReturn = new T();
            // Passing the runtime type picks the map for the concrete message class rather than
            // Ep2Container.
            mapper.Map(message, toReturn, message. GetType(), typeof (T));
            foreach (var extension in ep2ModelExtensionProvider.GetFrontendMappers())
            {
                extension.Value.SetExtensionValuesInDomainObject(toReturn);
            }
            return toReturn;
        }

        public override T MapSepcificEp2VersionOutgoing<S, T>(S message)
        {
            foreach (var extension in ep2ModelExtensionProvider.GetFrontendMappers())
            {
                extension.Value.PrepareModelForMapping(message);
            }
            return mapper.Map<T>(message);
        }
    }
}
