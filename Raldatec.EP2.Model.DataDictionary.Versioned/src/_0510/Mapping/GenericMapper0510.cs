/*
 * Builds one AutoMapper mapper at construction and uses it to convert between EP2 container
 * messages and other objects in both directions, with extension frontend mappers hooked in on each
 * side. The constructor registers every map through MappingConfigurator and checks the result
 * before creating the mapper. Incoming mapping fills a new target first and lets the extensions
 * add their values afterwards. Outgoing mapping works the other way round: the extensions prepare
 * the source message first, and then it is mapped.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping
{
	public class GenericMapper0510 : GenericMapper
	{
		private readonly IMapper mapper;
		private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;

		public GenericMapper0510(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
		{

			// AllowNullCollections lets a null source collection map to null rather than to an
			// empty collection.
			var config = new MapperConfigurationExpression()
			{
				AllowNullCollections = true,
				// Activated below line for checking whether new mapper construction reveals any errors (type mappings that still need to be done)
				CreateMissingTypeMaps = false

			};

			MappingConfigurator.CreateMaps(logger, config, ep2ModelExtensionProvider, internationalizationConfiguration);

			MapperConfiguration AutoMapperConfiguration = new MapperConfiguration(config);
			// Throws at construction if any registered map leaves destination members unmapped, so
			// a gap in the maps shows up before the first message is handled.
			AutoMapperConfiguration.AssertConfigurationIsValid();
			this.mapper = AutoMapperConfiguration.CreateMapper();
			this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
		}

		public override T MapIncoming<T>(Ep2Container message)
		{
			var targetValue = new T();
			// The map is chosen by the message's runtime type, not by Ep2Container, so a concrete
			// container uses its own registered map.
			mapper.Map(message, targetValue, message.GetType(), typeof(T));

			//Call Extensions to map from ep2 messages to domain objects
			foreach (var ep2ModelExtensionFrontendMapperFromProvider in ep2ModelExtensionProvider.GetFrontendMappers())
			{
				// Runs after the core mapping, so extension values are added on top of what
				// AutoMapper already wrote into the target.
				ep2ModelExtensionFrontendMapperFromProvider.Value.SetExtensionValuesInDomainObject(targetValue);
			}
			return targetValue;
		}

		public override T MapSepcificEp2VersionOutgoing<S, T>(S message)
		{
			//Call Extensions to modify messages before mapping
			foreach (var ep2ModelExtensionFrontendMapperFromProvider in ep2ModelExtensionProvider.GetFrontendMappers())
			{
				// Runs before the map call, so any change an extension makes to the message shows
				// up in the mapped result.
				ep2ModelExtensionFrontendMapperFromProvider.Value.PrepareModelForMapping(message);
			}

            return mapper.Map<T>(message);

		}
	}
}
