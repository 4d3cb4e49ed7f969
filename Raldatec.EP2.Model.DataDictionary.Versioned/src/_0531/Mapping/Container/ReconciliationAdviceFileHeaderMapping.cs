/*
 * Registers a two-way AutoMapper mapping for the reconciliation advice file header between the
 * unversioned model and the 0531 versioned model. On the way in, the single combined date-time is
 * split into separate date and time fields, and on the way back the two are joined again. The
 * shared converter passed in does both conversions, so both directions depend on it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
	[ExcludeFromCodeCoverage]
	public class ReconciliationAdviceFileHeaderMapping
	{
		public static void CreateMap( MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter )
		{
			// ParentContainer is excluded, so the mapping leaves it at whatever the destination
			// object already holds.
			mapperCfg.CreateMap<UnversionedContainer.ReconciliationAdviceFileHeader, VersionedContainer.ReconciliationAdviceFileHeader>()
				.ForMember(
					dest => dest.ParentContainer,
					opt => opt.Ignore())
				.ForMember(
					dest => dest.ReconciliationAdviceFileDate,
					opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.RafDateTime)))
				.ForMember(
					dest => dest.ReconciliationAdviceFileTime,
					opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.RafDateTime)));

			mapperCfg.CreateMap<VersionedContainer.ReconciliationAdviceFileHeader, UnversionedContainer.ReconciliationAdviceFileHeader>()
				.ForMember(
					dest => dest.RafDateTime,
					opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReconciliationAdviceFileDate, src.ReconciliationAdviceFileTime)));
		}
	}
}
