/*
 * Builds one AutoMapper mapper per instance from the configuration that MappingConfigurator fills
 * in, and uses it to map incoming Ep2Container messages to a new T and outgoing messages to T. The
 * extension provider's frontend mappers hook into both directions: after mapping on the way in,
 * and before mapping on the way out.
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
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping
{
    public class GenericMapper0501 : GenericMapper
    {
        readonly IMapper mapper;
        private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;

        public GenericMapper0501(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            // configuration needs to be created here, because we inject logger here
            MapperConfigurationExpression mapperConfiguration = new MapperConfigurationExpression();
            // Null source collections stay null instead of becoming empty, and no maps are made on
            // the fly, so every type pair mapped later must be set up by CreateMaps.
            mapperConfiguration.AllowNullCollections = true;
            mapperConfiguration.CreateMissingTypeMaps = false;
            MappingConfigurator.CreateMaps(logger, mapperConfiguration, ep2ModelExtensionProvider, internationalizationConfiguration); // initialize mapper configuration (configures automapper)

            MapperConfiguration config = new MapperConfiguration(mapperConfiguration);

            // Throws if any map leaves destination members unmapped, so a bad configuration stops
            // construction instead of failing on a later message.
            config.AssertConfigurationIsValid();
            mapper = config.CreateMapper();

            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
        }
        public override T MapIncoming<T>(Ep2Container message)
        {
            // T needs a public parameterless constructor, and mapping uses the runtime type of
            // message, so the map for the concrete container class is used.
            T outMessage = (T)Activator.CreateInstance(typeof(T));
            mapper.Map(message, outMessage, message.GetType(), typeof(T));
            foreach (KeyValuePair<string, IEp2ModelExtensionFrontendMapper> item in this.ep2ModelExtensionProvider.GetFrontendMappers())
            {
                item.Value.SetExtensionValuesInDomainObject(outMessage);
            }
            return outMessage;
        }

        public override T MapSepcificEp2VersionOutgoing<S, T>(S message)
        {
            // Runs before Map so that any changes the preparation makes to message are seen by the
            // mapping.
            foreach (KeyValuePair<string, IEp2ModelExtensionFrontendMapper> item in this.ep2ModelExtensionProvider.GetFrontendMappers())
            {
                item.Value.PrepareModelForMapping(message);
            }
            return this.mapper.Map<T>(message);
        }
    }
}
