/*
 * Builds one AutoMapper mapper for the 0730 data dictionary and uses it to convert between EP2
 * messages and domain objects. The frontend extension mappers from the provider adjust each
 * conversion. Incoming, the mapper runs first and the extensions then write into the result.
 * Outgoing, the extensions prepare the message first and the mapper runs after.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.Extensions;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

    using AutoMapper;
    using AutoMapper.Configuration;

    public class GenericMapper0730: Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper
    {
        private readonly IMapper mapper;
        private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;

        public GenericMapper0730(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            // Null source collections stay null instead of becoming empty, and only maps
            // registered explicitly exist, so an unregistered type pair fails when mapped.
            var mapperConfiguration = new MapperConfigurationExpression
            {
                AllowNullCollections = true,
                CreateMissingTypeMaps = false,
            };

            MappingConfigurator.CreateMaps(logger, mapperConfiguration, ep2ModelExtensionProvider, internationalizationConfiguration);

            var config = new MapperConfiguration(mapperConfiguration);

            // Throws during construction if any registered map leaves destination members
            // unmapped, so misconfiguration surfaces before the first mapping.
            config.AssertConfigurationIsValid();

            this.mapper = config.CreateMapper();
            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
        }

        public override T MapIncoming<T>(Ep2Container message)
        {
            var result = new T();
            // Maps by the runtime type of message so maps registered for the concrete container
            // apply; a null message throws here.
            this.mapper.Map(message, result, message.GetType(), typeof(T));

            // Apply extensions
            foreach (var extension in this.ep2ModelExtensionProvider.GetFrontendMappers())
            {
                extension.Value.SetExtensionValuesInDomainObject(result);
            }

            return result;
        }

        public override T MapSepcificEp2VersionOutgoing<S, T>(S message)
        {
            // Prepare model extensions
            foreach (var extension in this.ep2ModelExtensionProvider.GetFrontendMappers())
            {
                // Runs before Map so the changes the extensions make to message are part of what
                // gets mapped.
                extension.Value.PrepareModelForMapping(message);
            }

            return this.mapper.Map<T>(message);
        }
    }
}
