/*
 * Converts EP2 containers into domain objects and back, using one AutoMapper instance that is
 * built and validated once, in the constructor. Incoming messages are mapped first, and then each
 * frontend mapper from the extension provider fills in its extension values. Outgoing messages go
 * the other way: each extension mapper prepares the model before the map runs.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping
{
    using System.Collections.Generic;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
    using Raldatec.EP2.Model.Extensions;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using AutoMapper;
    using AutoMapper.Configuration;

    /// <summary>
    /// Mapping providing the configured mapping.
    /// </summary>
    public class GenericMapper0531 : GenericMapper
    {
        private readonly IMapper mapper;

        private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;

        public GenericMapper0531(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            var config = new MapperConfigurationExpression();
            // Null source collections stay null on the destination instead of becoming empty
            // collections.
            config.AllowNullCollections = true;
            // Only the maps registered by MappingConfigurator are used, so an unregistered type
            // pair fails when mapped.
            config.CreateMissingTypeMaps = false;
            MappingConfigurator.CreateMaps(logger, config, ep2ModelExtensionProvider, internationalizationConfiguration);
            var mapperConfig = new MapperConfiguration(config);
            // Unmapped destination members make this throw here, during construction, rather than
            // surfacing later on a message.
            mapperConfig.AssertConfigurationIsValid();
            this.mapper = mapperConfig.CreateMapper();
            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
        }

        /// <inheritdoc cref="GenericMapper.MapIncoming{ClassFromTransformationObject}(Ep2Container)"/>
        public override ClassFromTransformationObject MapIncoming<ClassFromTransformationObject>(Ep2Container message)
        {
            var classFromTransformationObject = new ClassFromTransformationObject();
            // Passing the runtime type selects the map registered for the concrete container, not
            // for Ep2Container.
            this.mapper.Map(message, classFromTransformationObject, message.GetType(), typeof(ClassFromTransformationObject));
            // Extensions run after the core map so the values they set are not overwritten by it.
            foreach (KeyValuePair<string, IEp2ModelExtensionFrontendMapper> extensionFrontendMapper in this.ep2ModelExtensionProvider.GetFrontendMappers())
            {
                extensionFrontendMapper.Value.SetExtensionValuesInDomainObject(classFromTransformationObject);
            }

            return classFromTransformationObject;
        }

        /// <inheritdoc cref="GenericMapper.MapSepcificEp2VersionOutgoing{S, T}(S)"/>
        public override T MapSepcificEp2VersionOutgoing<S, T>(S message)
        {
            // Preparation must happen before mapping so that its changes appear in the result.
            foreach (KeyValuePair<string, IEp2ModelExtensionFrontendMapper> extensionFrontendMapper in this.ep2ModelExtensionProvider.GetFrontendMappers())
            {
                extensionFrontendMapper.Value.PrepareModelForMapping(message);
            }

            return this.mapper.Map<T>(message);
        }
    }
}
