namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping
{
    using AutoMapper;
    using AutoMapper.Configuration;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
    using Raldatec.EP2.Model.Extensions;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

    /// <summary>
    /// Provides functionality to map between external models and domain models
    /// </summary>
    public class GenericMapper0720 : GenericMapper
    {
        #region Variables

        /// <summary>
        /// The configured mapper based on external model and domain model
        /// </summary>
        private readonly IMapper mapper;

        /// <summary>
        /// The ep2 model extension provider
        /// </summary>
        private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;
        #endregion

        #region Constructors and destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericMapper0720"/> class.
        /// </summary>
        /// <param name="logger">
        /// The logger.
        /// </param>
        /// <param name="ep2ModelExtensionProvider">
        /// The Ep2 Model Extension Provider
        /// </param>
        /// <param name="internationalizationConfiguration">
        /// The internationalization Configuration
        /// </param>
        public GenericMapper0720(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            // Null source collections stay null rather than becoming empty lists. Optional lists
            // such as ListOfAids therefore keep "absent" distinct from "empty". With
            // CreateMissingTypeMaps off, only maps registered explicitly are used.
            var mapperConfiguration = new MapperConfigurationExpression
                                          {
                                              AllowNullCollections = true,
                                              CreateMissingTypeMaps = false
                                          };

            // All type maps must be registered before the MapperConfiguration is built, because
            // the configuration is fixed once built.
            MappingConfigurator.CreateMaps(logger, mapperConfiguration, ep2ModelExtensionProvider, internationalizationConfiguration);

            var config = new MapperConfiguration(mapperConfiguration);
            // Fails construction when any destination member is left unmapped. A missing map then
            // shows up at startup, not on the first message.
            config.AssertConfigurationIsValid();

            mapper = config.CreateMapper();

            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
        }
        #endregion

        #region IGenericMapper Members

        /// <summary>
        /// Converts an external model to the domain model
        /// </summary>
        /// <typeparam name="T">
        /// Specifies the domain model to convert to
        /// </typeparam>
        /// <param name="message">
        /// An externqal model object containing all information
        /// </param>
        /// <returns>
        /// The newly created domain model
        /// </returns>
        public override T MapIncoming<T>(Ep2Container message)
        {
            var result = new T();
            // Maps onto the instance just created, using the runtime type of the message. A
            // container passed in as a base type still uses its concrete map.
            mapper.Map(message, result, message.GetType(), typeof(T));

            //Set Extension properiites at last. Relies on extension Mapper beeing registed before GenericMapper
            foreach (var ExtensionMapper in ep2ModelExtensionProvider.GetFrontendMappers())
            {
                // Runs after the generic mapping so extension values are not overwritten by it.
                // Each frontend mapper sees the fully mapped domain object.
                ExtensionMapper.Value.SetExtensionValuesInDomainObject(result);
            }

            return result;
        }

        /// <summary>
        /// Converts an internal datastructure with the 0720 protocol version to an external message
        /// </summary>
        /// <typeparam name="S">
        /// Specifies the internal model which is converts from
        /// </typeparam>
        /// <typeparam name="T">
        /// Specifies the external model to convert to
        /// </typeparam>
        /// <param name="message">
        /// An internal model object containing all information
        /// </param>
        /// <returns>
        /// The newly created external model
        /// </returns>
        public override T MapSepcificEp2VersionOutgoing<S, T>(S message)
        {
            //Extensions, first get values from Extension properties
            foreach (var ExtensionMapper in ep2ModelExtensionProvider.GetFrontendMappers())
            {
                // Extension values are copied into the model before mapping, since the configured
                // maps only read ordinary properties. This order is the reverse of MapIncoming.
                ExtensionMapper.Value.PrepareModelForMapping(message);
            }
            return mapper.Map<T>(message);
        }
        #endregion
    }
}
