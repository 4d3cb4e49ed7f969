/*
 * Registers AutoMapper maps in both directions between the 0610 versioned AcquirerInitServerData
 * container and its unversioned counterpart, sending the date fields through the shared
 * Ep2DateConverter. The caller must run this on the configuration expression before a mapper is
 * built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
	public static class AcquirerInitServerDataMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
		{
			// Versioned to unversioned: the dates go through ConvertToDateTimeOffset, and the
			// single InitPublicKey fills AcquirerInitPublicKeyFormat1, while
			// AcquirerInitPublicKeyFormat2 is left unset.
			mapperCfg.CreateMap<Versioned._0610.Container.AcquirerInitServerData, Unversioned.Container.AcquirerInitServerData>()
				.ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.ConvertToDateTimeOffset(y.ConfigurationActivationDate)))
				.ForMember(x => x.AcquirerInitPublicKeyFormat1, opt => opt.MapFrom(y => y.InitPublicKey))
				.ForMember(x => x.AcquirerInitPublicKeyFormat2, opt => opt.Ignore())
				.ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

			// Unversioned to versioned: DataLastChangeDate is not carried back and keeps whatever
			// value the new versioned object starts with, while ConfigurationActivationDate goes
			// through Convert.
			mapperCfg.CreateMap<Unversioned.Container.AcquirerInitServerData, Versioned._0610.Container.AcquirerInitServerData>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
				.ForMember(x => x.InitPublicKey, opt => opt.MapFrom(y => y.AcquirerInitPublicKeyFormat1))
				.ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)));
		}
	}
}
