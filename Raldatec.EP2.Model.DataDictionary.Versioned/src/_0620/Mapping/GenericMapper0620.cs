/*
 * Turns EP2 wire containers into domain objects and back through one AutoMapper instance, built
 * and validated in the constructor from the maps MappingConfigurator registers. MapIncoming
 * creates the target, maps the message onto it, then lets each extension frontend mapper add its
 * values. MapSepcificEp2VersionOutgoing runs each frontend mapper's preparation on the source
 * first and then maps. Both directions use the same extension provider passed to the constructor.
 */
using System;
using System.Collections.Generic;

using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping
{
    public class GenericMapper0620 : GenericMapper
    {
        private readonly IMapper mapper;
        private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;

        public GenericMapper0620(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider,
            IInternationalizationConfiguration internationalizationConfiguration)
        {
            // Null source collections stay null, and no map is created on the fly, so a type pair
            // that MappingConfigurator did not register fails when Map is called.
            var mapperConfigurationExpression = new MapperConfigurationExpression
            {
                AllowNullCollections = true,
                CreateMissingTypeMaps = false
            };
            MappingConfigurator.CreateMaps(logger, mapperConfigurationExpression, ep2ModelExtensionProvider,
                internationalizationConfiguration);
            var mapperConfiguration = new MapperConfiguration(mapperConfigurationExpression);

            // Throws during construction if any registered map leaves a destination member
            // unmapped.
            mapperConfiguration.AssertConfigurationIsValid();
            mapper = mapperConfiguration.CreateMapper();
            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
        }

        public override T MapIncoming<T>(Ep2Container message)
        {
            var domainModel = Activator.CreateInstance<T>();
            // Passing message.GetType() selects the map for the concrete container type rather
            // than one for Ep2Container.
            mapper.Map(message, domainModel, message.GetType(), typeof(T));

            foreach (KeyValuePair<string, IEp2ModelExtensionFrontendMapper> pair in ep2ModelExtensionProvider.GetFrontendMappers())
            {
                pair.Value.SetExtensionValuesInDomainObject(domainModel);
            }

            return domainModel;
        }

        public override T MapSepcificEp2VersionOutgoing<S, T>(S message)
        {
            foreach (KeyValuePair<string, IEp2ModelExtensionFrontendMapper> pair in ep2ModelExtensionProvider.GetFrontendMappers())
            {
                pair.Value.PrepareModelForMapping(message);
            }

            return mapper.Map<T>(message);
        }
    }
}
