/*
 * Registers a pair of AutoMapper maps between the 0510 container and the unversioned container,
 * and holds a helper that reduces a list of contactless limits to one per currency. Going to the
 * unversioned side, a long list of destination members is ignored, so those members are not filled
 * from the source. Going back, the flat unversioned object is fed whole into either chip or
 * magstripe init data, depending on whether a magstripe application version number is present. The
 * application transaction functions bitmap is cut to its first two bytes.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using AutoMapper;
    using AutoMapper.Configuration;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Maps the versioned TerminalContactlessApplicationConfigData container to the
    /// unversioned TerminalContactlessApplicationConfigData container and vice versa.
    /// </summary>
    public static class TerminalContactlessApplicationConfigDataMapping
    {
        /// <summary>
        /// Creates the maps.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration expression.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Ignore stops AutoMapper from filling these destination members by name and keeps
            // configuration validation from reporting them as unmapped. Every other member still
            // maps by AutoMapper's naming conventions.
            mapperCfg.CreateMap<Versioned._0510.Container.TerminalContactlessApplicationConfigData, Unversioned.Container.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.ApplicationConfigurationVersion, opt => opt.Ignore())
                .ForMember(x => x.ApplicationLabel, opt => opt.Ignore())
                .ForMember(x => x.ApplicationPreferredName, opt => opt.Ignore())
                .ForMember(x => x.AsrpDataSupportedFlag, opt => opt.Ignore())
                .ForMember(x => x.CardholderVerificationMethods, opt => opt.Ignore())
                .ForMember(x => x.CashbackOnlineFlag, opt => opt.Ignore())
                .ForMember(x => x.ContactlessAccountVerificationCVMFlag, opt => opt.Ignore())
                .ForMember(x => x.ContactlessBalanceInquiryCVMFlag, opt => opt.Ignore())
                .ForMember(x => x.ContactlessChipApplicationVersionNumber, opt => opt.Ignore())
                .ForMember(x => x.ContactlessCombinationOptions, opt => opt.Ignore())
                .ForMember(x => x.ContactlessConfigurationOptionsPure, opt => opt.Ignore())
                .ForMember(x => x.ContactlessConfigurationOptions, opt => opt.Ignore())
                .ForMember(x => x.ContactlessFallbackIndicator, opt => opt.Ignore())
                .ForMember(x => x.ContactlessIssUpdateParameter, opt => opt.Ignore())
                .ForMember(x => x.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(x => x.ContactlessMagStripeApplicationVersionNumber, opt => opt.Ignore())
                .ForMember(x => x.ContactlessMagStripeIndicator, opt => opt.Ignore())
                .ForMember(x => x.ContactlessTimeoutRemoval, opt => opt.Ignore())
                .ForMember(x => x.CountryRestrictionBitmap, opt => opt.Ignore())
                .ForMember(x => x.DefaultDynamicDataAuthenticationDataObjectList, opt => opt.Ignore())
                .ForMember(x => x.DefaultTrxCertificateDataObjectList, opt => opt.Ignore())
                .ForMember(x => x.DeferredAuthorisationCapability, opt => opt.Ignore())
                .ForMember(x => x.ForcedSignaturePrintingLineFlag, opt => opt.Ignore())
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
                .ForMember(x => x.MaxTargetPercentageForRandomSelection, opt => opt.Ignore())
                .ForMember(x => x.PartialApprovalCapability, opt => opt.Ignore())
                .ForMember(x => x.PrepaidPrintingFlag, opt => opt.Ignore())
                .ForMember(x => x.ProductRestrictionFlag, opt => opt.Ignore())
                .ForMember(x => x.CashbackAmountRanges, opt => opt.Ignore())
                .ForMember(x => x.SupportedAsrpData, opt => opt.Ignore())
                .ForMember(x => x.TargetPercentageForRandomSelection, opt => opt.Ignore())
                .ForMember(x => x.TerminalContactlessLimits, opt => opt.Ignore())
                .ForMember(x => x.TerminalActionCodeDefault, opt => opt.Ignore())
                .ForMember(x => x.TerminalActionCodeDenial, opt => opt.Ignore())
                .ForMember(x => x.TerminalActionCodeOnline, opt => opt.Ignore())
                .ForMember(x => x.TerminalContactlessTrxQualifiersForCashback, opt => opt.Ignore())
                .ForMember(x => x.ThresholdRandomSelections, opt => opt.Ignore())
                .ForMember(x => x.VoiceRequestPhoneNumber, opt => opt.Ignore());

            // ParentContainer is ignored, so it keeps whatever value the destination already has.
            // ApplicationTrxFunctionsBitmap keeps at most its first two elements: a 5-byte source
            // gives 2 bytes, and a 1-byte source gives 1 byte.
            mapperCfg.CreateMap<Unversioned.Container.TerminalContactlessApplicationConfigData, Versioned._0510.Container.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.ContactlessChipInitData, opt =>
                {
                    // The condition is tested against the source. Together with the opposite test
                    // below, exactly one of the two init-data members is assigned per mapping, and
                    // the other is left untouched.
                    opt.Condition(x => x.ContactlessMagStripeApplicationVersionNumber == null);
                    // Mapping the source object itself means the nested chip data is built from
                    // the same flat unversioned fields, using the map configured for that member's
                    // type.
                    opt.MapFrom(y => y);
                })
                .ForMember(x => x.ContactlessMagstripeInitData, opt =>
                {
                    // A non-null magstripe application version number selects the magstripe
                    // branch. Example: a value of null fills only ContactlessChipInitData.
                    opt.Condition(x => x.ContactlessMagStripeApplicationVersionNumber != null);
                    opt.MapFrom(y => y);
                })
                .ForMember(x => x.ApplicationTrxFunctionsBitmap, opt => opt.MapFrom(y => y.ApplicationTrxFunctionsBitmap.Take(2).ToArray()));
        }

        /// <summary>
        /// Keeps one limit per currency code. Within each currency, the first entry with no program
        /// id wins; if there is none, the first entry of that currency is kept.
        /// </summary>
        private static List<TerminalContactlessLimit> GetTerminalContactlessLimits(List<TerminalContactlessLimit> terminalContactlessLimits)
        {
            var newTerminalContactlessLimits = new List<TerminalContactlessLimit>();
            // GroupBy keeps the order in which currency codes first appear and the source order
            // inside each group. Entries with a null currency code form one group together. A null
            // list makes GroupBy throw ArgumentNullException, and an empty list yields no groups.
            var terminalContactlessLimitGroups = terminalContactlessLimits.GroupBy(x => x.CurrencyCode);

            foreach (var terminalContactlessLimitGroup in terminalContactlessLimitGroups)
            {
                // An id counts as absent when it is null or has zero length. Example: for [X with
                // id bytes, Y with an empty id], Y is chosen.
                var terminalContactlessLimit = terminalContactlessLimitGroup.FirstOrDefault(x => x.ContactlessApplicationPrgramId == null || x.ContactlessApplicationPrgramId.Length == 0);
                if (terminalContactlessLimit == null)
                {
                    // First cannot throw here, because every group produced by GroupBy holds at
                    // least one element.
                    terminalContactlessLimit = terminalContactlessLimitGroup.First();
                }

                newTerminalContactlessLimits.Add(terminalContactlessLimit);
            }

            // The result has one entry per distinct currency code, ordered by first appearance,
            // and is empty when the input is empty.
            return newTerminalContactlessLimits;
        }
    }
}
