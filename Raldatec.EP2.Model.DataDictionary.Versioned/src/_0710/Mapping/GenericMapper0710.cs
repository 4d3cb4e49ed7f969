/*
 * Builds one AutoMapper mapper per instance from the maps that MappingConfigurator registers, and
 * checks them when the instance is built. Incoming containers are mapped onto a new T, then each
 * frontend extension mapper writes its extension values into the result. Outgoing messages are
 * first handed to each extension mapper for preparation and only then mapped.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Common;
    using Extensions;
    using ModelRepository.Contract;
    using ModelRepository.Contract.Logging;
    using Versioned.Mapping;
    using System;

    /// <summary>
    /// The <see cref="GenericMapper0710"/> used for mapping between dto and domain model of current version.
    /// </summary>
    public class GenericMapper0710 : GenericMapper
    {
        private readonly IMapper mapper;
        private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericMapper0710"/> class.
        /// </summary>
        /// <param name="logger">The model logger.</param>
        /// <param name="ep2ModelExtensionProvider">The provider for the ep2 model exetnsions.</param>
        /// <param name="internationalizationConfiguration">The internationalization configuration.</param>
        public GenericMapper0710(
            IEp2ModelLogger logger,
            IEp2ModelExtensionProvider ep2ModelExtensionProvider,
            IInternationalizationConfiguration internationalizationConfiguration)
        {
            // With CreateMissingTypeMaps off, only maps registered explicitly can be used;
            // AllowNullCollections keeps null source collections null rather than empty.
            var profileConfigurationExpression = new MapperConfigurationExpression()
            {
                AllowNullCollections = true,
                CreateMissingTypeMaps = false
            };

            MappingConfigurator.CreateMaps(logger, profileConfigurationExpression, ep2ModelExtensionProvider, internationalizationConfiguration);
            
            var config = new MapperConfiguration(profileConfigurationExpression);
            // Throws here if a registered map is incomplete, so errors surface on construction
            // instead of at the first Map call.
            config.AssertConfigurationIsValid();

            this.mapper = config.CreateMapper();

            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
        }

        /// <inheritdoc />
        public override T MapIncoming<T>(Ep2Container message)
        {
            // T needs a public parameterless constructor; the runtime type of message picks the
            // map, so a derived container uses its own map.
            var target = Activator.CreateInstance<T>();

            this.mapper.Map(message, target, message.GetType(), typeof(T));

            foreach (var ep2ModelExtensionFrontendMapper in this.ep2ModelExtensionProvider.GetFrontendMappers())
            {
                // Runs after the main mapping, so AutoMapper does not overwrite the extension
                // values.
                ep2ModelExtensionFrontendMapper.Value.SetExtensionValuesInDomainObject(target);
            }

            return target;
        }

        /// <inheritdoc />
        public override T MapSepcificEp2VersionOutgoing<S, T>(S message)
        {
            foreach (var ep2ExtensionMapper in this.ep2ModelExtensionProvider.GetFrontendMappers())
            {
                // Runs before mapping, so the map reads the message in its prepared state.
                ep2ExtensionMapper.Value.PrepareModelForMapping(message);
            }

            return this.mapper.Map<T>(message);
        }
    }
}
