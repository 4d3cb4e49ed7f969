/*
 * Registers both mapping directions for terminal application config data between the unversioned
 * model and the 0531 versioned model. The unversioned side has several members that this mapping
 * leaves unset.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
	[ExcludeFromCodeCoverage]
	public static class TerminalApplicationConfigDataMapping
	{
		public static void CreateMap( MapperConfigurationExpression mapperCfg )
		{

			// The nine members excluded here are not filled when mapping from the versioned type,
			// so they keep whatever the destination already holds.
			mapperCfg.CreateMap<VersionedContainer.TerminalApplicationConfigData, UnversionedContainer.TerminalApplicationConfigData>()
				.ForMember(x => x.AsrpDataSupportedFlag, opt => opt.Ignore())
				.ForMember(x => x.CashAdvanceOnlineFlag, opt => opt.Ignore())
				.ForMember(x => x.CountryRestrictionBitmap, opt => opt.Ignore())
				.ForMember(x => x.ForcedSignaturePrintingLineFlag, opt => opt.Ignore())
				.ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
				.ForMember(x => x.MagneticStripeLanguage, opt => opt.Ignore())
				.ForMember(x => x.PartialApprovalCapability, opt => opt.Ignore())
				.ForMember(x => x.PrepaidPrintingFlag, opt => opt.Ignore())
				.ForMember(x => x.SupportedAsrpData, opt => opt.Ignore());

			// Into the versioned type, only the first two bitmap elements are kept, so five
			// elements become two. ParentContainer is left unset.
			mapperCfg.CreateMap<UnversionedContainer.TerminalApplicationConfigData, VersionedContainer.TerminalApplicationConfigData>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.ApplicationTrxFunctionsBitmap, opt => opt.MapFrom(y => y.ApplicationTrxFunctionsBitmap.Take(2).ToArray()));
		}
	}
}
