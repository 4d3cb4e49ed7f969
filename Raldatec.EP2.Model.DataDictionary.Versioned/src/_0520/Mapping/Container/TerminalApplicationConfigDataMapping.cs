/*
 * Registers AutoMapper maps both ways between the 0520 and unversioned terminal application config
 * containers. It ignores a fixed set of members in each direction and shortens the
 * transaction-function bitmap on the way to 0520.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
	public static class TerminalApplicationConfigDataMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Eleven unversioned members, including the cashback, ASRP and installment fields, are
			// ignored. They receive no value from a 0520 source, and configuration validation does
			// not report them as unmapped.
			mapperCfg.CreateMap<_0520.Container.TerminalApplicationConfigData, Unversioned.Container.TerminalApplicationConfigData>()
				    .ForMember(x => x.AsrpDataSupportedFlag,        opt => opt.Ignore())
					.ForMember(x => x.CashAdvanceOnlineFlag,        opt => opt.Ignore())
					.ForMember(x => x.CashbackOnlineFlag,           opt => opt.Ignore())
					.ForMember(x => x.CountryRestrictionBitmap,     opt => opt.Ignore())
					.ForMember(x => x.ForcedSignaturePrintingLineFlag, opt => opt.Ignore())
					.ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
					.ForMember(x => x.MagneticStripeLanguage, opt => opt.Ignore())
					.ForMember(x => x.PartialApprovalCapability, opt => opt.Ignore())
					.ForMember(x => x.PrepaidPrintingFlag, opt => opt.Ignore())
					.ForMember(x => x.SupportedAsrpData, opt => opt.Ignore())
					.ForMember(x => x.CashbackAmountRanges, opt => opt.Ignore());

			// The bitmap is cut with Take(2) here as well. A three-element source loses its last
			// element, and a one-element source stays one element long.
			mapperCfg.CreateMap<Unversioned.Container.TerminalApplicationConfigData, _0520.Container.TerminalApplicationConfigData>()
					.ForMember(x => x.Ep2Extensions,  opt => opt.Ignore())
					.ForMember(x => x.ParentContainer, opt => opt.Ignore())
					.ForMember(x => x.ApplicationTrxFunctionsBitmap, opt => opt.MapFrom(y => y.ApplicationTrxFunctionsBitmap.Take(2).ToArray()));
		}
	}
}
