/*
 * Registers a one-way AutoMapper map from the unversioned AcquirerInitServerData to the 0610
 * AcquirerInitServerDataStatus container, and members not listed are matched by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
	public static class AcquirerInitServerDataStatusMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
		{
			// Only ConfigurationActivationDate is converted through Ep2DateConverter, while
			// DataLastChangeDate and the container links are ignored and keep the destination's
			// initial values.
			mapperCfg.CreateMap<Unversioned.Container.AcquirerInitServerData, Versioned._0610.Container.AcquirerInitServerDataStatus>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
				.ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)));
		}
	}
}
