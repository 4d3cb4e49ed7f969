/*
 * Registers a one-way AutoMapper map from the unversioned AdminData to the 0610 AdminDataStatus
 * container, converting both dates with Ep2DateConverter's Convert just as AdminDataMapping does
 * for the full AdminData.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
	public static class AdminDataStatusMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
		{
			// MerchantId is mapped explicitly from the member of the same name, while
			// ParentContainer and Ep2Extensions are ignored and stay unset.
			mapperCfg.CreateMap<Unversioned.Container.AdminData, Versioned._0610.Container.AdminDataStatus>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)))
				.ForMember(x => x.DataLastChangeDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.DataLastChangeDate)))
				.ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.MerchantId));
		}
	}
}
