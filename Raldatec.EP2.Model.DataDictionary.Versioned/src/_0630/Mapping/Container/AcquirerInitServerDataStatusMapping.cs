/*
 * Registers a one-way AutoMapper map from the unversioned AcquirerInitServerData container to the
 * 0630 AcquirerInitServerDataStatus type; no map back is created here.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
	public static class AcquirerInitServerDataStatusMapping
	{
		public static void CreateMap(
			MapperConfigurationExpression mapperCfg,
			Ep2DateConverter ep2DateConverter)
		{
			// ParentContainer, Ep2Extensions and DataLastChangeDate stay unset, the activation
			// date passes through ep2DateConverter.Convert, and the remaining members match by
			// name.
			mapperCfg.CreateMap<Unversioned.Container.AcquirerInitServerData, _0630.Container.AcquirerInitServerDataStatus>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
				.ForMember(x => x.ConfigurationActivationDate,
					opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)));
		}
	}
}
