/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned contactless
 * application config containers. Members not named in an Ignore call are matched by name. The
 * method has to run on the expression before a mapper configuration is built from it, or neither
 * map exists.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class TerminalContactlessApplicationConfigDataMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Toward the unversioned container, these fifteen destination members are never
            // written by the map. A freshly created object keeps its constructed defaults, and an
            // existing one keeps its prior values, so callers must not expect them to come from
            // the versioned side.
            mapperCfg
                .CreateMap<
                        _0620.Container.TerminalContactlessApplicationConfigData, Unversioned.Container.TerminalContactlessApplicationConfigData>()
                .ForMember((x) => x.AsrpDataSupportedFlag, (opt) => opt.Ignore())
                .ForMember((x) => x.CountryRestrictionBitmap, (opt) => opt.Ignore())
                .ForMember((x) => x.ContactlessAccountVerificationCVMFlag, (opt) => opt.Ignore())
                .ForMember((x) => x.ContactlessBalanceInquiryCVMFlag, (opt) => opt.Ignore())
                .ForMember((x) => x.ContactlessCombinationOptions, (opt) => opt.Ignore())
                .ForMember((x) => x.ContactlessConfigurationOptionsPure, (opt) => opt.Ignore())
                .ForMember((x) => x.ContactlessFallbackIndicator, (opt) => opt.Ignore())
                .ForMember((x) => x.ContactlessIssUpdateParameter, (opt) => opt.Ignore())
                .ForMember((x) => x.ContactlessTimeoutRemoval, (opt) => opt.Ignore())
                .ForMember((x) => x.DeferredAuthorisationCapability, (opt) => opt.Ignore())
                .ForMember((x) => x.InstallmentCapability, (opt) => opt.Ignore())
                .ForMember((x) => x.MaxTargetPercentageForRandomSelection, (opt) => opt.Ignore())
                .ForMember((x) => x.SupportedAsrpData, (opt) => opt.Ignore())
                .ForMember((x) => x.TargetPercentageForRandomSelection, (opt) => opt.Ignore())
                .ForMember((x) => x.ThresholdRandomSelections, (opt) => opt.Ignore());

            // Back toward the versioned container, only ParentContainer is skipped, so the caller
            // has to set it on the result if it is needed.
            mapperCfg
                .CreateMap<
                        Unversioned.Container.TerminalContactlessApplicationConfigData, _0620.Container.TerminalContactlessApplicationConfigData>()
                .ForMember((x) => x.ParentContainer, (opt) => opt.Ignore());
        }
    }
}
