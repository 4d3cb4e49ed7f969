/*
 * Registers AutoMapper maps in both directions between the 0630 and unversioned AdminData
 * containers. Both date members are converted through the shared ep2DateConverter in each
 * direction. Unlike in the AcquirerInitServerData map, DataLastChangeDate is mapped both ways, and
 * all other members match by name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
	public static class AdminDataMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
		{
			// Dates coming into the unversioned model use ConvertToDateTimeOffset.
			mapperCfg.CreateMap<_0630.Container.AdminData, Unversioned.Container.AdminData>()
				.ForMember(dst => dst.ConfigurationActivationDate,
					opt =>
						opt.MapFrom(src =>
							ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))
				.ForMember(dst => dst.DataLastChangeDate,
					opt =>
						opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

			// Dates going out to 0630 use Convert, and ParentContainer and Ep2Extensions are left
			// unset by the mapper.
			mapperCfg.CreateMap<Unversioned.Container.AdminData, _0630.Container.AdminData>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ConfigurationActivationDate,
					opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)))
				.ForMember(dst => dst.DataLastChangeDate,
					opt => opt.MapFrom(src => ep2DateConverter.Convert(src.DataLastChangeDate)));
		}
	}
}
