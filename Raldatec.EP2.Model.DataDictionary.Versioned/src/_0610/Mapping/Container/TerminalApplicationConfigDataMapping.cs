/*
 * Registers both directions of the AutoMapper map for terminal application configuration data
 * between the unversioned and the 0610 versioned types.
 */
using Ep2DdUnverContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Ep2DdVerContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

using AutoMapper;
using AutoMapper.Configuration;
using Ep2DdVerCommon = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    public static class TerminalApplicationConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Eight unversioned members are ignored here, so mapping from 0610 never fills them. A
            // round trip from unversioned through 0610 and back does not restore them.
            mapperCfg.CreateMap<Ep2DdVerContainer.TerminalApplicationConfigData, Ep2DdUnverContainer.TerminalApplicationConfigData>()
                .ForMember(x => x.AsrpDataSupportedFlag, opt => opt.Ignore())
                .ForMember(x => x.CashAdvanceOnlineFlag, opt => opt.Ignore())
                .ForMember(x => x.CountryRestrictionBitmap, opt => opt.Ignore())
                .ForMember(x => x.ForcedSignaturePrintingLineFlag, opt => opt.Ignore())
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
                .ForMember(x => x.MagneticStripeLanguage, opt => opt.Ignore())
                .ForMember(x => x.PartialApprovalCapability, opt => opt.Ignore())
                .ForMember(x => x.SupportedAsrpData, opt => opt.Ignore());
            
            // Only ParentContainer is excluded in this direction. Unlike the sibling maps,
            // Ep2Extensions is not ignored, so it is matched by name.
            mapperCfg.CreateMap<Ep2DdUnverContainer.TerminalApplicationConfigData, Ep2DdVerContainer.TerminalApplicationConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());

        }
    }
}
