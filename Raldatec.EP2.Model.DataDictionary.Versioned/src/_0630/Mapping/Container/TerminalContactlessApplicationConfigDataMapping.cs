/*
 * Registers AutoMapper maps in both directions between the 0630 and unversioned
 * TerminalContactlessApplicationConfigData, so each form can be converted into the other by
 * matching member names. Each direction ignores its own set of destination members.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class TerminalContactlessApplicationConfigDataMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Converting to the unversioned type, the nine listed destination members, such as the
            // ASRP flags and the default authorisation amounts, take no value from the source and
            // keep whatever the new object already holds.
            mapperCfg.CreateMap<TerminalContactlessApplicationConfigData, Unversioned.Container.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.AsrpDataSupportedFlag, opt => opt.Ignore())
                .ForMember(x => x.CountryRestrictionBitmap, opt => opt.Ignore())
                .ForMember(x => x.ContactlessAccountVerificationCVMFlag, opt => opt.Ignore())
                .ForMember(x => x.ContactlessBalanceInquiryCVMFlag, opt => opt.Ignore())
                .ForMember(x => x.ContactlessFallbackIndicator, opt => opt.Ignore())
                .ForMember(x => x.DeferredAuthorisationCapability, opt => opt.Ignore())
                .ForMember(x => x.DefaultAuthorisationAmounts, opt => opt.Ignore())
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
                .ForMember(x => x.SupportedAsrpData, opt => opt.Ignore());

            // Converting back to 0630, only ParentContainer is ignored, so the map never assigns
            // that link.
            mapperCfg.CreateMap<Unversioned.Container.TerminalContactlessApplicationConfigData, TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
