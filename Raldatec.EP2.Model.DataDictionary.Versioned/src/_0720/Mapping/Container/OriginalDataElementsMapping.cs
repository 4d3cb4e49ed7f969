/*
 * Registers AutoMapper maps in both directions between versioned 0720 and unversioned
 * OriginalDataElements containers. The versioned model keeps the transaction date and time as
 * separate members, while the unversioned model has a single TransactionDateTime. The supplied
 * ep2DateTimeConverter joins or splits these values.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using dde_container_unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using common_container_versioned = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    /// <summary>
    /// OriginalDataElements to unversioned OriginalDataElements mapping definition
    /// </summary>
    public static class OriginalDataElementsMapping
    {
		/// <summary>
		/// Create AutoMapper mapping between versioned and unversioned OriginalDataElements containers
		/// </summary>
		/// <param name="mapperCfg">AutoMapper MapperConfigurationExpression</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
		{
			// The lambda captures ep2DateTimeConverter, so the converter runs each time an object
			// is mapped, merging TransactionDate and TransactionTime into one value.
			mapperCfg.CreateMap<OriginalDataElements, dde_container_unversioned.OriginalDataElements>()
				.ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)));
			// Both the date and the time are derived from the same TransactionDateTime, while
			// ParentContainer and Ep2Extensions are ignored and stay at their defaults.
			mapperCfg.CreateMap<dde_container_unversioned.OriginalDataElements, OriginalDataElements>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
				.ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
	}
}
