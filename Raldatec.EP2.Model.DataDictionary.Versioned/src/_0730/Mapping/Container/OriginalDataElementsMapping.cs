/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned
 * OriginalDataElements containers. Toward the unversioned form, the separate date and time fields
 * are combined by the supplied converter into one TransactionDateTime. On the way back, the same
 * converter splits that value into a date and a time.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
	/// <summary>
	/// Defines the mapping for the <see cref="versioned.OriginalDataElements"/> class.
	/// </summary>
	public static class OriginalDataElementsMapping
	{
		/// <summary>
		/// Creates the mapping for the the <see cref="versioned.OriginalDataElements"/> class.
		/// </summary>
		/// <param name="mapperCfg">The <see cref="MapperConfigurationExpression"/>.</param>
		/// <param name="ep2DateTimeConverter"><see cref="Ep2DateTimeConverter"/></param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
		{
			// The unversioned type holds one combined value, so the date and time go to Convert
			// together; all other members map by matching name.
			mapperCfg.CreateMap<versioned.OriginalDataElements, unversioned.OriginalDataElements>()
			.ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)));
			// ParentContainer and Ep2Extensions are not filled from the source.
			// TransactionDateTime is read once for the date and once for the time.
			mapperCfg.CreateMap<unversioned.OriginalDataElements, versioned.OriginalDataElements>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
				.ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
		}
	}
}
