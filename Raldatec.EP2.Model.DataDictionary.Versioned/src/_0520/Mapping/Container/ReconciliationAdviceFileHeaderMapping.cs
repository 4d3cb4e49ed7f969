/*
 * Registers AutoMapper maps in both directions between the unversioned and the 0520 reconciliation
 * advice file header. The unversioned header keeps one combined RafDateTime, while the 0520 header
 * keeps a separate date and time. The supplied converter therefore splits the value on the way to
 * 0520 and joins the two fields on the way back.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
	public class ReconciliationAdviceFileHeaderMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
		{
			// ParentContainer is ignored, so this map never sets it on the 0520 header.
			mapperCfg.CreateMap<Unversioned.Container.ReconciliationAdviceFileHeader, _0520.Container.ReconciliationAdviceFileHeader>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.ReconciliationAdviceFileDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.RafDateTime)))
				.ForMember(dest => dest.ReconciliationAdviceFileTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.RafDateTime)));

			mapperCfg.CreateMap<_0520.Container.ReconciliationAdviceFileHeader, Unversioned.Container.ReconciliationAdviceFileHeader>()
				.ForMember(dest => dest.RafDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReconciliationAdviceFileDate, src.ReconciliationAdviceFileTime)));
		}
	}
}
