/*
 * Registers two AutoMapper maps, one in each direction, between the 0620 versioned
 * AcquirerInitServerData and its unversioned counterpart on the supplied configuration expression.
 * Both directions send ConfigurationActivationDate through the shared ep2DateConverter. The public
 * key moves between InitPublicKey and AcquirerInitPublicKeyFormat1.
 */
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;



namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
	public static class AcquirerInitServerDataMapping
	{
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
			// From versioned to unversioned, AcquirerInitPublicKeyFormat2 is ignored and so is not
			// filled. DataLastChangeDate is converted, and the other same-named members map by
			// convention.
			mapperCfg.CreateMap<AcquirerInitServerData, Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerInitServerData>()
				.ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.ConvertToDateTimeOffset(y.ConfigurationActivationDate)))
				.ForMember(x => x.AcquirerInitPublicKeyFormat1, opt => opt.MapFrom(y => y.InitPublicKey))
				.ForMember(x => x.AcquirerInitPublicKeyFormat2, opt => opt.Ignore())
				.ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

			// The reverse map ignores DataLastChangeDate, so a round trip does not carry that date
			// back, unlike ConfigurationActivationDate.
			mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerInitServerData, AcquirerInitServerData>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
				.ForMember(x => x.InitPublicKey, opt => opt.MapFrom(y => y.AcquirerInitPublicKeyFormat1))
				.ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)));
		}
	}
}
