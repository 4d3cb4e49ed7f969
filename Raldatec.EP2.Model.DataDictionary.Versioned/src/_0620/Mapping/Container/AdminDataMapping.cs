/*
 * Registers both directions of the AdminData map between the 0620 and unversioned containers. Both
 * ConfigurationActivationDate and DataLastChangeDate are converted each way by the shared
 * ep2DateConverter. ConvertToDateTimeOffset is used toward the unversioned type and Convert on the
 * way back, so both dates are mapped in a round trip.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Ent = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
	public static class AdminDataMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
		{
			mapperCfg.CreateMap<Ent.AdminData, AdminData>()
				.ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))
				.ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

			// ParentContainer and Ep2Extensions are ignored and remain unset on the versioned
			// result.
			mapperCfg.CreateMap<AdminData, Ent.AdminData>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)))
				.ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.DataLastChangeDate)));
		}
	}
}
