/*
 * Registers two-way AutoMapper maps for AdminData between the 0610 versioned and unversioned
 * containers. Both date fields pass through Ep2DateConverter in each direction, so here both dates
 * are carried back as well as forward.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
	public static class AdminDataMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
		{
			// Versioned dates go through ConvertToDateTimeOffset, and the reverse map below uses
			// Convert on the same two fields.
			mapperCfg.CreateMap<Versioned._0610.Container.AdminData, Unversioned.Container.AdminData>()
				.ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))
				.ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

			// ParentContainer and Ep2Extensions are ignored and keep the new object's initial
			// values.
			mapperCfg.CreateMap<Unversioned.Container.AdminData, Versioned._0610.Container.AdminData>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)))
				.ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.DataLastChangeDate)));
		}
	}
}
