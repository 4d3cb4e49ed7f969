/*
 * Maps version 0630 message containers to and from domain objects through one AutoMapper instance
 * built from MappingConfigurator's maps in the constructor. On the way in, a fresh T is filled
 * first and each extension frontend mapper then writes its values into it. On the way out, each
 * extension mapper prepares the source before mapping, so extensions act last inbound and first
 * outbound.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping
{
	using AutoMapper;
	using AutoMapper.Configuration;

	using DataDictionary.Versioned.Common;
	using DataDictionary.Versioned.Mapping;
	using System.Collections.Generic;

	using Extensions;

	using ModelRepository.Contract.Logging;
	using ModelRepository.Contract;

	public class GenericMapper0630 : GenericMapper
	{
		private readonly IMapper mapper;
        private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;		

		public GenericMapper0630(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
		{
			var mce = new MapperConfigurationExpression();
            // Null source collections stay null in the target instead of becoming empty.
            mce.AllowNullCollections = true;
            mce.CreateMissingTypeMaps = false;
            //NEVER set to true!!! This would allow auto mapper to create missing mappings and changes could cause huge problems

            MappingConfigurator.CreateMaps(logger, mce, ep2ModelExtensionProvider, internationalizationConfiguration);
            
			MapperConfiguration config = new MapperConfiguration(mce);
		    // Throws during construction if any configured map leaves a destination member
		    // unmapped, so a broken map fails at startup rather than during a later mapping.
		    config.AssertConfigurationIsValid();
		    mapper = config.CreateMapper();            		    
            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
		}

		public override T MapIncoming<T>(Ep2Container message)
		{
			var result = new T();
			// Passing the runtime type of message lets the maps registered for the concrete
			// container type apply.
			mapper.Map(message, result, message.GetType(), typeof(T));

		    foreach (KeyValuePair<string, IEp2ModelExtensionFrontendMapper> pair in ep2ModelExtensionProvider.GetFrontendMappers())
		    {
		        pair.Value.SetExtensionValuesInDomainObject(result);
		    }

            return result;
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
