/*
 * Registers AutoMapper maps in both directions between the 0630 AcquirerInitServerData container
 * and its unversioned counterpart. Date members go through the shared ep2DateConverter, and the
 * init public key is carried between differently named members. Members not configured here are
 * matched by name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
	public static class AcquirerInitServerDataMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
		{
			// From 0630 to unversioned, both dates go through ConvertToDateTimeOffset,
			// InitPublicKey fills AcquirerInitPublicKeyFormat2, and AcquirerInitPublicKeyFormat1
			// is left unset.
			mapperCfg.CreateMap<_0630.Container.AcquirerInitServerData, Unversioned.Container.AcquirerInitServerData>()
				.ForMember(x => x.ConfigurationActivationDate,
					opt => opt.MapFrom(y => ep2DateConverter.ConvertToDateTimeOffset(y.ConfigurationActivationDate)))
				.ForMember(x => x.AcquirerInitPublicKeyFormat1, opt => opt.Ignore())
				.ForMember(x => x.AcquirerInitPublicKeyFormat2, opt => opt.MapFrom(y => y.InitPublicKey))
				.ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

			// The reverse map ignores DataLastChangeDate, so that value is not carried back to
			// 0630, and only AcquirerInitPublicKeyFormat2 feeds InitPublicKey.
			mapperCfg.CreateMap<Unversioned.Container.AcquirerInitServerData, _0630.Container.AcquirerInitServerData>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
				.ForMember(x => x.InitPublicKey, opt => opt.MapFrom(y => y.AcquirerInitPublicKeyFormat2))
				.ForMember(x => x.ConfigurationActivationDate,
					opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)));
		}
	}
}
